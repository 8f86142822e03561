using UnityEngine;

/// <summary>
/// Chat list without recycling: the renders are stacked from the top in order, each at least
/// cellHeight high, and the content grows to hold them all.
/// </summary>
public class SandyChatTextArea : SandyChatTextAreaBase
{
    /// <summary>
    /// Lays the renders out again after one of them changed its height, and keeps the view at the
    /// bottom.
    /// </summary>
    public void resetContent()
    {
        myAwake();
        RectTransform rectTran = getScrollRectTran();
        if (rectTran == null)
        {
            return;
        }
        int y = 0;
        for (int i = 0; i < items.Count; i++)
        {
            SandyItemRender item = items[i];
            if (item == null || !item.gameObject.activeSelf)
            {
                continue;
            }
            RectTransform rt = item.rectTransform;
            rt.anchorMin = new Vector2(0f, 1f);
            rt.anchorMax = new Vector2(0f, 1f);
            rt.pivot = new Vector2(0f, 1f);
            rt.anchoredPosition = new Vector2(0, -y);
            int h = getItemRenderHeight(item);
            if (h < cellHeight)
            {
                h = cellHeight;
            }
            y += h;
        }
        if (y < 1)
        {
            y = 1;
        }
        rectTran.sizeDelta = new Vector2(rectTran.sizeDelta.x, y);
        if (scrollRect != null)
        {
            scrollRect.verticalNormalizedPosition = 0f;
        }
    }
}
