/*
 * Two-button switch in which only one of the child buttons btn1 and btn2 is visible at a time.
 * Clicking btn1 moves to the false state, which shows btn2, and clicking btn2 moves back to true,
 * which shows btn1. setToggle can also be called directly; it runs myAwake first, so the buttons
 * are found before they are used.
 */
using UnityEngine;
using System.Collections.Generic;//引入泛型
using UnityEngine.UI;

/// <summary>
/// 
/// 开关按钮
/// 
/// <sandyComponent title="SandyToggleButton" icon="toggle.png">
///     <sandyProperty name="btn1" type="SandyButton" description="未激活按钮" />
///     <sandyProperty name="btn2" type="SandyButton" description="激活按钮" />
///     <sandyProperty name="toggle" type="Boolean" description="当前状态" />
/// </sandyComponent>
/// </summary>
public class SandyToggleButton : SandyComponent {

    public SandyButton btn1;
    public SandyButton btn2;

    public bool toggle = false;

	public SandyToggleButton() {
	}

    /// <summary>
    /// After finding both buttons and wiring their clicks, the component starts in the true state,
    /// with btn1 shown.
    /// </summary>
    protected override void myAwake() {
        if (_myAwake)
            return;

        base.myAwake();

        
        // Any btn1 or btn2 assigned from outside is replaced by this child lookup.
        btn1 = this.findSandyChild<SandyButton>("btn1");
        btn2 = this.findSandyChild<SandyButton>("btn2");

        btn1.addEventListener(SandyEventEnum.onClickEvent, new SandyEvent.EventCallback(this.onBtn1ClickHandle), string.Empty);
        btn2.addEventListener(SandyEventEnum.onClickEvent, new SandyEvent.EventCallback(this.onBtn2ClickHandle), string.Empty);

        setToggle(true);
    }

    /// <summary>
    /// Left empty so that whatever the base does here is skipped; the two child buttons handle the
    /// clicks.
    /// </summary>
    protected override void createClickEvent(){}

    /// <summary>
    /// 设置开关状态
    /// </summary>
    /// <param name="b"></param>
    public void setToggle(bool b) {
        myAwake();

        toggle = b;
        if (b) {
            btn1.show(false);
            btn2.hide();
        } else {
            btn1.hide();
            btn2.show(false);
        }
    }

    private void onBtn1ClickHandle(SandyEvent evt) {
        setToggle(false);
    }
    private void onBtn2ClickHandle(SandyEvent evt) {
        setToggle(true);
    }
    
}
