using UnityEngine;

/// <summary>
/// Selection of a scrolling list: like the non-scrolling one, and selecting a row from code also
/// scrolls the list so that the row is in view.
/// </summary>
public class SandySelectWarpScroll : SandySelectWarpNoScoll
{
    public SandySelectWarpScroll(SandyContainerComponent con) : base(con)
    {
    }

    public override void setSelectedIndex(int dataID)
    {
        if (container == null || dataID == _selectedIndex)
        {
            return;
        }
        scrollToData(dataID);
        base.setSelectedIndex(dataID);
    }

    /// <summary>
    /// Moves the row to the top (or left) edge of the view where the content allows, e.g. with
    /// rows of 100 in a 300 high view over 1000 of content, row 5 goes to 1 - 500 / 700.
    /// </summary>
    protected void scrollToData(int dataID)
    {
        SandyScrollContainerBase list = container as SandyScrollContainerBase;
        if (list == null || dataID < 0)
        {
            return;
        }
        UnityEngine.UI.ScrollRect sr = list.getScrollRectComponent();
        if (sr == null)
        {
            return;
        }
        if (sr.vertical)
        {
            int row = dataID / Mathf.Max(1, list.viewportCol);
            float range = list.getContentHeight() - list.getViewHeight();
            if (range > 0)
            {
                list.setScrollPosY(1f - row * list.itemHeight / range);
            }
        }
        else if (sr.horizontal)
        {
            int col = dataID / Mathf.Max(1, list.viewportRow);
            float range = list.getContentWidth() - list.getViewWidth();
            if (range > 0)
            {
                list.setScrollPosX(col * list.itemWidth / range);
            }
        }
    }
}
