using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text label. Setting text stores it and hands the label to SandyCompRenderQueue, which writes it
/// into the Text component (at once, or a few labels per frame). When the Text is a SandyTextLink,
/// a click on one of its links is sent as onTextLinkEvent with the href as data.
/// </summary>
public class SandyText : SandyComponent
{
    private Text _textComp;
    private string _text = string.Empty;
    private bool _textChanged = false;

    protected override void myAwake()
    {
        if (_myAwake)
        {
            return;
        }
        base.myAwake();

        _textComp = this.GetComponent<Text>();
        if (_textComp != null)
        {
            if (!_textChanged)
            {
                _text = _textComp.text;
            }
            SandyTextLink link = _textComp as SandyTextLink;
            if (link != null)
            {
                link.onHrefClick.AddListener(this.onHrefClickHandle);
            }
        }
    }

    public string text
    {
        get
        {
            myAwake();
            return _text;
        }
        set
        {
            myAwake();
            _text = value;
            _textChanged = true;
            SandyCompRenderQueue.t_add(this);
        }
    }

    /// <summary>
    /// Writes the stored text into the Text component; SandyCompRenderQueue calls it.
    /// </summary>
    public void setTextFromQueue()
    {
        if (this.isDispose || this.destroyFromSys)
        {
            return;
        }
        myAwake();
        if (_textComp != null && _textChanged)
        {
            _textComp.text = _text;
        }
        _textChanged = false;
    }

    public void playDissolve()
    {
    }

    private void onHrefClickHandle(string href)
    {
        SandyEvent evt = new SandyEvent(SandyEventEnum.onTextLinkEvent);
        evt.target = this;
        evt.data = href;
        this.dispatchEvent(evt);
    }

    private bool text_dispose = false;
    public override void Dispose()
    {
        if (text_dispose)
        {
            return;
        }
        text_dispose = true;
        SandyTextLink link = _textComp as SandyTextLink;
        if (link != null)
        {
            link.onHrefClick.RemoveListener(this.onHrefClickHandle);
        }
        _textComp = null;
        base.Dispose();
    }
}
