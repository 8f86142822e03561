using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Container of item renders over a data provider. Lua gives the number of data rows
/// (setDataProviderLua); the data IDs are the row indexes 0..n-1, and each row gets an item render
/// made from createItemRendererGO (or reused from the children of the content) that Lua fills
/// through setValueByIndex(dataID, dataPid). Items that are removed are hidden and kept for reuse.
/// The selection follows selectedIndex through the select wrap.
/// </summary>
public class SandyContainerComponent : SandyComponent
{
    //渲染器模板, 为空时复用content下的子对象
    public GameObject createItemRendererGO;
    //根据子对象数量调整自身大小
    public bool autoResize = false;
    //大于0时, 新渲染器从左边这个距离滑入
    public int renderItemAnimDist = 0;

    protected ScrollRect scrollRect;
    //当前显示的渲染器
    protected List<SandyItemRender> _activeChildren = new List<SandyItemRender>();
    //隐藏待复用的渲染器
    protected List<SandyItemRender> _cacheChildren = new List<SandyItemRender>();
    protected List<int> _dataProvider = new List<int>();
    //Lua设置的数据, 创建渲染器时才生效
    protected List<int> cacheDataProviderLua = new List<int>();
    protected SandySelectWarpNoScoll selectWrap;
    //渲染器 activeID 计数
    protected int childID = 0;
    protected int _set_dataPro_total = 0;
    //Lua数据表ID, 传给渲染器的 setValueByIndex
    public int dataPid = 0;

    /// <summary>
    /// Class added to a new item render whose object has none; subclasses name their own.
    /// </summary>
    protected virtual string itemRendererClass
    {
        get { return "SandyItemRender"; }
    }

    public List<int> dataProvider
    {
        get { return _dataProvider; }
    }

    /// <summary>
    /// The number of data rows last given by Lua.
    /// </summary>
    protected virtual int set_dataPro_total
    {
        get { return _set_dataPro_total; }
        set { _set_dataPro_total = value; }
    }

    /// <summary>
    /// The selected data ID, -1 for none. Setting it selects the item render of that row.
    /// </summary>
    public int selectedIndex
    {
        get
        {
            myAwake();
            return selectWrap != null ? selectWrap.selectedIndex : -1;
        }
        set
        {
            myAwake();
            if (selectWrap != null)
            {
                selectWrap.selectedIndex = value;
            }
        }
    }

    protected override void myAwake()
    {
        if (_myAwake)
        {
            return;
        }
        base.myAwake();
        if (scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }
        setLayout();
        createSelectWarpMode();
    }

    public virtual void Update()
    {
    }

    //子类设置布局
    protected virtual void setLayout()
    {
    }

    //子类设置选择方式
    protected virtual void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpNoScoll(this);
    }

    /// <summary>
    /// The object that holds the item renders: the content of a ScrollRect, else this object.
    /// </summary>
    protected virtual GameObject getActiveContent()
    {
        Transform t = getGridContent();
        if (t != null)
        {
            return t.gameObject;
        }
        return gameObject;
    }

    public virtual GameObject getChildContent()
    {
        return getActiveContent();
    }

    public virtual ScrollRect getScrollRectComponent()
    {
        return scrollRect;
    }

    public RectTransform getScrollRectTran()
    {
        return getActiveContent().GetComponent<RectTransform>();
    }

    //------------------------- data -------------------------
    /// <summary>
    /// Lua gives the number of data rows and the Lua table that holds them. The item renders are
    /// made now, or over the next frames when the container builds them later.
    /// </summary>
    public void setDataProviderLua(int total, int pid = 0)
    {
        myAwake();
        if (isDispose)
        {
            return;
        }
        dataPid = pid;
        set_dataPro_total = total;
        cacheDataProviderLua = new List<int>();
        for (int i = 0; i < total; i++)
        {
            cacheDataProviderLua.Add(i);
        }
        if (needLaterCreateRenderItem())
        {
            _later_setDataProviderLua();
            return;
        }
        onBeforeSetLuaData();
        removeAllItemData();
        _dataProvider = cacheDataProviderLua;
        int len = _dataProvider.Count;
        // A scrolling list only shows as many rows as it has item renders for.
        if (getScrollRectComponent() != null)
        {
            len = Math.Min(len, getChildContent().transform.childCount);
        }
        for (int i = 0; i < len; i++)
        {
            addItem(_dataProvider[i], false, true);
        }
        sortByDataID(getScrollRectComponent() == null);
        onSetLuaData();
    }

    //设置数据前调用
    protected virtual void onBeforeSetLuaData()
    {
    }

    /// <summary>
    /// Called once the item renders of new data exist: resizes and reports
    /// boxItemsRenderCompleteEvent.
    /// </summary>
    protected virtual void onSetLuaData()
    {
        restResize();
        SandyEvent evt = new SandyEvent(SandyEventEnum.boxItemsRenderCompleteEvent);
        evt.target = this;
        evt.data = _dataProvider.Count;
        dispatchEvent(evt);
    }

    //子类实现分帧创建
    protected virtual void _later_setDataProviderLua()
    {
        onBeforeSetLuaData();
        removeAllItemData();
        _dataProvider = cacheDataProviderLua;
        for (int i = 0; i < _dataProvider.Count; i++)
        {
            addItem(_dataProvider[i], false, true);
        }
        sortByDataID(true);
        onSetLuaData();
    }

    protected virtual bool needLaterCreateRenderItem()
    {
        return false;
    }

    /// <summary>
    /// Sizes this object to the active item renders when autoResize is on, from the cell size and
    /// spacing of the content's GridLayoutGroup.
    /// </summary>
    protected virtual void restResize()
    {
        if (!autoResize)
        {
            return;
        }
        GridLayoutGroup grid = getActiveContent().GetComponent<GridLayoutGroup>();
        if (grid == null || rectTransform == null)
        {
            return;
        }
        int num = 0;
        Transform cont = getActiveContent().transform;
        for (int i = 0; i < cont.childCount; i++)
        {
            if (cont.GetChild(i).gameObject.activeSelf)
            {
                num++;
            }
        }
        int cols = num;
        int rows = 1;
        if (grid.constraint == GridLayoutGroup.Constraint.FixedColumnCount && grid.constraintCount > 0)
        {
            cols = Math.Min(num, grid.constraintCount);
            rows = num == 0 ? 0 : (num + grid.constraintCount - 1) / grid.constraintCount;
        }
        else if (grid.constraint == GridLayoutGroup.Constraint.FixedRowCount && grid.constraintCount > 0)
        {
            rows = Math.Min(num, grid.constraintCount);
            cols = num == 0 ? 0 : (num + grid.constraintCount - 1) / grid.constraintCount;
        }
        float w = cols * grid.cellSize.x + Math.Max(0, cols - 1) * grid.spacing.x;
        float h = rows * grid.cellSize.y + Math.Max(0, rows - 1) * grid.spacing.y;
        rectTransform.sizeDelta = new Vector2(w, h);
    }

    //------------------------- items -------------------------
    /// <summary>
    /// Takes a hidden item render, else an unused child of the content, else a copy of
    /// createItemRendererGO. Returns null when there is none to take.
    /// </summary>
    private SandyItemRender takeItemRender()
    {
        SandyItemRender item = null;
        while (_cacheChildren.Count > 0 && item == null)
        {
            item = _cacheChildren[0];
            _cacheChildren.RemoveAt(0);
        }
        if (item != null)
        {
            return item;
        }
        Transform cont = getChildContent().transform;
        for (int i = 0; i < cont.childCount; i++)
        {
            GameObject child = cont.GetChild(i).gameObject;
            if (child == createItemRendererGO)
            {
                continue;
            }
            SandyItemRender rend = child.GetComponent<SandyItemRender>();
            if (rend != null && rend.activeID >= 0)
            {
                continue;
            }
            if (rend == null)
            {
                rend = addItemRenderComponent(child);
            }
            if (rend != null && _activeChildren.IndexOf(rend) == -1)
            {
                return rend;
            }
        }
        if (createItemRendererGO == null)
        {
            return null;
        }
        GameObject go = SandyUITools.copyAndAdd(createItemRendererGO, cont);
        item = go.GetComponent<SandyItemRender>();
        if (item == null)
        {
            item = addItemRenderComponent(go);
        }
        return item;
    }

    private SandyItemRender addItemRenderComponent(GameObject go)
    {
        Type t = Type.GetType(itemRendererClass);
        if (t == null)
        {
            t = typeof(SandyItemRender);
        }
        return go.AddComponent(t) as SandyItemRender;
    }

    /// <summary>
    /// Binds item to dataID: its activeID, owner and popup, then the selection state and the Lua
    /// fill through setValueByIndex. An active item is shown.
    /// </summary>
    protected virtual void initItemRender(SandyItemRender item, int activeID, int dataID, bool active)
    {
        item.activeID = activeID;
        item.dataID = dataID;
        item.owner = this;
        item.setBindPop(bindPop);
        if (!item.gameObject.activeSelf)
        {
            item.gameObject.SetActive(true);
        }
        if (active)
        {
            item.show(false);
        }
        if (selectWrap != null)
        {
            selectWrap.onItemRender(item);
        }
        if (!string.IsNullOrEmpty(item.itemRendererClassLua))
        {
            item.isFromLua = true;
        }
        if (item.isFromLua)
        {
            item.setValueByIndex(dataID, dataPid);
        }
        if (renderItemAnimDist > 0)
        {
            item.playTweenAnim1(renderItemAnimDist);
        }
    }

    /// <summary>
    /// Adds an item render for dataID and returns its activeID, or -1 when no item render can be
    /// had. With sort the renders are put in dataID order at once.
    /// </summary>
    public int addItem(int dataID, bool sort, bool active)
    {
        SandyItemRender item = addItemImm(dataID, sort, active);
        if (item == null)
        {
            return -1;
        }
        return item.activeID;
    }

    public SandyItemRender addItemImm(int dataID, bool sort, bool active)
    {
        myAwake();
        SandyItemRender item = takeItemRender();
        if (item == null)
        {
            SandyDebug.LogWarning("SandyContainerComponent no item render for data", dataID);
            return null;
        }
        addItemImmByItem(item, dataID, sort, active);
        return item;
    }

    public void addItemImmByItem(SandyItemRender item, int dataID, bool sort, bool active)
    {
        if (item == null)
        {
            return;
        }
        _cacheChildren.Remove(item);
        if (_activeChildren.IndexOf(item) == -1)
        {
            _activeChildren.Add(item);
        }
        initItemRender(item, childID++, dataID, active);
        if (sort)
        {
            sortByDataID(true);
        }
    }

    public SandyItemRender findItem(int activeID)
    {
        for (int i = 0; i < _activeChildren.Count; i++)
        {
            if (_activeChildren[i].activeID == activeID)
            {
                return _activeChildren[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Hides the item render and keeps it for reuse. False when no render has that activeID.
    /// </summary>
    public bool removeItem(int activeID)
    {
        SandyItemRender item = findItem(activeID);
        if (item == null)
        {
            return false;
        }
        _activeChildren.Remove(item);
        cacheItem(item);
        return true;
    }

    private void cacheItem(SandyItemRender item)
    {
        item.activeID = -1;
        item.dataID = -1;
        item.setSelected(false);
        item.hide();
        item.gameObject.SetActive(false);
        if (_cacheChildren.IndexOf(item) == -1)
        {
            _cacheChildren.Add(item);
        }
    }

    /// <summary>
    /// Rebinds the render activeID to another data row.
    /// </summary>
    public void updateDataID(int activeID, int dataID, bool sort, bool active)
    {
        SandyItemRender item = findItem(activeID);
        if (item == null)
        {
            return;
        }
        initItemRender(item, activeID, dataID, active);
        if (sort)
        {
            sortByDataID(true);
        }
    }

    public void removeAllItemData()
    {
        while (_activeChildren.Count > 0)
        {
            SandyItemRender item = _activeChildren[0];
            _activeChildren.RemoveAt(0);
            if (item != null)
            {
                cacheItem(item);
            }
        }
    }

    /// <summary>
    /// Orders the active renders by dataID; with setSibling the objects are put in that order too,
    /// for layouts that place children by sibling order.
    /// </summary>
    public void sortByDataID(bool setSibling)
    {
        _activeChildren.Sort(delegate (SandyItemRender a, SandyItemRender b)
        {
            return a.dataID - b.dataID;
        });
        if (!setSibling)
        {
            return;
        }
        for (int i = 0; i < _activeChildren.Count; i++)
        {
            _activeChildren[i].transform.SetSiblingIndex(i);
        }
    }

    /// <summary>
    /// A CompGroup over the active renders, in dataID order.
    /// </summary>
    public CompGroup getAllChildToCompGroup()
    {
        CompGroup group = new CompGroup();
        for (int i = 0; i < _activeChildren.Count; i++)
        {
            group.add(_activeChildren[i]);
        }
        return group;
    }

    //------------------------- drag -------------------------
    //渲染器开始拖拽
    public void dragBegin()
    {
        checkSendDragStartEvt();
    }

    //渲染器结束拖拽
    public void dragEnd()
    {
        checkSendDragEndEvt();
    }

    /// <summary>
    /// Editor test: shows one row per child of the content.
    /// </summary>
    [ContextMenu("simulation data")]
    public virtual void simulationAddData()
    {
        myAwake();
        setDataProviderLua(getChildContent().transform.childCount);
    }

    private bool container_dispose = false;
    public override void Dispose()
    {
        if (container_dispose)
        {
            return;
        }
        container_dispose = true;
        if (selectWrap != null)
        {
            selectWrap.Dispose();
            selectWrap = null;
        }
        _activeChildren.Clear();
        _cacheChildren.Clear();
        base.Dispose();
    }
}
