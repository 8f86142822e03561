/*
 * Base for scrolling lists of SandyItemRender entries, holding the ScrollRect, its content
 * transform and the item list for subclasses.
 */
using UnityEngine;
using System.Collections.Generic;//引入泛型
using UnityEngine.UI;

/// <summary>
/// 图文混排虚拟列表
/// 
/// <sandyComponent title="SandyTextImgAreaBase" icon="textImgArea.png" isInherit="true">
/// </sandyComponent>
/// </summary>
public class SandyTextImgAreaBase : SandyComponent {

    //scrollRect组件
    protected ScrollRect m_scrollRect;
    //滚动容器 content RectTransform
    protected RectTransform m_scrollContent;

    /// <summary>
    /// Stays null until m_scrollRect and its content are both set; after the first success the
    /// cached transform is returned even if the ScrollRect's content changes later.
    /// </summary>
    protected RectTransform getScrollRectTran() {
        if (m_scrollContent == null && m_scrollRect != null && m_scrollRect.content != null) {
            m_scrollContent = m_scrollRect.content.GetComponent<RectTransform>();
        }
        return m_scrollContent;
    }

    protected List<SandyItemRender> items = new List<SandyItemRender>();

    protected override void myAwake() {
        if (_myAwake)
            return;

        base.myAwake();
    }

}
