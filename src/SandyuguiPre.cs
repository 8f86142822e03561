/*
 * A SandyComponent that runs its one-time setup from Start, registering click, mouse-down and
 * mouse-up listeners whose handler does nothing, and copies the font of a child named Text into
 * SandyLuaIO.sysFont before calling SandyUITools.FixBrokenWord. While enabled it subscribes to
 * href clicks of a SandyTextLink on the same object and logs each clicked href name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SandyuguiPre : SandyComponent
{

    private SandyTextLink _text;


    public SandyuguiPre()
    {

    }

 

    public virtual void Start()
    {
        myAwake();

        Transform textTransform = this.transform.Find("Text");
        GameObject text = textTransform != null ? textTransform.gameObject : null;
        if (text != null)
        {
            // The child named Text is expected to carry a Text component, because its font is read
            // directly.
            Text _myText = text.GetComponent<Text>();
            SandyLuaIO.sysFont = _myText.font;
            SandyUITools.FixBrokenWord();
        }
    }

    protected override void myAwake()
    {
        // The _myAwake check makes repeated calls return early, so the three listeners are not
        // added twice.
        if (_myAwake)
        {
            return;
        }
        base.myAwake();
        addEventTrigger();
        addEventListener(SandyEventEnum.onClickEvent, onTestClickHandle);
        addEventListener(SandyEventEnum.onMouseDownEvent, onTestClickHandle);
        addEventListener(SandyEventEnum.onMouseUpEvent, onTestClickHandle);
    }

    void OnEnable()
    {
        // The component is looked up again on each enable, and OnDisable removes the handler from
        // that same instance.
        _text = GetComponent<SandyTextLink>();
        if (_text)
        {
            _text.onHrefClick.AddListener(OnHrefClick);
        }
    }

    void OnDisable()
    {
        if (_text)
        {
            _text.onHrefClick.RemoveListener(OnHrefClick);
        }
    }


    private void OnHrefClick(string hrefName)
    {
        Debug.Log("点击了 " + hrefName);
    }


    protected void onTestClickHandle(SandyEvent arg0)
    {

    }
}
