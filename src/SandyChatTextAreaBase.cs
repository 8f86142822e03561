using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Base of the chat lists: holds the item render prefab (loaded from itemRendererPath by
/// startLoadItemAB), the renders on show (items) and the hidden ones kept for reuse (cache_items),
/// and binds each render to a Lua chat message. Item prefabs are named after their Lua class.
/// </summary>
public class SandyChatTextAreaBase : SandyTextImgAreaBase
{
    //单行最小高度
    public int cellHeight = 30;
    //行高
    public int lineHeight = 30;
    //渲染器预设路径, 名字即Lua类名
    public string itemRendererPath = "component/chat/chatItem";

    //渲染器预设
    protected GameObject load_itemRenderer;
    //隐藏待复用的渲染器
    protected List<SandyItemRender> cache_items = new List<SandyItemRender>();

    protected ScrollRect scrollRect
    {
        get { return m_scrollRect; }
    }

    protected override void myAwake()
    {
        if (_myAwake)
            return;

        base.myAwake();

        m_scrollRect = this.GetComponent<ScrollRect>();
        if (m_scrollRect != null)
        {
            m_scrollRect.onValueChanged.AddListener((v) =>
            {
                onScroll();
            });
        }
    }

    /// <summary>
    /// Loads the item render prefab once and keeps it hidden under this list, then reports
    /// _onABItemLoadOK.
    /// </summary>
    protected void startLoadItemAB()
    {
        if (load_itemRenderer == null)
        {
            SandyLoader loader = new SandyLoader();
            load_itemRenderer = loader.getGameObjectFromAssetBundle(itemRendererPath);
            if (load_itemRenderer == null)
            {
                SandyDebug.LogError("SandyChatTextAreaBase load item fail", itemRendererPath);
                return;
            }
            string[] ps = itemRendererPath.Split('/');
            load_itemRenderer.name = ps[ps.Length - 1];
            load_itemRenderer.transform.SetParent(this.transform, false);
            load_itemRenderer.SetActive(false);
        }
        _onABItemLoadOK();
    }

    //渲染器预设加载完成
    protected virtual void _onABItemLoadOK()
    {
    }

    /// <summary>
    /// A hidden render if there is one, else a new copy of the prefab under the content; placed
    /// first (front) or last among the content's children.
    /// </summary>
    protected SandyItemRender getItemRender(bool front = false)
    {
        SandyItemRender item = null;
        while (cache_items.Count > 0 && item == null)
        {
            item = cache_items[cache_items.Count - 1];
            cache_items.RemoveAt(cache_items.Count - 1);
        }
        if (item == null)
        {
            SandyDebug.Assert(load_itemRenderer != null, "SandyChatTextAreaBase load_itemRenderer is null !!!");
            GameObject go = SandyUITools.copyAndAdd(load_itemRenderer, getScrollRectTran());
            go.name = load_itemRenderer.name;
            item = go.GetComponent<SandyItemRender>();
            if (item == null)
            {
                item = go.AddComponent<SandyItemRender>();
            }
            item.owner = this;
        }
        if (front)
        {
            item.transform.SetAsFirstSibling();
        }
        else
        {
            item.transform.SetAsLastSibling();
        }
        return item;
    }

    protected int getItemRenderHeight(SandyItemRender item)
    {
        return (int)item.getSize().y;
    }

    /// <summary>
    /// Binds the render to Lua message d: a render without a Lua table gets the Lua class of the
    /// prefab's name, one that has it is refilled.
    /// </summary>
    protected virtual void initItemRender(SandyItemRender item, int d)
    {
        item.isFromLua = true;
        item.setBindPop(bindPop);
        if (string.IsNullOrEmpty(item.itemRendererClassLua))
        {
            SandyCallLuaFun.registerChatItemRendererBehaviour(item, load_itemRenderer.name, d, bindPop, 0);
        }
        else
        {
            item.setChatValueByIndex(d, 0);
        }
    }

    public virtual void clear()
    {
        myAwake();
        _clear();
    }

    /// <summary>
    /// Hides every render on show and keeps it for reuse.
    /// </summary>
    protected void _clear()
    {
        for (int i = 0; i < items.Count; i++)
        {
            SandyItemRender item = items[i];
            if (item == null)
            {
                continue;
            }
            item.activeID = -1;
            item.dataID = -1;
            item.gameObject.SetActive(false);
            cache_items.Add(item);
        }
        items.Clear();
    }

    public virtual void onScroll()
    {
    }
}
