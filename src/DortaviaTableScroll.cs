/*
 * Single-column recycling table in which one selected row can open a detail panel that pushes the
 * rows below it down by addHeight. myAwake gathers the existing renderers, sizes the content and
 * binds renderer i to data i. setInfo or showSelectInfo picks the row, gap and panel, then
 * refreshPos re-places every item. While scrolling, getShowDataIDsByPos finds the visible rows and
 * collapses the gap once the selected row leaves the view, and onScroll recycles renderers through
 * updateUp, updateDown or updateAll.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class DortaviaTableScroll : DortaviaGridScroll
{
    /// <summary>
    /// Detail panels, one per item type; type n uses InfoArr[n - 1], and refreshPos hides all the
    /// others.
    /// </summary>
    public Transform[] InfoArr;
    private int _addHeight = 0;
    private bool _c_myAwake2 = false;
    /// <summary>
    /// Extra height opened below selectRow; rows after it shift down by this amount and the content
    /// grows by it, and 0 means no open panel.
    /// </summary>
    public int addHeight = 0;
    private float verticalPos = 0;
    private RectTransform childRectTransform;
    private bool child_dispose = false;
    public float scaleVuale = 1.5f;
    private List<RectTransform> itemRect = new List<RectTransform>();
    private int realyRow = 1;
    private int currItemType = 1;
    /// <summary>
    /// Negative values are turned into 0 by setItemPos, refreshPos and getShowDataIDsByPos.
    /// </summary>
    public int selectRow = -1;//选中的那一行

    public DortaviaTableScroll() : base()
    {
    }

    /// <summary>
    /// Opens the panel for row, keeping the current item type, then scrolls that row toward the
    /// top: with itemHeight 100, totalScrollHeight 1100, height 200 and a 500 view the range is
    /// 800, and row 3 gives 1 - 300 / 800 = 0.625, clamped to 0..1.
    /// </summary>
    public void showSelectInfo(int row, int height)
    {
        setInfo(row, height, currItemType);
        int viewHeight = this.getViewHeight();
        int maxScrollHeight1 = totalScrollHeight + addHeight - viewHeight;
        verticalPos = 1f - Mathf.Floor(row) * itemHeight / maxScrollHeight1;
        if (verticalPos < 0)
        {
            verticalPos = 0;
        } else if (verticalPos > 1)
        {
            verticalPos = 1;
        }
        scrollRect.verticalNormalizedPosition = verticalPos;
    }
    public void setInfo(int row, int height, int itemType)
    {
        selectRow = row;
        _addHeight = addHeight = height;
        // Types below 1 become 1, so the InfoArr index is never negative.
        currItemType = itemType < 1 ? 1 : itemType;
        refreshPos();
    }
    /// <summary>
    /// Changes only the gap height; row is not used, and selectRow and the item type stay as they
    /// are.
    /// </summary>
    public void setInfoAuto(int row, int height)
    {
        addHeight = height;
        refreshPos();
    }

    /// <summary>
    /// Uses its own once-only flag. Order matters here: the active list is filled from the
    /// renderers already under the content before base.myAwake, and childRectTransform must exist
    /// before setContentBackSize resizes it.
    /// </summary>
    protected override void myAwake()
    {
        if (_c_myAwake2)
        {
            return;
        }
        _c_myAwake2 = true;
        scrollRect = this.GetComponent<ScrollRect>();
        scrollRect.content.anchoredPosition = new Vector2(0, 0);
        viewWidth = itemWidth * viewportCol;
        viewHeight = itemHeight * viewportRow;
        childContent = getGridContent().gameObject;
        childRectTransform = childContent.GetComponent<RectTransform>();
        var items = childContent.GetComponentsInChildren<SandyItemRender>();
        _activeChildren = new List<SandyItemRender>(items);
        base.myAwake();
        initView();
        setContentBackSize();
        initChildRect();
    }

    protected override void initView()
    {
        base.initView();
        viewWidth = itemWidth * viewportCol;
        viewHeight = itemHeight * viewportRow;
    }

    protected override void setContentBackSize()
    {
        // Rows are rounded up, so 23 items in 1 column give 23 rows; totalScrollHeight then adds
        // one extra itemHeight.
        totalRowNum = dataProvider.Count / viewportCol;
        if (dataProvider.Count % viewportCol > 0)
        {
            totalRowNum++;
        }
        lastStartLine = 0;
        int endIndex = _activeChildren.Count - 1;
        lastEndLine = endIndex / viewportCol;

        totalScrollHeight = itemHeight * totalRowNum + itemHeight;
        childRectTransform.sizeDelta = new Vector2(viewportCol * itemWidth, totalScrollHeight + addHeight);
    }

    protected override void initItemRender(SandyItemRender item, int activeID, int dataID, bool active)
    {
        this.set_dataPro_total = 10;
        base.initItemRender(item, activeID, dataID, active);
    }

    /// <summary>
    /// Resets every renderer to unselected with no gap, binds renderer i to data i and places it at
    /// row i with isClear set, so no gap is added and no panel is assigned.
    /// </summary>
    protected override void initChildRect()
    {
        realyRow = _activeChildren.Count;

        for (int i = 0; i < _activeChildren.Count; ++i)
        {
            SandyItemRender render = _activeChildren[i];
            render.isSelect = false;
            addHeight = 0;
            selectRow = -1;
            initItemRender(render, i, i, true);
            RectTransform rect = render.GetComponent<RectTransform>();
            itemRect.Add(rect);
            rect.anchorMin = new Vector2(0f, 1f);
            rect.anchorMax = new Vector2(0f, 1f);
            rect.pivot = new Vector2(0f, 1f);
            rect.sizeDelta = new Vector2(itemWidth, itemHeight);

            setItemPos(render, i, 0, true);
        }
    }

    /// <summary>
    /// Places an item in its row and adds the gap below the selected row: with itemHeight 100,
    /// selectRow 2 and addHeight 150, row 1 goes to y = -100 and row 3 to y = -450. Unless isClear
    /// is set, the selected row gets the current panel and every other row loses its panel.
    /// </summary>
    public void setItemPos(SandyItemRender item, int row, int col, bool isClear = false)
    {
        selectRow = selectRow < 0 ? 0 : selectRow;
        Vector3 pos = item.transform.localPosition;
        float _itemHeight = -row * itemHeight;
        if (row > selectRow && !isClear)
        {
            _itemHeight += -addHeight;
        }

        pos.y = _itemHeight;
        pos.x = col * itemWidth + item.rectTransform.pivot.x * itemWidth;
        item.transform.localPosition = pos;
        item.row = row;
        item.col = col;
        item.cellHeight = this.addHeight;

        if (!isClear)
        {
            if (row == selectRow)
            {
                item.infoContent = InfoArr[currItemType - 1];
                item.isSelect = true;
            } else
            {
                item.infoContent = null;
                item.isSelect = false;
            }
        }
        // With no gap, nothing counts as selected, not even the row at selectRow.
        if (this.addHeight == 0)
        {
            item.isSelect = false;
        }
        item.showInfoConten();
    }
    /// <summary>
    /// Recomputes the content height including the gap, hides every panel except the current
    /// type's, and re-places each active item in the row it already holds.
    /// </summary>
    public void refreshPos()
    {
        totalScrollHeight = itemHeight * totalRowNum + itemHeight;
        float f_v = scrollRect.verticalNormalizedPosition;
        selectRow = selectRow < 0 ? 0 : selectRow;
        childRectTransform.sizeDelta = new Vector2(viewportCol * itemWidth, totalScrollHeight + addHeight);
        for (int i = 0; i < InfoArr.Length; ++i)
        {
            if (i != currItemType - 1)
            {
                InfoArr[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < _activeChildren.Count; ++i)
        {
            setItemPos(_activeChildren[i], _activeChildren[i].row, 0);
        }
    }
    protected override void onScroll(bool bNeedSendQueryEvent = false)
    {
        float value = scrollRect.verticalNormalizedPosition;
        // Below 0.5 the view is past halfway, so more data is requested when asked; this check
        // runs before the early return, even when the content fits the view.
        if (value < 0.5 && bNeedSendQueryEvent)
        {
            sendQueryDataEvent(true);
        }
        if (totalScrollHeight <= viewHeight)
        {
            return;
        }
        if (value < 0)
        {
            value = 0;
        }
        if (value > 1)
        {
            value = 1;
        }

        float pos = 1f - value;

        List<List<int>> newDataIDs = new List<List<int>>();
        int startLine = -1;
        int endLine = -1;
        this.getShowDataIDsByPos(pos, newDataIDs, out startLine, out endLine);
        // Renderers are moved only when both the first and the last visible lines change.
        if (startLine != lastStartLine && lastEndLine != endLine)
        {
            if (startLine < lastStartLine)
            {
                int moveRows = lastStartLine - startLine;
                // A shift of a whole viewport or more rebinds every renderer; smaller shifts
                // recycle only the rows that left the view.
                if (moveRows >= viewportRow)
                {
                    updateAll(startLine, newDataIDs);
                } else
                {
                    updateUp(newDataIDs, startLine, endLine, moveRows);
                }
                sortByDataID(false);
            } else if (endLine > lastEndLine)
            {
                int moveRows = endLine - lastEndLine;
                if (startLine - lastStartLine > moveRows)
                {
                    moveRows = startLine - lastStartLine;
                }
                if (moveRows >= viewportRow)
                {
                    updateAll(startLine, newDataIDs);
                } else
                {
                    updateDown(newDataIDs, startLine, endLine, moveRows);
                }
                sortByDataID(false);
            }

            lastStartLine = startLine;
            lastEndLine = endLine;
        }
    }


    /// <summary>
    /// Maps pos to a pixel offset over totalScrollHeight minus the view height, not counting the
    /// gap, and collects the rows that overlap that window. With itemHeight 100, totalScrollHeight
    /// 1100 and a 500 view, pos 0.5 gives offset 300 and bottom 800, so rows 2 to 8 are collected.
    /// Each row maps to dataProvider[row], with one column.
    /// </summary>
    private void getShowDataIDsByPos(float pos, List<List<int>> newDataIDs, out int startLine, out int endLine)
    {
        startLine = -1;
        endLine = -1;
        selectRow = selectRow < 0 ? 0 : selectRow;
        int viewHeight = this.getViewHeight();
        int maxScrollHeight1 = totalScrollHeight - viewHeight;
        int itemPos = (int)(pos * maxScrollHeight1);
        int viewBottomPos = itemPos + viewHeight;
        // Any exception ends the scan, and the rows gathered so far are kept.
        try
        {
            for (int i = 0; i < totalRowNum; ++i)
            {
                int pivotY = i * itemHeight;
                int currHeight = pivotY + itemHeight;
                if (currHeight < itemPos)
                {
                    // Once the selected row is out of view, setInfoAuto collapses its gap and
                    // re-places all items; the selection itself stays.
                    if (i == selectRow)
                    {
                        if (this.addHeight != 0)
                        {
                            this.setInfoAuto(i, 0);
                        }
                    }
                    continue;
                } else if (pivotY > viewBottomPos)
                {
                    if (i == selectRow)
                    {
                        if (this.addHeight != 0)
                        {
                            this.setInfoAuto(i, 0);
                        }
                    }
                } else
                {
                    int beginIndex = i;
                    List<int> ids = null;
                    for (int j = beginIndex; j < beginIndex + 1; ++j) //only 1 column
                    {
                        if (j < dataProvider.Count)
                        {
                            if (ids == null)
                            {
                                ids = new List<int>();
                            }
                            int dataID = dataProvider[j];
                            ids.Add(dataID);
                        }
                    }
                    if (ids != null)
                    {
                        newDataIDs.Add(ids);
                        if (startLine == -1)
                        {
                            startLine = i;
                        }
                        endLine = i;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    protected override GameObject getActiveContent()
    {
        return childContent;
    }

    public override GameObject getChildContent()
    {
        return childContent;
    }

    private int _Comparison(SandyItemRender a, SandyItemRender b)
    {
        return a.dataID - b.dataID;
    }

    /// <summary>
    /// Collects the renderers whose row lies past endLine, the ones that left at the bottom, for
    /// reuse in rows appearing at the top.
    /// </summary>
    private List<SandyItemRender> getUpRowData(int row, int endLine)
    {
        List<SandyItemRender> rowArr = new List<SandyItemRender>();
        for (int i = 0; i < _activeChildren.Count; ++i)
        {
            int itemDataID = row * viewportCol + i;

            if (endLine < _activeChildren[i].row)
            {
                rowArr.Add(_activeChildren[i]);
            }
        }

        return rowArr;
    }

    /// <summary>
    /// Collects the renderers whose row lies before startLine, for reuse in rows appearing at the
    /// bottom.
    /// </summary>
    private List<SandyItemRender> getDownRowData(int row, int startLine)
    {
        List<SandyItemRender> rowArr = new List<SandyItemRender>();
        for (int i = 0; i < _activeChildren.Count; ++i)
        {
            if (startLine > _activeChildren[i].row)
            {
                rowArr.Add(_activeChildren[i]);
            }
        }

        return rowArr;
    }

    private List<SandyItemRender> getActiveChildRowData(int row)
    {
        List<SandyItemRender> rowArr = new List<SandyItemRender>();
        for (int i = 0; i < viewportCol; ++i)
        {
            int index = row * viewportCol + i;
            if (index < _activeChildren.Count)
            {
                rowArr.Add(_activeChildren[index]);
            }
        }

        return rowArr;
    }


    private List<int> getNewRowData(int row, List<List<int>> newDataIDs)
    {
        if (row < newDataIDs.Count)
        {
            return newDataIDs[row];
        }
        return null;
    }

    /// <summary>
    /// Fills the moveRows new top rows, from startLine onward, with the first entries of
    /// newDataIDs.
    /// </summary>
    private void updateUp(List<List<int>> newDataIDs, int startLine, int endLine, int moveRows)
    {
        int idx = viewportRow + 1 - moveRows;
        for (int i = 0; i < moveRows; ++i)
        {
            List<int> datas = getNewRowData(i, newDataIDs);
            if (idx < 0)
            {
                idx = 0;
            }
            int index = idx + i;
            var items = getUpRowData(index, endLine);
            updateRow(startLine + i, datas, items);
        }
    }

    private void updateDown(List<List<int>> newDataIDs, int startLine, int endLine, int moveRows)
    {
        // Uses the last moveRows entries: with 7 visible rows and moveRows 2, entries 5 and 6 go
        // to lines endLine - 1 and endLine.
        int idx = newDataIDs.Count - moveRows;
        if (idx < 0)
        {
            idx = 0;
        }
        for (int i = 0; i < moveRows; ++i)
        {
            int index = idx + i;
            List<int> datas = getNewRowData(index, newDataIDs);
            SandyDebug.Assert(datas != null, "updateDown onScroll getNewRowData failed !!!");
            var items = getDownRowData(i, startLine);
            updateRow(endLine - moveRows + 1 + i, datas, items);
        }
    }

    public override void OnDestroy()
    {
        Dispose();
        base.OnDestroy();
    }

    /// <summary>
    /// The flag turns repeat calls, such as OnDestroy after an explicit Dispose, into no-ops.
    /// </summary>
    public override void Dispose()
    {
        if (child_dispose)
        {
            return;
        }
        child_dispose = true;
        base.Dispose();
        this.isDispose = true;
        this._activeChildren.Clear();
        childID = 0;
    }

    /// <summary>
    /// Editor context-menu entry that runs the awake setup on demand.
    /// </summary>
    [ContextMenu("simulation data")]
    public override void simulationAddData()
    {
        myAwake();
    }
}
