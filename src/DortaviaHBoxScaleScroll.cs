/*
 * Lays out a single-row horizontal scroller and scales each item by its distance from the
 * container's local x origin. initChildRect re-anchors and places the children, then runs
 * changeScale. onScroll reruns changeScale after each base scroll update, using the itemRect list
 * that initChildRect rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;

public class DortaviaHBoxScaleScroll : SandyScrollContainerBaseH
{
    private List<RectTransform> itemRect = new List<RectTransform>();
    /// <summary>
    /// Scale of an item sitting exactly on the container's x origin; items shrink linearly toward 1
    /// as they move away.
    /// </summary>
    public float scaleVuale = 1.5f;

    public DortaviaHBoxScaleScroll() : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpScroll(this);
    }

    protected override void initView()
    {
        // Forced before base.initView so the base setup already sees a single row.
        viewportRow = 1;
        base.initView();
    }

    protected override void initChildRect()
    {
        base.initChildRect();

        itemRect.Clear();
        for (int i = 0; i < _activeChildren.Count; ++i)
        {
            SandyItemRender render = _activeChildren[i];
            RectTransform rect = render.GetComponent<RectTransform>();
            itemRect.Add(rect);
            rect.anchorMin = new Vector2(0f, 1f);
            rect.anchorMax = new Vector2(0f, 1f);
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.sizeDelta = new Vector2(itemWidth, itemHeight);

            // With viewportRow 1, row is dataID and col is 0; passed in this order, dataID 3 lands
            // at x = 3.5 * itemWidth, y = -0.5 * itemHeight.
            int row = render.dataID / viewportRow;
            int col = render.dataID % viewportRow;
            setItemPos(render, col, row);
        }

        changeScale();
    }

    public override void setItemPos(SandyItemRender item, int row, int col)
    {
        Vector3 pos = item.transform.localPosition;
        pos.y = -row * itemHeight - item.rectTransform.pivot.y * itemHeight;
        pos.x = col * itemWidth + item.rectTransform.pivot.x * itemWidth;
        item.transform.localPosition = pos;
        item.row = row;
        item.col = col;
    }

    protected void changeScale()
    {
        itemRect.Sort(
            delegate (RectTransform a, RectTransform b)
            {

                float distance_a = Mathf.Abs(this.transform.InverseTransformPoint(a.position).x);
                float distance_b = Mathf.Abs(this.transform.InverseTransformPoint(b.position).x);

                return distance_a.CompareTo(distance_b);
            }
            );

        int count = itemRect.Count;
        for (int i = 0; i < count; ++i)
        {
            // The (viewportCol - 1) / 2 part is integer division: itemWidth 100, viewportCol 5 and
            // scaleVuale 1.5 give 400, so scale falls from 1.5 at distance 0 to 1 at distance 200.
            float width_value = itemWidth * ((viewportCol - 1) / 2) / (scaleVuale - 1);//保持所有元素等比缩放
            float value = scaleVuale - Mathf.Abs(this.transform.InverseTransformPoint(itemRect[i].position).x) / width_value;
            if (value <= 1)
            {
                value = 1;
            }

            itemRect[i].transform.localScale = new Vector3(value, value, 1);
            // Items are visited nearest first and each is moved to the front, so the nearest one
            // ends up last and is drawn on top.
            itemRect[i].transform.SetAsFirstSibling();
        }
    }

    protected override void onScroll(bool bNeedSendQueryEvent = false)
    {
        base.onScroll(bNeedSendQueryEvent);
        changeScale();
    }
}
