using UnityEngine;

/// <summary>
/// Selection of a container that does not scroll: one data row at a time is selected. A click on
/// an item render selects its row; the render of the selected row shows setSelected(true) and all
/// others false, and the container sends onChangeEvent with the data ID when it changes.
/// </summary>
public class SandySelectWarpNoScoll
{
    protected SandyContainerComponent container;
    protected int _selectedIndex = -1;
    //点击渲染器时选中
    public bool clickSelect = true;

    public SandySelectWarpNoScoll(SandyContainerComponent con)
    {
        container = con;
    }

    public int selectedIndex
    {
        get
        {
            return _selectedIndex;
        }
        set
        {
            setSelectedIndex(value);
        }
    }

    /// <summary>
    /// Selecting the row already selected does nothing; -1 clears the selection.
    /// </summary>
    public virtual void setSelectedIndex(int dataID)
    {
        if (container == null || dataID == _selectedIndex)
        {
            return;
        }
        _selectedIndex = dataID;
        refreshSelected();
        SandyEvent evt = new SandyEvent(SandyEventEnum.onChangeEvent);
        evt.target = container;
        evt.data = _selectedIndex;
        container.dispatchEvent(evt);
    }

    /// <summary>
    /// Shows the selection on the renders that hold a row now.
    /// </summary>
    protected void refreshSelected()
    {
        Transform cont = container.getChildContent().transform;
        for (int i = 0; i < cont.childCount; i++)
        {
            SandyItemRender item = cont.GetChild(i).GetComponent<SandyItemRender>();
            if (item != null && item.dataID >= 0)
            {
                bool b = item.dataID == _selectedIndex;
                if (item.selected != b)
                {
                    item.setSelected(b);
                }
            }
        }
    }

    /// <summary>
    /// Called whenever a render is bound to a row, so a reused render shows the selection of its
    /// new row.
    /// </summary>
    public virtual void onItemRender(SandyItemRender item)
    {
        if (clickSelect && item.owner == container)
        {
            item.removeEventListener(SandyEventEnum.onClickEvent, onItemClick);
            item.addEventListener(SandyEventEnum.onClickEvent, onItemClick);
        }
        bool b = item.dataID == _selectedIndex;
        if (item.selected != b)
        {
            item.setSelected(b);
        }
    }

    private void onItemClick(SandyEvent evt)
    {
        SandyItemRender item = evt.target as SandyItemRender;
        if (item == null || item.dataID < 0)
        {
            return;
        }
        setSelectedIndex(item.dataID);
    }

    public virtual void Dispose()
    {
        container = null;
    }
}
