/*
 * Wraps a ToggleGroup and keeps a list of registered SandyCheckBox items that it can clear in one
 * call. It re-dispatches an item's onChangeEvent as its own only when that item turned on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SandyCheckGroup : SandyComponent
{
    private ToggleGroup _checkGroup;

    /// <summary>
    /// Kept separately so a value set before awake reaches the ToggleGroup in myAwake.
    /// </summary>
    private bool _allowSwitchOff;

    protected override void myAwake()
    {
	if (_myAwake) return;
		base.myAwake();
        _checkGroup = gameObject.GetComponent<ToggleGroup>();
        _checkGroup.allowSwitchOff = allowSwitchOff;
    }

    public bool allowSwitchOff
    {
        get { return _allowSwitchOff; }
        set
        {
            _allowSwitchOff = value;
            if (null != _checkGroup)
            {
                _checkGroup.allowSwitchOff = value;
            }
        }
    }

    private List<SandyCheckBox> m_CBList = new List<SandyCheckBox>();
    public void closeAllCB()
    {
        for (int i = 0; i < m_CBList.Count; ++i)
        {
            SandyCheckBox cb = m_CBList[i];
            cb._groupCallSelect(false);
        }
    }

    /// <summary>
    /// Called by SandyCheckBox.myAwake for each box whose Toggle belongs to this group.
    /// </summary>
    public void addGroupItem(SandyCheckBox cb)
    {
        myAwake();
        m_CBList.Add(cb);
        cb.addEventListener(SandyEventEnum.onChangeEvent, _itemCheckChangeHandle);
    }

    /// <summary>
    /// Unchecks are dropped, so group listeners only hear which box became selected, with target
    /// set to that box.
    /// </summary>
    private void _itemCheckChangeHandle(SandyEvent e)
    {
        if ((bool)e.data)
        {
            SandyEvent ec = new SandyEvent(SandyEventEnum.onChangeEvent);
            ec.target = e.target;
            ec.data = (bool)e.data;
            dispatchEvent(ec);
        }
    }
}
