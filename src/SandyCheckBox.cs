/*
 * Wraps a Unity Toggle and its Label text. Each pointer click raises onChangeEvent carrying the
 * Toggle's isOn. The box joins the SandyCheckGroup found on the Toggle's ToggleGroup, and
 * selecting it first has the group clear every registered box, so it ends up the only one on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandyCheckBox : SandyComponent
{
    public Toggle _checkBox;
    public Text _text;
    public SandyCheckGroup _checkGroup;
    string _label = string.Empty;

    /// <summary>
    /// Starting state applied in myAwake, afterwards a mirror of the Toggle's isOn.
    /// </summary>
    public bool _selected;

    public virtual void Start()
    {
		myAwake();
    }

    /// <summary>
    /// Applies the starting _selected through the selected setter, then finds the group and
    /// registers with it.
    /// </summary>
    protected override void myAwake()
    {
	if (_myAwake) return;
		base.myAwake();
        _checkBox = gameObject.GetComponent<Toggle>();
        _text = transform.Find("Label").GetComponent<Text>();

        _createEventDownUpOut();
        selected = _selected;

        getGroup();
        if (null != _checkGroup)
        {
            _checkGroup.addGroupItem(this);
        }
    }
    bool _bCreateButtonDownUpOut = false;
    protected void _createEventDownUpOut()
    {
        if (_bCreateButtonDownUpOut) return;
        addEventTrigger();
        UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();

        UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> di;
        di = new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>(_onValueChangeHandle);
        _addCallback(entry, UnityEngine.EventSystems.EventTriggerType.PointerClick, di);

        _bCreateButtonDownUpOut = true;
    }
    /// <summary>
    /// Carries the Toggle's isOn as read at that moment, so listeners hear about both checks and
    /// unchecks.
    /// </summary>
    private void _onValueChangeHandle(UnityEngine.EventSystems.BaseEventData bed)
    {
        SandyEvent e = new SandyEvent(SandyEventEnum.onChangeEvent);
        e.target = this;
        e.data = _checkBox.isOn;
        dispatchEvent(e);
    }
    /// <summary>
    /// Returns the cached group, else looks up SandyCheckGroup on the Toggle's ToggleGroup object;
    /// returns null when the Toggle has no group.
    /// </summary>
    public SandyCheckGroup getGroup()
    {
        myAwake();
        if (null != _checkGroup)
        {
            return _checkGroup;
        }
        if (null == _checkBox.group)
        {
            return null;
        }
        _checkGroup = _checkBox.group.GetComponent<SandyCheckGroup>();
        return _checkGroup;
    }
    /// <summary>
    /// The getter refreshes _label from the Text, so the cached copy follows edits made elsewhere.
    /// </summary>
    public string label
    {
        get
        {
	myAwake();
            if (null != _text)
            {
                _label = _text.text;
            }
            return _label;
        }
        set
        {
myAwake();
            _label = value;
            if (null != _text)
            {
                _text.text = _label;
            }
        }
    }

    public override void setSelected(bool v)
    {
        myAwake();
        selected = v;
    }

    public bool selected
    {
        get
        {
	myAwake();
            if (null != _checkBox)
            {
                _selected = _checkBox.isOn;
            }
            return _selected;
        }
        set
        {
myAwake();
            if (value)
            { // 互斥
                if (null != _checkGroup)
                {
                    _checkGroup.closeAllCB();
                }
            }

            _groupCallSelect(value);
        }
    }
    /// <summary>
    /// Sets state without involving the group, which lets closeAllCB call it without recursion;
    /// isOn is only written when it differs.
    /// </summary>
    public void _groupCallSelect(bool bSelect)
    {
        _selected = bSelect;
        if (null != _checkBox && _checkBox.isOn != bSelect)
        {
            _checkBox.isOn = bSelect;
        }
    }
}
