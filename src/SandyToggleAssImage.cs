using UnityEngine;
using System.Collections.Generic;//引入泛型
using UnityEngine.UI;

/// <summary>
/// 
/// 开关图片标签
/// 
/// <sandyComponent title="SandyToggleAssImage" icon="toggle.png" typeTag="SandyToggleAssImage" oldVersion="TogglePanel">
///     <sandyProperty name="btn1" type="SandyImage" description="未激活按钮" />
///     <sandyProperty name="btn2" type="SandyImage" description="激活按钮" />
///     <sandyProperty name="toggle" type="Boolean" description="当前状态" />
/// </sandyComponent>
/// </summary>
public class SandyToggleAssImage : SandyComponent {

    public SandyImage btn1;
    public SandyImage btn2;

    public bool toggle = false;

	public SandyToggleAssImage() {
	}

    /// <summary>
    /// Always starts in the true state and overwrites any serialized toggle value.
    /// </summary>
    protected override void myAwake() {
        if (_myAwake)
            return;

        base.myAwake();

        
        btn1 = this.findSandyChild<SandyImage>("img1");
        btn2 = this.findSandyChild<SandyImage>("img2");

        setToggle(true);
    }

    /// <summary>
    /// 设置开关状态
    /// </summary>
    /// <param name="b"></param>
    public void setToggle(bool b) {
        // Lets setToggle run before Unity's awake. Once awake has run, this call does nothing.
        myAwake();

        toggle = b;
        // true shows btn1 and hides btn2; false does the reverse.
        if (b) {
            btn1.show(false);
            btn2.hide();
        } else {
            btn1.hide();
            btn2.show(false);
        }
    }

    public override void setSelected(bool v){
        setToggle(v);
        base.setSelected(v);
    }
}
