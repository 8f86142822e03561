using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Base of the item renders: an item made by a container (owner), optionally driven by a Lua
/// behaviour (isFromLua). A drag on the item drags the list that holds it; with isDragTarget set
/// the item itself follows the pointer instead. Subclasses hear the drag ends through
/// onBeginDragImpl and onEndDragImpl. A drag that reaches the item through one of its child
/// components is passed on to the list by that child, so the item passes on only drags that
/// were aimed at itself (pointerDrag).
/// </summary>
public class SandyDragComponent : SandyComponent
{
    //创建此渲染器的容器
    [HideInInspector]
    public SandyComponent owner;
    //由Lua行为驱动
    [HideInInspector]
    public bool isFromLua = false;
    [HideInInspector]
    public object data;

    private Vector3 dragOffset = Vector3.zero;
    private bool itemDraging = false;
    private SandyScrollRect parentSandyScrollRect = null;
    private ScrollRect parentScrollRect = null;
    private bool findParent_ed = false;

    public void setBindPop(string pop)
    {
        this.bindPop = pop;
    }

    /// <summary>
    /// Calls the function funName of the Lua behaviour bound to this item, through
    /// SandyCStoLua.callBindLuaFun(item, funName, ...). Items without a Lua behaviour ignore it.
    /// </summary>
    public void callBindLuaFun(string funName, params object[] args)
    {
        if (!this.isFromLua || this.isDispose)
        {
            return;
        }
        object[] ps = new object[args.Length + 2];
        ps[0] = this;
        ps[1] = funName;
        for (int i = 0; i < args.Length; i++)
        {
            ps[i + 2] = args[i];
        }
        LuaInterface.LuaScriptMgr.Instance.CallLuaFunction("SandyCStoLua.callBindLuaFun", ps);
    }

    /// <summary>
    /// The lists are looked up from the parent on, because an item render finds itself as its own
    /// item render.
    /// </summary>
    private void findParentScroll()
    {
        if (this.findParent_ed)
        {
            return;
        }
        this.findParent_ed = true;
        this.parentSandyScrollRect = this.getParentSandyScrollRect(this.transform.parent);
        this.parentScrollRect = this.getParentScrollRect(this.transform.parent);
    }

    private bool isDragOnSelf(PointerEventData ped)
    {
        return ped != null && ped.pointerDrag == this.gameObject;
    }

    private Vector3 pointerToLocal(PointerEventData ped)
    {
        RectTransform parentRect = this.transform.parent as RectTransform;
        Vector2 local = Vector2.zero;
        if (parentRect != null && ped != null)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, ped.position, ped.pressEventCamera, out local);
        }
        return new Vector3(local.x, local.y, this.transform.localPosition.z);
    }

    protected override void onBeginDrag(BaseEventData arg0)
    {
        this.clearSensitivity();
        PointerEventData ped = arg0 as PointerEventData;
        if (this.isDragTarget)
        {
            this.itemDraging = true;
            this.dragOffset = this.transform.localPosition - this.pointerToLocal(ped);
        }
        else if (this.isDragOnSelf(ped))
        {
            SandyScrollContainerBase list = this.owner as SandyScrollContainerBase;
            if (list != null)
            {
                list._onBeginDrag(ped);
            }
            else
            {
                this.findParentScroll();
                if (this.parentSandyScrollRect != null)
                {
                    this.parentSandyScrollRect.OnBeginDrag(ped);
                }
                if (this.parentScrollRect != null)
                {
                    this.parentScrollRect.OnBeginDrag(ped);
                }
            }
        }
        this.onBeginDragImpl(ped);
        this.checkSendDragStartEvt();
    }

    protected override void onMoveDrag(BaseEventData arg0)
    {
        this.checkSensitivity();
        PointerEventData ped = arg0 as PointerEventData;
        if (this.itemDraging)
        {
            this.transform.localPosition = this.pointerToLocal(ped) + this.dragOffset;
        }
        else if (this.isDragOnSelf(ped))
        {
            SandyScrollContainerBase list = this.owner as SandyScrollContainerBase;
            if (list != null)
            {
                list._onDrag(ped);
            }
            else
            {
                this.findParentScroll();
                if (this.parentSandyScrollRect != null)
                {
                    this.parentSandyScrollRect.OnDrag(ped);
                }
                if (this.parentScrollRect != null)
                {
                    this.parentScrollRect.OnDrag(ped);
                }
            }
        }
        this.checkSendDragMoveEvt();
    }

    protected override void onEndDrag(BaseEventData arg0)
    {
        this.clearSensitivity();
        PointerEventData ped = arg0 as PointerEventData;
        if (!this.itemDraging && this.isDragOnSelf(ped))
        {
            SandyScrollContainerBase list = this.owner as SandyScrollContainerBase;
            if (list != null)
            {
                list._onEndDrag(ped);
            }
            else
            {
                this.findParentScroll();
                if (this.parentSandyScrollRect != null)
                {
                    this.parentSandyScrollRect.OnEndDrag(ped);
                }
                if (this.parentScrollRect != null)
                {
                    this.parentScrollRect.OnEndDrag(ped);
                }
            }
        }
        this.itemDraging = false;
        this.onEndDragImpl(ped);
        this.checkSendDragEndEvt();
    }

    /// <summary>
    /// An item that hears the pointer has an EventTrigger, which takes the drags too: it then passes
    /// them on, so that a drag on the item still drags its list.
    /// </summary>
    protected override void _callMouseEvt(string evtName)
    {
        base._callMouseEvt(evtName);
        this.addDragEvent();
    }

    //子类实现
    protected virtual void onBeginDragImpl(PointerEventData ped)
    {
    }

    //子类实现
    protected virtual void onEndDragImpl(PointerEventData ped)
    {
    }

    private bool drag_dispose = false;
    public override void Dispose()
    {
        if (this.drag_dispose)
        {
            return;
        }
        this.drag_dispose = true;
        this.owner = null;
        this.data = null;
        base.Dispose();
    }
}
