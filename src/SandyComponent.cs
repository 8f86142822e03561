/*
 * Base UI component for Unity objects that carry a RectTransform. It turns listener registration
 * into Unity EventTrigger entries, sends drags on to enclosing scroll containers, and adds size,
 * animation, alpha and material helpers. Adding a listener for a pointer event name queues that
 * name in evt_caches and registers the component with SandyCompRenderQueue; callMouseEvent later
 * turns each queued name into a trigger entry. Each pointer handler checks the global
 * SandyInputManager switch, the _buttonClick gate and isEnable before it dispatches a SandyEvent
 * to the component's listeners. Drag callbacks look up the nearest ancestor item render and scroll
 * rects once, cache them, and call their drag methods before sending the component's own drag
 * events.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// Implements ICanvasRaycastFilter, so IsFocus alone decides whether the UI raycaster may hit this
/// object. The render-queue hooks are virtual no-ops for subclasses to fill in.
/// </summary>
public class SandyComponent : SandyMonoBehaviour, ISandyRenderLoader, ISandyLoaderTarget, ICanvasRaycastFilter {

	/// <summary>
	/// When true, checkSensitivity counts a drag only after the pointer has moved more than
	/// c_sensitivity on either axis from the position saved at drag start. When false, every
	/// drag-move callback counts as a drag.
	/// </summary>
	public bool _EnableCheckDensitivity = false;
	/// <summary>
	/// Set by checkSensitivity during drag moves and cleared by clearSensitivity at drag begin and
	/// end. onClickHandle reads and resets it, so the click that ends a counted drag is dropped.
	/// </summary>
	protected bool mouseDraged = false;
	/// <summary>
	/// Only the down, up, move, enter and exit handlers read this flag; onClickHandle does not.
	/// </summary>
	public bool _IsMouseEventWithoutDelay = false; //用于强制执行鼠标事件，已成debug方便，不依赖 _buttonClick 属性

	public int sortingOrder;
	public int depth = 0;
	/// <summary>
	/// Cached copy that the raycastTarget setter compares against. It starts false whatever the
	/// Graphic's own flag is.
	/// </summary>
	private bool _raycastTarget; //useraycast
	/// <summary>
	/// Filled lazily by getGridContent and kept once it is non-null.
	/// </summary>
	private Transform _gridCont = null; //ScrollRect的Content

    //批量加载队列
    public string loadGroup;
    /// <summary>
    /// Set on the first Dispose call, so every later call returns at once, even if base.Dispose has
    /// not run.
    /// </summary>
    private bool _child_dispose = false;


	[HideInInspector]
	public string tips;
	/// <summary>
	/// Only stored and read through isDragTarget; no shown code acts on it.
	/// </summary>
	private bool _isDragTarget = false;
	/// <summary>
	/// Delay in seconds used for the long-press timeout; see the keepMouseDownTime setter for when
	/// listeners get attached.
	/// </summary>
	private float _keepMouseDownTime = 0; //按住鼠标多少时间
	private float keepMouseDownStartTime = 0;
	protected bool _myAwake = false; //只执行一次
	private EventTrigger _eventTrigger = null;
	/// <summary>
	/// IsRaycastLocationValid returns this value directly. False therefore makes the object ignored
	/// by raycasts, so no pointer entry on it fires.
	/// </summary>
	public bool IsFocus = true; //用于滚动列表时获取正确body,false 表示失去焦点，不触发任何body事件
	/// <summary>
	/// Animation component cached by playAnim, and the coroutine that waits for the current clip to
	/// finish. Dispose and stopAnim clear the coroutine.
	/// </summary>
	private Animation animat = null;
	private Coroutine animatCor = null;
	private bool animLoop = false;
    /// <summary>
    /// Ancestor containers that drag events are sent on to. Each is looked up once, and the
    /// matching find_*_ed flag stops a repeat search even when nothing was found.
    /// </summary>
    protected SandyItemRender _parentSandyItemRender = null;
    protected SandyScrollRect _parentSandyScrollRect = null;
	protected ScrollRect _parentScrollRect = null;
    protected SandyChatTextAreaScroll _parentSandyChatTextAreaScroll = null;
    private bool find_parentSandyItemRender_ed = false;
    private bool find_parentSandyScrollRect_ed = false;
    private bool find_parentScrollRect_ed = false;
    private bool find_parentSandyChatTextAreaScroll_ed = false;
    /// <summary>
    /// Despite the name, clearSensitivity sets it at drag begin and drag end, not on pointer down.
    /// </summary>
    protected Vector3 saveMouseDownPos = new Vector3(); //记录原始mousedown时候的位置
    /// <summary>
    /// Entries this component added itself. They let it find or remove its own Drag entry when two
    /// Drag entries sit in the same trigger, one for drag and one for move.
    /// </summary>
    private EventTrigger.Entry entryBeginDrag = null;
    private EventTrigger.Entry entryEndDrag = null;
    private EventTrigger.Entry entryDrag = null;
    private EventTrigger.Entry entryMove = null;
    /// <summary>
    /// Example: saved at (100,100), pointer now at (111,100); the x offset of 11 is over 10, so the
    /// drag counts.
    /// </summary>
    protected float c_sensitivity = 10f; //敏感度，此范围内拖拽不会出发拖拽
    /// <summary>
    /// Timer handle from setTimeout; -1 means no timer has been started yet.
    /// </summary>
    private int keepMouseDownStartTime_n = -1; //定时器ID

    private SandyTweenShake shake = null;

    [SerializeField]
    private string _bindSoundId = string.Empty; //绑定音效
    //每帧执行一次回调
    private List<string> evt_caches = new List<string>();

    [HideInInspector]
    public bool disSelectEnabled = true;

    public bool EnableCheckDensitivity {
        get {
            return this._EnableCheckDensitivity;
        }
        set {
            this._EnableCheckDensitivity = value;
        }
    }

    public bool IsMouseEventWithoutDelay {
        get {
            return this._IsMouseEventWithoutDelay;
        }
        set {
            this._IsMouseEventWithoutDelay = value;
        }
    }

    /// <summary>
    /// Ignores the screen point and camera; only IsFocus matters. A warning is traced each time
    /// focus is false.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) {
        if (!this.IsFocus) {
            trace("IsRaycastLocationValid warn");
        }
        return this.IsFocus;
    }

    //===BaseLoadRenderQueue==================
    //批量排队渲染图片依赖 需要实现以下
    public virtual bool needCheckLoad() {
        return false;
    }
    //===BaseLoadRenderQueue==================

    public bool raycastTarget {
        get { 
            return this._raycastTarget;
        }
        set {
            if (this._raycastTarget != value) {
                this._raycastTarget = value;
                Graphic g = this.gameObject.GetComponent<Graphic>();
                if (g != null) {
                    g.raycastTarget = value;
                }
            }
        }
    }

    /// <summary>
    /// Content transform of the first scroll component found on this object, tried in order:
    /// ScrollRect, SandyScrollRect, SandyScrollRectSimple. A null result is not cached, so the
    /// lookup runs again next call.
    /// </summary>
    protected Transform getGridContent() {
        if (this._gridCont == null) {
            ScrollRect sr = this.GetComponent<ScrollRect>();
            if (sr) {
                this._gridCont = sr.content;
            }
            else {
                SandyScrollRect sr1 = this.GetComponent<SandyScrollRect>();
                if (sr1) {
                    this._gridCont = sr1.content;
                }
                else {
                    SandyScrollRectSimple sr2 = this.GetComponent<SandyScrollRectSimple>();
                    if (sr2) {
                        this._gridCont = sr2.content;
                    }
                }
            }
        }
        return this._gridCont;
    }

    public virtual void startLoadInQueue() { }
    public virtual void stopLoadInQueue() {}
    public virtual void removeLoadInQueue() { }

    /// <summary>
    /// Order matters: the re-entry flag is set first, then the base disposal runs, then any running
    /// animation coroutine is stopped and the animation references are dropped.
    /// </summary>
    public override void Dispose() {
        if (this._child_dispose) {
            return;
        }
        this._child_dispose = true;

        if (this.isDispose) {
            return;
        }
        
        base.Dispose();

        if (this.animatCor != null) {
            try {
                StopCoroutine(this.animatCor);
            }
            catch (Exception e) { }
        }
        this.animatCor = null;
        this.animat = null;
    }

	public bool isDragTarget {
		get { 
            return this._isDragTarget;
        }
		set {
            this._isDragTarget = value;
        }
	}

	public virtual void setColor(Color32 c) {
		if (this.panel != null) {
			return;
		}
	}

	/// <summary>
	/// Reads and writes go to panel. The getter returns -1 and the setter does nothing when there
	/// is no panel.
	/// </summary>
	public virtual float fillAmount {
		get { 
            if (this.panel != null) {
                return this.panel.fillAmount;
            }
            return -1;
        }
        set {
            if (this.panel != null) {
                this.panel.fillAmount = value;
            }
		}
	}

	//按住鼠标多少时间
	public float keepMouseDownTime {
		get {
            return this._keepMouseDownTime;
        }
		set {
            this._keepMouseDownTime = value;
            if (value > 1) {
                this.addEventListener(SandyEventEnum.onMouseDownEvent, _onKeepMouseDown);
                this.addEventListener(SandyEventEnum.onMouseUpEvent, _onKeepMouseUp);
            } else {
                this.removeEventListener(SandyEventEnum.onMouseDownEvent, _onKeepMouseDown);
                this.removeEventListener(SandyEventEnum.onMouseUpEvent, _onKeepMouseUp);
            }
        }
    }

    /// <summary>
    /// Each press clears any pending timer before starting a new one, so only the latest press can
    /// raise onKeepMouseDownEvent.
    /// </summary>
    private void _onKeepMouseDown(SandyEvent evt) {
        this.keepMouseDownStartTime = SandyTimeUtils.getRealTime();
        this.clearSetTimeout(this.keepMouseDownStartTime_n);
        this.keepMouseDownStartTime_n = this.setTimeout(this._keepMouseDownStartTimeTimeout, this.keepMouseDownTime, "keepMouseDownTime");
    }

    //鼠标按下时间范围
    private void _keepMouseDownStartTimeTimeout(params object[] args) {
        this.dispatchEvent(SandyEventEnum.onKeepMouseDownEvent);
    }

    /// <summary>
    /// Cancels the pending long-press timer, so a release before the delay means no long-press
    /// event.
    /// </summary>
    private void _onKeepMouseUp(SandyEvent evt) {
        this.clearSetTimeout(this.keepMouseDownStartTime_n);
    }

    //继承实现调用
    protected virtual void myAwake() {
        if (this._myAwake) {
            return;
        }

        this._myAwake = true;
    }

    public void forceInit() {
        this.myAwake();
    }

    /// <summary>
    /// Uses rect.size, the laid-out size, not sizeDelta. Returns (0,0) when there is no
    /// RectTransform.
    /// </summary>
    public Vector2 getSize() {
        Vector2 re = Vector2.zero;
        if (this.rectTransform != null) {
            re.x = this.rectTransform.rect.size.x;
            re.y = this.rectTransform.rect.size.y;
            return re;
        }
        return re;
    }

    /// <summary>
    /// This sets sizeDelta, so the result equals the rect size only when the anchors do not
    /// stretch. With stretched anchors, height and width read the rect size but write a delta.
    /// Each of them keeps the other axis's delta.
    /// </summary>
    public void setSize(Vector2 v) {
        // Asserts before the null check, so a missing RectTransform is reported but the write is
        // then skipped.
        SandyDebug.Assert(this.rectTransform != null, "RectTransform is null !!!");
        if (this.rectTransform != null) {
            this.rectTransform.sizeDelta = new Vector2(v.x, v.y);
        }
    }

    /// <summary>
    /// Example with fixed anchors: sizeDelta (100,50), height = 80 gives ns (100,80), written back
    /// as sizeDelta (100,80), so width is left alone.
    /// </summary>
    public float height {
        get { 
            return this.getSize().y;
        }
        set {
            Vector2 ns = this.getSize();
            ns.y = value;
            if (this.rectTransform != null) ns.x = this.rectTransform.sizeDelta.x;
            this.setSize(ns);
        }
    }

    public float width {
        get { 
            return this.getSize().x;
        }
        set {
            Vector2 ns = this.getSize();
            ns.x = value;
            if (this.rectTransform != null) ns.y = this.rectTransform.sizeDelta.y;
            this.setSize(ns);
        }
    }

    /// <summary>
    /// World-space position of the rect's center, which is not always the pivot.
    /// </summary>
    public Vector3 localToGlobalPoint() {
        Vector3 wordPos1 = this.rectTransform.TransformPoint(rectTransform.rect.center);
        return wordPos1;
    }

    /// <summary>
    /// Divides the rect-local center by the screen size and treats the result as viewport
    /// coordinates on SandyCore.battleMiddleCam, with viewport depth 0.
    /// </summary>
    public Vector3 PointVec2ToVec3() {
        Vector2 wordPos1 = this.rectTransform.rect.center;
        Vector3 nx = new Vector3(wordPos1.x / Screen.width, wordPos1.y / Screen.height, 0);
        Vector3 modelPos1 = SandyCore.battleMiddleCam.ViewportToWorldPoint(new Vector3(nx.x, nx.y, nx.z));
        return modelPos1;
    }

    /// <summary>
    /// Stores the new RectTransform in the base class's _rectTransform field so the rectTransform
    /// property returns it.
    /// </summary>
    public void addRectTransform() {
        if (this.rectTransform == null) {
            this._rectTransform = this.gameObject.AddComponent<RectTransform>();
        }
    }

    /// <summary>
    /// Returns sizeDelta, which is the actual size only when anchors do not stretch;
    /// getOriginalSize returns the rect size instead.
    /// </summary>
    public Vector2 getSpriteSize() {
        return this.rectTransform.sizeDelta;
    }

	public Vector2 getOriginalSize() {
		return this.getSize();
	}

    /// <summary>
    /// A non-empty id attaches onCompDownHandle to mouse down, which also queues a PointerDown
    /// trigger entry. Null or empty detaches it.
    /// </summary>
    public string bindSoundId {
        get {
            return this._bindSoundId;
        }
        set {
            this._bindSoundId = value;
            if (!string.IsNullOrEmpty(value)) {
                this.addEventListener(SandyEventEnum.onMouseDownEvent, onCompDownHandle);
            }
            else {
                this.removeEventListener(SandyEventEnum.onMouseDownEvent, onCompDownHandle);
            }
        }
    }

    /// <summary>
    /// Passes the bound sound id to the Lua function SandyCStoLua.buttonClick on every mouse down.
    /// </summary>
    private void onCompDownHandle(SandyEvent e) {
        SandyCallLuaTool.callLua("SandyCStoLua.buttonClick", this._bindSoundId, SceneEnum.scene0);
    }

	/**
    * 删除侦听
    */
	public void removeEventTrigger() {
		// After this, the cached entryMove and entryDrag are no longer in any trigger, so
		// findOwnEntry treats them as gone and they are created again when next needed.
		if (this._eventTrigger != null) {
			this._eventTrigger.triggers.RemoveRange(0, this._eventTrigger.triggers.Count);
			GameObject.Destroy(this._eventTrigger);
			this._eventTrigger = null;
		}
	}

    //有鼠标事件时使用
    protected void addEventTrigger() {
        try {
            GameObject go = this.gameObject;
        }
        catch (Exception e) {
            return;
        }
        if (this._eventTrigger == null) {
            this._eventTrigger = this.gameObject.GetComponent<EventTrigger>();
            if (this._eventTrigger == null) {
                this._eventTrigger = this.gameObject.AddComponent<EventTrigger>();
            }
			if (this._eventTrigger.triggers != null) {
				this._eventTrigger.triggers.RemoveRange(0, this._eventTrigger.triggers.Count);
			}
            this._eventTrigger.triggers = new List<EventTrigger.Entry>();
        }
    }

    //之前添加的事件，统一到此刷新
    public void callMouseEvent() {
        // Skipped after disposal or destruction; the queued names then stay in evt_caches.
        if (this.isDispose || this.destroyFromSys) {
            return;
        }

        // Creates the trigger entry for each queued name, then empties the queue so later calls do
        // nothing until new listeners are added.
        for (int i = 0; i < this.evt_caches.Count; i++) {
            this._callMouseEvt(this.evt_caches[i]);
        }
        this.evt_caches.Clear();
    }

    //子类实现调用
    protected virtual void _callMouseEvt(string evtName) {
        if (evtName == SandyEventEnum.onClickEvent) {
            this.createClickEvent();
        }
        if (evtName == SandyEventEnum.onMouseUpEvent) {
            this.createMouseUpHandle();
        }
        if (evtName == SandyEventEnum.onMouseDownEvent) {
            this.createMouseDownHandle();
        }
        if (evtName == SandyEventEnum.touchMoveEvent) {
            this.createMouseMoveHandle();
        }
        if (evtName == SandyEventEnum.onDragStart) {
            this.addDragEvent();
        }
        if (evtName == SandyEventEnum.onDragDropMove) {
            this.addDragEvent();
        }
        if (evtName == SandyEventEnum.onDragDropRelease) {
            this.addDragEvent();
        }
        if (evtName == SandyEventEnum.OnMouseInEvent) {
            this.createMouseInHandle();
        }
        if (evtName == SandyEventEnum.OnMouseOutEvent) {
            this.createMouseOutHandle();
        }
    }

    /// <summary>
    /// Only a name not already queued is added and registered with SandyCompRenderQueue, so
    /// repeated listeners for one event queue it once.
    /// </summary>
    private void addMouseEvtCache(string s) {
        if (this.evt_caches.IndexOf(s) == -1) {
            this.evt_caches.Add(s);
            SandyCompRenderQueue.c_add(this);
        }
    }

    /// <summary>
    /// Queues the trigger entry for pointer event names before the listener is stored by the base
    /// class; other event names pass straight through.
    /// </summary>
    public override void addEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "") {
        this._addMouseEvt(evtName);
        base.addEventListener(evtName, callback, sign);
    }

    private void _addMouseEvt(string evtName) {
        if (evtName == SandyEventEnum.onClickEvent) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.onMouseUpEvent) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.onMouseDownEvent) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.touchMoveEvent) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.onDragStart) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.onDragDropMove) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.onDragDropRelease) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.OnMouseInEvent) {
            this.addMouseEvtCache(evtName);
        }
        if (evtName == SandyEventEnum.OnMouseOutEvent) {
			this.addMouseEvtCache(evtName);
        }
    }

    /// <summary>
    /// Same queuing as the delegate overload, for callbacks given by integer id.
    /// </summary>
    public override void addEventListener(string evtName, int callback, string sign = "") {
        this._addMouseEvt(evtName);
        base.addEventListener(evtName, callback, sign);
    }

    /// <summary>
    /// Returns the first entry of the given type, or null when there is no trigger or no such
    /// entry.
    /// </summary>
    protected EventTrigger.Entry findEventEntry(EventTriggerType type) {
        if (this._eventTrigger == null) {
            return null;
        }
        for (int i = 0; i < this._eventTrigger.triggers.Count; i++) {
            EventTrigger.Entry entry = this._eventTrigger.triggers[i];
            if (entry.eventID == type) {
                return entry;
            }
        }
        return null;
    }

    // The entry itself while the trigger still holds it, else null.
    private EventTrigger.Entry findOwnEntry(EventTrigger.Entry own) {
        if (this._eventTrigger == null || !this._eventTrigger.triggers.Contains(own)) {
            return null;
        }
        return own;
    }

    /// <summary>
    /// Does nothing without a trigger or an entry. Any callback the entry had is replaced by a new
    /// TriggerEvent holding only the given one.
    /// </summary>
    protected void _addCallback(EventTrigger.Entry entry, EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> callback) {
        if (this._eventTrigger == null) {
            return;
        }
        if (entry == null) {
            return;
        }
        entry.eventID = type; 
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(callback);
        this._eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// Removes the first entry matching by reference and reports whether one was found.
    /// </summary>
    protected bool _removeCallback(EventTrigger.Entry removeEntry) {
        if (this._eventTrigger == null) {
            return false;
        }
        for (int i = 0; i < this._eventTrigger.triggers.Count; i++) {
            EventTrigger.Entry entry = this._eventTrigger.triggers[i];
            if (entry == removeEntry) {
                this._eventTrigger.triggers.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Creates one PointerClick entry; a PointerClick entry already in the trigger, from any
    /// source, is left as is.
    /// </summary>
    protected virtual void createClickEvent() {
        this.addEventTrigger();
        EventTrigger.Entry entry = this.findEventEntry(EventTriggerType.PointerClick);
		if (entry == null) {
			entry = new EventTrigger.Entry();
			UnityEngine.Events.UnityAction<BaseEventData> func = this.onClickHandle;
			this._addCallback(entry, EventTriggerType.PointerClick, func);
		}
	}

    /// <summary>
    /// Same one-per-type rule as the click entry, for PointerDown.
    /// </summary>
    protected virtual void createMouseDownHandle() {
        this.addEventTrigger();
        EventTrigger.Entry entry = this.findEventEntry(EventTriggerType.PointerDown);
        if (entry != null) return;
        entry = new EventTrigger.Entry();
        UnityEngine.Events.UnityAction<BaseEventData> func = this.onMouseDownHandle;
        this._addCallback(entry, EventTriggerType.PointerDown, func);
    }

    /// <summary>
    /// Same one-per-type rule, for PointerUp.
    /// </summary>
    protected virtual void createMouseUpHandle() {
        this.addEventTrigger();
        EventTrigger.Entry entry = this.findEventEntry(EventTriggerType.PointerUp);
        if (entry != null) return;
        entry = new EventTrigger.Entry();
        UnityEngine.Events.UnityAction<BaseEventData> func = this.onMouseUpHandle;
        this._addCallback(entry, EventTriggerType.PointerUp, func);
    }

    protected virtual void createMouseMoveHandle() {
        this.addEventTrigger();
        // Has its own Drag entry beside addDragEvent's, since the trigger calls every entry of a type.
        EventTrigger.Entry entry = this.findOwnEntry(this.entryMove);
        if (entry == null) {
            entry = new EventTrigger.Entry();
            UnityEngine.Events.UnityAction<BaseEventData> func = this.onMouseMoveHandle;
            this._addCallback(entry, EventTriggerType.Drag, func);
            this.entryMove = entry;
        }
    }

    /// <summary>
    /// Same one-per-type rule, for PointerEnter.
    /// </summary>
    protected virtual void createMouseInHandle() {
        this.addEventTrigger();
        EventTrigger.Entry entry = this.findEventEntry(EventTriggerType.PointerEnter);
        if (entry != null) return;
        entry = new EventTrigger.Entry();
        UnityEngine.Events.UnityAction<BaseEventData> func = this.onMouseInHandle;
        this._addCallback(entry, EventTriggerType.PointerEnter, func);
    }

    /// <summary>
    /// Same one-per-type rule, for PointerExit.
    /// </summary>
    protected virtual void createMouseOutHandle() {
        this.addEventTrigger();
        EventTrigger.Entry entry = this.findEventEntry(EventTriggerType.PointerExit);
        if (entry != null) return;
        entry = new EventTrigger.Entry();
        UnityEngine.Events.UnityAction<BaseEventData> func = this.onMouseOutHandle;
        this._addCallback(entry, EventTriggerType.PointerExit, func);
    }

    protected virtual void onClickHandle(BaseEventData arg0) {
        // Checks run in this order: global input switch, component enabled, drag just ended,
        // listener present, subclass veto. SandyInputManager.buttonClick runs only after a click
        // was actually dispatched.
        if (!SandyInputManager.Instance().enabled) {
            trace("click enabled false");
            return;
        }
        if (!this.isEnable()) {
            return;
        }
		// A click right after a counted drag only clears the flag and is dropped; the next click
		// goes through.
		if (this.mouseDraged) {
            this.mouseDraged = false;
			return;
		}

        if (this.haveEventListener(SandyEventEnum.onClickEvent)) {
            // Subclasses return false here to block the click event.
            if (!this.onClickHandleImpl()) {
                return;
            }
            SandyEvent evt = new SandyEvent(SandyEventEnum.onClickEvent);
            evt.target = this;
            this.dispatchEvent(evt);
            SandyInputManager.buttonClick();
        }
    }

	/**
    * 主动点击事件，不做任何检查
    */
    public void disposeClickEvt() {
        SandyEvent evt = new SandyEvent(SandyEventEnum.onClickEvent);
        evt.target = this;
        this.dispatchEvent(evt);		
	}

    protected virtual bool onClickHandleImpl() {
        return true;
    }

    protected virtual void onMouseDownHandle(BaseEventData arg0) {
        if (!SandyInputManager.Instance().enabled) {
            return;
        }
        // Without the override flag, nothing is dispatched while SandyInputManager._buttonClick is
        // false.
        if (!this.IsMouseEventWithoutDelay && !SandyInputManager._buttonClick) {
            return;
        }
        if (!this.isEnable()) {
            return;
        }

        // onMouseDownImpl runs even when there is no mouse-down listener. The event data carries
        // the pointer's screen position.
        this.onMouseDownImpl();
        if (this.haveEventListener(SandyEventEnum.onMouseDownEvent)) {
            SandyEvent evt = new SandyEvent(SandyEventEnum.onMouseDownEvent);
            evt.target = this;
            PointerEventData t = arg0 as PointerEventData;
            evt.data = t.position;
            this.dispatchEvent(evt);
        }
    }
    
    protected virtual void onMouseDownImpl() {
        SandyDebug.Log("<---- onMouseDownImpl ---->");
    }

    protected virtual void onMouseUpHandle(BaseEventData arg0) {
        if (!SandyInputManager.Instance().enabled) {
            return;
        }
        if (!this.IsMouseEventWithoutDelay && !SandyInputManager._buttonClick) {
            return;
        }
        if (!this.isEnable()) {
            return;
        }

        // Sends the event to the topmost hovered object instead of this one. Example: pressed on A
        // and released over B, where B has a SandyComponent listening for mouse up; B gets the
        // event, not A.
        this.onMouseUpImpl();
        PointerEventData t = arg0 as PointerEventData;
        SandyEvent evt = new SandyEvent(SandyEventEnum.onMouseUpEvent);
        GameObject go = this.gameObject;
        if (t.hovered.Count > 0) {
            go = t.hovered[t.hovered.Count - 1];
        }
        // If the hovered object has no SandyComponent, or nothing is hovered, this component is
        // the target. The event is dispatched only if that target listens.
        SandyComponent com = go.transform.GetComponent<SandyComponent>();
        if (com == null) {
            com = this;
        }
        evt.target = com;
        evt.data = t.position;
        if (com.haveEventListener(SandyEventEnum.onMouseUpEvent)) {
            com.dispatchEvent(evt);
        }
    }

    protected virtual void onMouseUpImpl() {
        Debug.Log("<---- onMouseUpImpl ---->");
    }

    /// <summary>
    /// Called from the Drag entry made by createMouseMoveHandle, so it fires only while the pointer
    /// is dragged, not on plain hover.
    /// </summary>
    protected virtual void onMouseMoveHandle(BaseEventData arg0) {
        if (!SandyInputManager.Instance().enabled) {
            return;
        }
        if (!this.IsMouseEventWithoutDelay && !SandyInputManager._buttonClick) {
            return;
        }
        if (!this.isEnable()) {
            return;
        }

        if (this.haveEventListener(SandyEventEnum.touchMoveEvent)) {
            SandyEvent evt = new SandyEvent(SandyEventEnum.touchMoveEvent);
            evt.target = this;
            PointerEventData t = arg0 as PointerEventData;
            evt.data = t.position;
            this.dispatchEvent(evt);
        }
    }

    protected virtual void onMouseInHandle(BaseEventData arg0) {
        if (!SandyInputManager.Instance().enabled) {
            return;
        }
        if (!this.IsMouseEventWithoutDelay && !SandyInputManager._buttonClick) {
            return;
        }
        if (!this.isEnable()) {
            return;
        }

        if (this.haveEventListener(SandyEventEnum.OnMouseInEvent)) {
            SandyEvent evt = new SandyEvent(SandyEventEnum.OnMouseInEvent);
            evt.target = this;
            PointerEventData t = arg0 as PointerEventData;
            evt.data = t.position;
            this.dispatchEvent(evt);
        }
    }

    protected virtual void onMouseOutHandle(BaseEventData arg0) {
        if (!SandyInputManager.Instance().enabled) {
            return;
        }
        if (!this.IsMouseEventWithoutDelay && !SandyInputManager._buttonClick) {
            return;
        }
        if (!this.isEnable()) {		
            return;
        }

        if (this.haveEventListener(SandyEventEnum.OnMouseOutEvent)) {
            SandyEvent evt = new SandyEvent(SandyEventEnum.OnMouseOutEvent);
            evt.target = this;
            PointerEventData t = arg0 as PointerEventData;
            evt.data = t.position;
            this.dispatchEvent(evt);
        }
    }

    /// <summary>
    /// Returns whatever the out value holds, whether or not the call reports that the ray hit the
    /// rect's plane.
    /// </summary>
    public Vector3 getScreenPointToWorldPointInRectangle(Vector2 pos, Camera cam) {
        Vector3 re = Vector3.zero;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(this.rectTransform, pos, cam, out re)) {
        }
        return re;
    }

    /// <summary>
    /// Local point in this rect's space, with the same handling of the success flag as the world
    /// version.
    /// </summary>
    public Vector2 getScreenPointToLocalPointInRectangle(Vector2 pos, Camera cam) {
        Vector2 re = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(this.rectTransform, pos, cam, out re)) {
        }
        return re;
    }

    public virtual void setSelected(bool b) {
        if (!this.disSelectEnabled) {
            return;
        }
        SandyEvent evt = new SandyEvent(SandyEventEnum.selectedEvent);
        evt.target = this;
        evt.data = b;
        this.dispatchEvent(evt);
    }

    public virtual void MakePixelPerfect() { }

    /// <summary>
    /// Turning the behaviour off makes isEnable false, which blocks every pointer handler's
    /// dispatch.
    /// </summary>
    public virtual void setEnabled(bool b) {
        this.enabled = b;
    }

    public virtual bool isEnable() {
        return this.enabled;
    }

    [HideInInspector]
    public string currAnimPlay = string.Empty;
    /**
    * 播放一个动画
    * 给对象添加Animation动画
    * 但是对象动画不用播放,只给Component们播放，对象自己不播放
    */
    public void playAnim(string animName, bool loop = false) {
        // Does nothing if the object has no Animation component.
        if (this.animat == null) {
            this.animat = this.GetComponent<Animation>();
        }
        if (this.animat == null) {
            return;
        }
        // Activates the parent and shows this object first, since an inactive object cannot play
        // or run the wait coroutine.
        if(this.transform.parent != null)
            this.transform.parent.gameObject.SetActive(true);
        this.forceShow();
        this.animat.enabled = true;
        // Stopping first ends any earlier wait coroutine, so only one runs and completion is sent
        // once per play.
        this.stopAnim(animName);
        this.animLoop = loop;
        this.currAnimPlay = animName;
        this.animat.Play(animName);
        this.animatCor = StartCoroutine(this.waitAnimEnd());
    }

    /// <summary>
    /// Dispatches onCompleteEvent at once, without waiting for any animation.
    /// </summary>
    public void waitAnimtorEnd() {
        SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent);
        evt.target = this;
        this.dispatchEvent(evt);
    }

    /// <summary>
    /// Checks isPlaying once per frame. When the clip stops, it sends onCompleteEvent, and if
    /// looping it calls playAnim again, which starts a new coroutine. A looping clip therefore
    /// sends completion every cycle.
    /// </summary>
    IEnumerator waitAnimEnd() {
        while (this.animat.isPlaying) {
            yield return null;
        }
        SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent);
        evt.target = this;
        this.dispatchEvent(evt);

        if (this.animLoop) {
            this.playAnim(this.currAnimPlay, this.animLoop);
        }
    }

    /// <summary>
    /// Also stops the wait coroutine, so a stopped clip sends no completion event.
    /// </summary>
    public void stopAnim(string s) {
        if (this.animat == null) {
            return;
        }
        this.animat.Stop(s);
        if (this.animatCor != null)
            StopCoroutine(this.animatCor);
        this.animatCor = null;
    }

    /// <summary>
    /// 0 Left, 1 Right, 2 Top, 3 Bottom; any other value changes nothing.
    /// </summary>
    public void SetInsetAndSizeFromParentEdge(int edge, float inset, float size) {
        if (edge == 0) {
            this.rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, inset, size);
        }
        else if (edge == 1) {
            this.rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Right, inset, size);
        }
        else if (edge == 2) {
            this.rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, inset, size);
        }
        else if (edge == 3) {
            this.rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, inset, size);
        }
    }

    //---------------------Find Parents---------------------
    //查找父容器，slider和scroll共享
    protected SandyItemRender getParentItemRender(Transform t) {
        if (t == null) {
            return null;
        }
        SandyItemRender sir = t.GetComponent<SandyItemRender>();
        if (sir != null) {
            return sir;
        }
        return this.getParentItemRender(t.parent);
    }

    protected SandyScrollRect getParentSandyScrollRect(Transform t) {
        if (t == null) {
            return null;
        }
        SandyScrollRect sr = t.GetComponent<SandyScrollRect>();
        if (sr != null) {
            return sr;
        }
        return this.getParentSandyScrollRect(t.parent);
    }

	protected ScrollRect getParentScrollRect(Transform t) {
		if (t == null) {
			return null;
		}
		ScrollRect sr = t.GetComponent<ScrollRect>();
		if (sr != null) {
			return sr;
		}
		return this.getParentScrollRect(t.parent);
	}

    protected SandyChatTextAreaScroll getParentSandyChatTextAreaScroll(Transform t) {
        if (t == null) {
            return null;
        }
        SandyChatTextAreaScroll sr = t.GetComponent<SandyChatTextAreaScroll>();
        if (sr != null) {
            return sr;
        }
        return this.getParentSandyChatTextAreaScroll(t.parent);
    }

    /// <summary>
    /// Public entry point for addDragEvent, for callers outside the class.
    /// </summary>
    public void addDragView() {
        this.addDragEvent();
    }

    /// <summary>
    /// Searches once per component lifetime. A null result is kept as well, so reparenting later is
    /// not noticed.
    /// </summary>
    private void find_parentSandyItemRender() {
        if (this.find_parentSandyItemRender_ed) {
            return;
        }
        this.find_parentSandyItemRender_ed = true;
        this._parentSandyItemRender = this.getParentItemRender(this.transform);
    }

    private void find_parentSandyScrollRect() {
        if (this.find_parentSandyScrollRect_ed) {
            return;
        }
        this.find_parentSandyScrollRect_ed = true;

        this._parentSandyScrollRect = this.getParentSandyScrollRect(this.transform);
    }

	private void find_parentScrollRect() {
		if (this.find_parentScrollRect_ed) {
			return;
		}
		this.find_parentScrollRect_ed = true;
		this._parentScrollRect = this.getParentScrollRect(this.transform);
	}

    private void find_parentSandyChatTextAreaScroll() {
        if (this.find_parentSandyChatTextAreaScroll_ed) {
            return;
        }
        this.find_parentSandyChatTextAreaScroll_ed = true;
        this._parentSandyChatTextAreaScroll = this.getParentSandyChatTextAreaScroll(this.transform);
    }

    /**
    * 拖拽事件侦听，不开启时，执行的相关逻辑，不会影响对点击效果的触发
    */
    protected void addDragEvent() {
        this.addEventTrigger();

        EventTrigger.Entry entry = this.findEventEntry(EventTriggerType.BeginDrag);
        if (entry == null) {
            entry = new EventTrigger.Entry();

            UnityEngine.Events.UnityAction<BaseEventData> func = this.onBeginDrag;
            this._addCallback(entry, EventTriggerType.BeginDrag, func);
            this.entryBeginDrag = entry;
        }
        EventTrigger.Entry entry2 = this.findEventEntry(EventTriggerType.EndDrag);
        if (entry2 == null) {
            entry2 = new EventTrigger.Entry();

            UnityEngine.Events.UnityAction<BaseEventData> func = this.onEndDrag;
            this._addCallback(entry2, EventTriggerType.EndDrag, func);
            this.entryEndDrag = entry2;
        }
        EventTrigger.Entry entry3 = this.findOwnEntry(this.entryDrag);
        if (entry3 == null) {
            entry3 = new EventTrigger.Entry();

            UnityEngine.Events.UnityAction<BaseEventData> func = this.onMoveDrag;
            this._addCallback(entry3, EventTriggerType.Drag, func);
            this.entryDrag = entry3;
        }
    }

    /// <summary>
    /// Removes only the entries this component created and remembered. The move entry from
    /// createMouseMoveHandle stays.
    /// </summary>
    protected void removeDragEvent() {
        if (this.entryBeginDrag != null) {
            this._removeCallback(this.entryBeginDrag);
        }
        this.entryBeginDrag = null;
        if (this.entryEndDrag != null) {
            this._removeCallback(this.entryEndDrag);
        }
        this.entryEndDrag = null;
        if (this.entryDrag != null) {
            this._removeCallback(this.entryDrag);
        }
        this.entryDrag = null;
    }

    protected virtual void onBeginDrag(BaseEventData arg0) {
        // Saves the pointer position and clears the drag flag before anything is forwarded. A
        // component inside nested containers calls every one found: item render, SandyScrollRect,
        // then ScrollRect.
        this.clearSensitivity();

        this.find_parentSandyItemRender();
        if (this._parentSandyItemRender != null) {
            this._parentSandyItemRender.onBeginDrag(arg0);
        }

        this.find_parentSandyScrollRect();
        if (this._parentSandyScrollRect != null) {
            this._parentSandyScrollRect.OnBeginDrag(arg0 as PointerEventData);
        }

		this.find_parentScrollRect();
		if (this._parentScrollRect != null) {
            this._parentScrollRect.OnBeginDrag(arg0 as PointerEventData);
		}

        this.checkSendDragStartEvt();
    }

    protected void checkSendDragStartEvt() {
        if (this.haveEventListener(SandyEventEnum.onDragStart)) {
            SandyEvent evt = new SandyEvent(SandyEventEnum.onDragStart);
            evt.target = this;
            this.dispatchEvent(evt);
        }
    }

    /// <summary>
    /// Uses only the parents cached by earlier begin or move calls and does no lookup itself.
    /// </summary>
    protected virtual void onEndDrag(BaseEventData arg0) {
        this.clearSensitivity();

        if (this._parentSandyItemRender != null) {
            this._parentSandyItemRender.onEndDrag(arg0);
        }

        if (this._parentSandyScrollRect != null) {
            this._parentSandyScrollRect.OnEndDrag(arg0 as PointerEventData);
        }

		if (this._parentScrollRect != null) {
            this._parentScrollRect.OnEndDrag(arg0 as PointerEventData);
		}

        this.checkSendDragEndEvt();
    }

    protected void checkSendDragEndEvt() {
        if (this.haveEventListener(SandyEventEnum.onDragDropRelease)) {
            SandyEvent evt = new SandyEvent(SandyEventEnum.onDragDropRelease);
            evt.target = this;
            this.dispatchEvent(evt);
        }
    }

    protected virtual void onMoveDrag(BaseEventData arg0) {
        this.checkSensitivity();

        this.find_parentSandyItemRender();
        if (this._parentSandyItemRender != null) {
            this._parentSandyItemRender.onMoveDrag(arg0);
        }

        this.find_parentSandyScrollRect();
        if (this._parentSandyScrollRect != null) {
            this._parentSandyScrollRect.OnDrag(arg0 as PointerEventData);
        }

		this.find_parentScrollRect();
		if (this._parentScrollRect != null) {
            // When the chat scroll asks for it, the ScrollRect's drag is ended and begun again at
            // the current pointer and the request flag is cleared. Otherwise the move is passed on
            // as a normal drag.
            this.find_parentSandyChatTextAreaScroll();
            if (this._parentSandyChatTextAreaScroll != null) {
                if (this._parentSandyChatTextAreaScroll.bNeedEndDrag) {
                    this._parentScrollRect.OnEndDrag(arg0 as PointerEventData);
                    this._parentScrollRect.OnBeginDrag(arg0 as PointerEventData);
                    this._parentSandyChatTextAreaScroll.bNeedEndDrag = false;
                }
                else {
                    this._parentScrollRect.OnDrag(arg0 as PointerEventData);
                }
            }
            else {
                this._parentScrollRect.OnDrag(arg0 as PointerEventData);
            }
		}

        this.checkSendDragMoveEvt();
	}

    protected void checkSendDragMoveEvt() {
        if (this.haveEventListener(SandyEventEnum.onDragDropMove)) {
            SandyEvent evt = new SandyEvent(SandyEventEnum.onDragDropMove);
            evt.target = this;
            this.dispatchEvent(evt);
        }
    }

    protected void clearSensitivity() {
        this.mouseDraged = false;
        // Reads Input.mousePosition, not the event's pointer position.
        this.saveMouseDownPos = Input.mousePosition;
    }

    protected void checkSensitivity() {
        if (this.EnableCheckDensitivity) {
            Vector3 v3 = Input.mousePosition;
            float xx = v3.x - this.saveMouseDownPos.x;
            float yy = v3.y - this.saveMouseDownPos.y;
            // Example: saved (100,100), c_sensitivity 10; at (105,112) yy is 12, so the drag
            // counts; at (108,95) neither offset exceeds 10, so it does not yet. Once set, the
            // flag stays true until the next clear.
            if (xx > this.c_sensitivity || xx < -this.c_sensitivity || yy > this.c_sensitivity || yy < -this.c_sensitivity) {
                this.mouseDraged = true;
            }
        }
        else {
            this.mouseDraged = true;
        }
    }
    
    /// <summary>
    /// Reuses a SandyTweenShake already on the object or adds one, then plays it with the given two
    /// values.
    /// </summary>
    public void addShakeUI(float f = 0.5f, float tim = 1f) {
        if (this.shake == null) {
            this.shake = this.gameObject.GetComponent<SandyTweenShake>();
            if (this.shake == null) {
                this.shake = this.gameObject.AddComponent<SandyTweenShake>();
            }
        }
        this.shake.play(f, tim);
    }
    
    //---------------------rect---------------------
    public Rect getRectInParent() {
        // Unity fills the corners in the order bottom-left, top-left, top-right, bottom-right. The
        // origin here is corner index 1, width runs along the top edge and height along the right
        // edge.
        Vector3[] v3s = new Vector3[4];
        this.rectTransform.GetLocalCorners(v3s);
        Vector3 leftBottom = v3s[1];
        Vector3 rightTop = v3s[2];
        Vector3 rightBottom = v3s[3];
        Rect newRect = new Rect(leftBottom.x, leftBottom.y, rightTop.x - leftBottom.x, rightTop.y - rightBottom.y);
        return newRect;
    }

    /// <summary>
    /// Corners are moved from world space into the local space of SandyCore.uiRoot, so the result
    /// is in UI-root units. The origin is the top-left corner.
    /// </summary>
    public Rect getRectInWorld() {
        Vector3[] v3s = new Vector3[4];
        this.rectTransform.GetWorldCorners(v3s);
        Vector3 leftBottom = v3s[0];
        Vector3 leftTop = v3s[1];
        Vector3 rightTop = v3s[2];
        Vector3 rightBottom = v3s[3];

        //位置校正
        GameObject g = SandyCore.uiRoot.gameObject;
        RectTransform rt = g.GetComponent<RectTransform>();
        leftBottom = rt.InverseTransformPoint(leftBottom);
        leftTop = rt.InverseTransformPoint(leftTop);
        rightBottom = rt.InverseTransformPoint(rightBottom);
        rightTop = rt.InverseTransformPoint(rightTop);

        Rect newRect = new Rect(leftTop.x, leftTop.y, rightTop.x - leftTop.x, rightTop.y - rightBottom.y);
        return newRect;
    }

    // ----------------- 隐藏和显示 -------------
    protected void saveMyAwakAlpha() {
        // Does nothing unless the static flag1 is set. Takes one snapshot of every child
        // CanvasRenderer alpha, inactive ones included, and only while no saved map exists yet.
        if (!SandyComponent.flag1) {
            return;
        }
        if (this.hidePopSaveAlpha && this.m_saveAlphas == null) {
            this.m_saveAlphas = new Dictionary<CanvasRenderer, float>();
            CanvasRenderer[] crs = this.transform.GetComponentsInChildren<CanvasRenderer>(true);
            foreach (CanvasRenderer k in crs) {
                this.m_saveAlphas[k] = k.GetAlpha();
            }
        }
    }
    
    protected void showRenderAlpha() {
        if (!SandyComponent.flag1) {
            return;
        }
        // Snapshots first if needed, then restores each renderer's saved alpha. Renderers missing
        // from the map, or all renderers when saving is off, go to alpha 1.
        this.saveMyAwakAlpha();
        CanvasRenderer[] crs = this.transform.GetComponentsInChildren<CanvasRenderer>(true);
        foreach (CanvasRenderer k in crs) {
            if (this.hidePopSaveAlpha) {
                if (this.m_saveAlphas == null) {
                    k.SetAlpha(1f);
                }
                else {
                    if (this.m_saveAlphas.ContainsKey(k)) {
                        float alp = this.m_saveAlphas[k];
                        k.SetAlpha(alp);
                    }
                    else {
                        k.SetAlpha(1f);
                    }
                }
            }
            else {
                k.SetAlpha(1f);
            }
        }
    }
    
    protected void hideRenderAlpha() {
        if (!SandyComponent.flag1) {
            return;
        }
        // With saving on, each current alpha is recorded just before it is set to 0. Hiding twice
        // without a show in between records the zeros.
        CanvasRenderer[] crs = this.transform.GetComponentsInChildren<CanvasRenderer>(true);
        foreach (CanvasRenderer k in crs) {
            if (this.hidePopSaveAlpha) {
                if (this.m_saveAlphas == null) {
                    this.m_saveAlphas = new Dictionary<CanvasRenderer, float>();
                }
                this.m_saveAlphas[k] = k.GetAlpha();
            }
            k.SetAlpha(0f);
        }
    }

    //隐藏窗口时是否保存窗口所有组件的alpha
    [Header("隐藏窗口时是否保存窗口所有组件的alpha")]
    public bool hidePopSaveAlpha = false;
    /// <summary>
    /// Saved alpha per renderer. It is filled once by saveMyAwakAlpha or updated on each hide, and
    /// never cleared here.
    /// </summary>
    private Dictionary<CanvasRenderer, float> m_saveAlphas = null;

    private ContentSizeFitter csf_comp = null;
    /// <summary>
    /// Adds a ContentSizeFitter if none exists. Codes 0, 1 and 2 map to Unconstrained, MinSize and
    /// PreferredSize; any other code leaves that axis unchanged.
    /// </summary>
    public void addContentSizeFitter(int h/*0:none 1:min 2:preaction*/, int v/*0:none 1:min 2:preaction*/) {
        if (this.csf_comp == null) {
            this.csf_comp = this.GetComponent<ContentSizeFitter>();
            if (this.csf_comp == null) {
                this.csf_comp = this.gameObject.AddComponent<ContentSizeFitter>();
            }
        }

        if (this.csf_comp != null) {
            if (h == 0) {
                this.csf_comp.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            }
            else if (h == 1) {
                this.csf_comp.horizontalFit = ContentSizeFitter.FitMode.MinSize;
            }
            else if (h == 2) {
                this.csf_comp.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            }

            if (v == 0) {
                this.csf_comp.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
            }
            else if (v == 1) {
                this.csf_comp.verticalFit = ContentSizeFitter.FitMode.MinSize;
            }
            else if (v == 2) {
                this.csf_comp.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            }
        }
	}

    public void _checkImageSpriteEmptyUseMaterial(Image image) {
        if (!ToolUtils.isPC())
            return;
        if (image != null && image.material != null) {
            if (image.sprite == null || image.sprite.texture == null) {
                if (image.material.name == image.defaultMaterial.name) {
                    //使用默认的不影响
                }
                else if (image.material.name == Image.defaultETC1GraphicMaterial.name) {
                    //正常
                }
                else if (image.material.name == UIMaterialManager.instance.uiGrayMaterialName()) {
                    //正常
                }
                else if (image.material.name == UIMaterialManager.instance.uiGrayETC1MaterialName()) {
                    //正常
                }
            }
        }
    }

    /**
    * sprite发生变化时，更新材质
    */
    public void _checkMaterialKeyword(Image image) {
        // Needs a sprite and a material. The built-in default and default ETC1 materials are
        // swapped for whichever one matches whether the sprite has an alpha-split texture. The two
        // gray materials are handled the same way.
        if (image != null && image.sprite != null && image.material != null) {
            if (image.material.name == image.defaultMaterial.name) {
                //material不变 还是用默认的 这样material instance和keyword才能被unity合批
                if (image.sprite.associatedAlphaSplitTexture != null) {
                    image.material = Image.defaultETC1GraphicMaterial;
                }
                else {
                    image.material = image.defaultMaterial;
                }
            }
            else if (image.material.name == Image.defaultETC1GraphicMaterial.name) {
                if (image.sprite.associatedAlphaSplitTexture != null) {
                    image.material = Image.defaultETC1GraphicMaterial;
                }
                else {
                    image.material = image.defaultMaterial;
                }
            }
            else if (image.material.name == UIMaterialManager.instance.uiGrayMaterialName()) {
                //material不变 还是用UIGray的  材质不是默认的 material instance 和keyword不会合并成material
                if (image.sprite.associatedAlphaSplitTexture != null) {
                    image.material = UIMaterialManager.instance.getMaterialUIGrayETC1();
                }
                else {
                    image.material = UIMaterialManager.instance.getMaterialUIGray();
                }
            }
            else if (image.material.name == UIMaterialManager.instance.uiGrayETC1MaterialName()) {
                //material不变 还是用UIGrayETC1的  材质不是默认的 material instance 和keyword不会合并成material
                if (image.sprite.associatedAlphaSplitTexture != null) {
                    image.material = UIMaterialManager.instance.getMaterialUIGrayETC1();
                }
                else {
                    image.material = UIMaterialManager.instance.getMaterialUIGray();
                }
            }
            else {
                //material不属于预定义 确保keyword正确
                //防止keyword改变之后stencil 失效
                if (image.sprite.associatedAlphaSplitTexture != null) {
                    // For a custom material, the ETC1 keyword is toggled on the material object
                    // itself, so every graphic sharing that material is affected.
                    image.material.EnableKeyword(UIMaterialManager.instance.getETC1KeyWordStr());
                }
                else {
                    image.material.DisableKeyword(UIMaterialManager.instance.getETC1KeyWordStr());
                }
            }
        }
    }

    /**
    * 处理子物体中的RawImage和Image
    */
    public void checkChildrenImageETC() {
        // Includes inactive children. Raw images whose material name is uiNoDepthTest get the
        // raw-image variant from UIMaterialManager; then each child Image gets the keyword check.
        RawImage[] ris = this.GetComponentsInChildren<RawImage>(true);
        foreach (RawImage ri in ris) {
            string nn = ri.material.name;
            if (nn == "uiNoDepthTest") {
                ri.material = UIMaterialManager.instance.getMaterialuiNoDepthTestRawImage();
            }
        }

        Image[] is1 = this.GetComponentsInChildren<Image>(true);
        foreach (Image image in is1) {
           this._checkMaterialKeyword(image);
        }
    }

    /**
    * 处理子物体中的Text中使用的材质球 这个函数针对Render
    */
    public void checkChildrenImageTextETCMat() {
        // Texts with a material named uiNoDepthTest get the text variant, then the image pass runs
        // for raw images and images.
        Text[] ris = this.GetComponentsInChildren<Text>(true);
        foreach (Text ri in ris) {
            string nn = ri.material.name;
            if (nn == "uiNoDepthTest") {
                ri.material = UIMaterialManager.instance.getMaterialuiNoDepthTestText();
            }
        }
        this.checkChildrenImageETC();
    }
    
    //---------------------特殊额外的调用
    public static bool flag1 = false;
}
