/*
 * Base class for script-side game objects. It is a plain class, not a Unity component, and mimics
 * component lifecycle hooks. Each instance owns an event dispatcher that is created only when the
 * first listener is added. App-wide events go through SandyCore.game instead. Timers and frame
 * callbacks are forwarded to the TimeManager singleton, and socket sends go to the SandyCore
 * socket managers. Position, rotation and visibility helpers act on an attached GameObject and do
 * nothing while none is set. Dispose clears the local listeners, marks the object dead and hands
 * it to LuaScriptMgr.collectObject at most once.
 */
using LuaInterface;
using System;
using UnityEngine;

public class RalreLinMonoBehaviour : IRequestMessageQueue, IMouseOrbit, ISandyPool, ISandyMonoBehaviour, ISandyMonoCache
{
    /// <summary>
    /// Shared by every instance and never reset, so ids stay unique for the process. The first id
    /// handed out is 1000.
    /// </summary>
    public static int instanceID_total = 1000;
    private int instanceID = -1;

    private int _monoCacheId;
    public static int monoTotal = 1;

    public bool enabledEvent = true;
    private bool __started;
    public bool isDispose;
    public string name;
    private UnityEngine.GameObject _gameObject;
    private ResTempData _resData;
    protected EventDispatcher eventDis;
    protected bool removeAllEvtEnabled = true;
    private bool _enabled = true;

    /// <summary>
    /// Assigns the id lazily, on the first call, with a post-increment. The first object to ask
    /// gets 1000 and the next gets 1001. Objects that never call this take no number.
    /// </summary>
    public int GetInstanceID()
    {
        if (instanceID < 0)
        {
            instanceID = instanceID_total++;
            return instanceID;
        }
        return instanceID;
    }

    /// <summary>
    /// Zero means "not yet assigned". The pre-increment from monoTotal = 1 makes the first id 2, so
    /// zero is never handed out. The render queues use this id as their dictionary key.
    /// </summary>
    public int monoCacheId
    {
        get
        {
            if (_monoCacheId == 0)
            {
                _monoCacheId = ++RalreLinMonoBehaviour.monoTotal;
            }
            return _monoCacheId;
        }
    }

    protected SandyCore iManager
    {
        get
        {
            return SandyCore.instance;
        }
    }

    /// <summary>
    /// Stays true until Dispose sets isDispose, and there is no path back to true.
    /// </summary>
    public bool isValid
    {
        get
        {
            return !this.isDispose;
        }
    }

    public ISandyUIRoot uiroot
    {
        get
        {
            return SandyCore.uiRoot;
        }
    }

    public UnityEngine.Camera uiCamera
    {
        get
        {
            return SandyCore.uiCamera;
        }
    }

    public UnityEngine.GameObject gameObject
    {
        get
        {
            return this._gameObject;
        }
        set
        {
            this._gameObject = value;
        }
    }

    public ResTempData resData
    {
        get
        {
            return this._resData;
        }
        set
        {
            this._resData = value;
        }
    }

    /// <summary>
    /// Start runs from the base constructor. An override therefore runs before the derived
    /// constructor body, although derived field initializers have already run by then.
    /// </summary>
    public RalreLinMonoBehaviour()
    {
        if (this.__started)
        {
            return;
        }
        this.__started = true;
        this.Start();
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnDestroy()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void OnEnable()
    {
    }

    /// <summary>
    /// Creates the dispatcher on first use, so objects that never listen allocate nothing. The int
    /// overload below follows the same path with an integer callback.
    /// </summary>
    public virtual void addEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (this.eventDis == null)
        {
            this.eventDis = new EventDispatcher();
        }
        this.eventDis.addEventListener(evtName, callback, sign);
    }

    public virtual void addEventListener(string evtName, int callback, string sign = "")
    {
        if (this.eventDis == null)
        {
            this.eventDis = new EventDispatcher();
        }
        this.eventDis.addEventListener(evtName, callback, sign);
    }

    /// <summary>
    /// Without a dispatcher there are no listeners, so there is nothing to remove.
    /// </summary>
    public virtual void removeEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (this.eventDis == null)
        {
            return;
        }
        this.eventDis.removeEventListener(evtName, callback, sign);
    }

    public virtual void removeEventListener(string evtName, int callback, string sign = "")
    {
        if (this.eventDis == null)
        {
            return;
        }
        this.eventDis.removeEventListener(evtName, callback, sign);
    }

    public virtual bool haveEventListener(string evtName)
    {
        return this.eventDis != null && this.eventDis.haveEventListener(evtName);
    }

    /// <summary>
    /// A subclass can set removeAllEvtEnabled to false to keep its listeners through Dispose.
    /// Otherwise every listener is cleared and the dispatcher is dropped, and the next
    /// addEventListener creates a fresh one.
    /// </summary>
    public virtual void removeAllEventListener()
    {
        if (this.eventDis == null || !this.removeAllEvtEnabled)
        {
            return;
        }
        this.eventDis.removeAllEventListener(string.Empty);
        this.eventDis = null;
    }

    /// <summary>
    /// Unlike the string overload below, this one does not check enabledEvent.
    /// </summary>
    public void dispatchEvent(SandyEvent evt)
    {
        if (this.eventDis == null)
        {
            return;
        }
        this.eventDis.dispatchEvent(evt);
    }

    public int getEventListenerTotal(string evt)
    {
        if (this.eventDis == null)
        {
            return 0;
        }
        return this.eventDis.getEventListenerTotal(evt);
    }

    public void dispatchEvent(string evtn)
    {
        if (!this.enabledEvent)
        {
            return;
        }
        if (this.eventDis == null)
        {
            return;
        }
        SandyEvent evt = new SandyEvent(evtn, null, null);
        this.eventDis.dispatchEvent(evt);
    }

    /// <summary>
    /// Goes to the global SandyCore.game dispatcher, not to this object's listeners. Nothing is
    /// sent while enabledEvent is false.
    /// </summary>
    public void sendAppEvent(SandyEvent evt)
    {
        if (!this.enabledEvent)
        {
            return;
        }
        SandyCore.game.dispatchEvent(evt);
    }

    public void sendAppEvent(string evt)
    {
        if (!this.enabledEvent)
        {
            return;
        }
        SandyCore.game.dispatchEvent(evt);
    }

    /// <summary>
    /// Registers on the global dispatcher with an empty sign. removeAllEventListener and Dispose
    /// only clear the local dispatcher, so this registration outlives them.
    /// </summary>
    public void listenerAppEvent(string evtName, SandyEvent.EventCallback callback)
    {
        SandyCore.game.addEventListener(evtName, callback, string.Empty);
    }

    /// <summary>
    /// The returned id is the handle to pass to removeFrameListener. Registrations live in
    /// TimeManager and are not cleared by Dispose.
    /// </summary>
    public virtual int addFrameListener(TimerData.setFunction callback, string sign = "", params object[] args)
    {
        return TimeManager.Instance().addFrameListener(callback, sign, args);
    }

    public virtual int addFrameListener(int callback, string sign = "", params object[] args)
    {
        return TimeManager.Instance().addFrameListener(callback, sign, args);
    }

    public virtual void removeFrameListener(int n)
    {
        TimeManager.Instance().removeFrameListener(n);
    }

    public void addChildInRoot(UnityEngine.GameObject ob)
    {
        SandyUITools.addChild(ob, SandyCore.uiRoot.gameObject, true);
    }

    public void addChild(UnityEngine.GameObject child, UnityEngine.GameObject par, bool inited = true)
    {
        SandyUITools.addChild(child, par, inited);
    }

    /// <summary>
    /// Default for subclasses without a target. Returns the origin.
    /// </summary>
    public virtual UnityEngine.Vector3 getMouseOrbitTargetPos()
    {
        return Vector3.zero;
    }

    public virtual UnityEngine.Transform getTransform()
    {
        return null;
    }

    public virtual void spawn()
    {
    }

    public virtual void despawn()
    {
    }

    /// <summary>
    /// setInterval and setTimeout return ids for clearInterval and clearSetTimeout. Like frame
    /// listeners, Dispose does not cancel them.
    /// </summary>
    public virtual int setInterval(TimerData.setFunction callback, float time, string sign = "", params object[] args)
    {
        return TimeManager.Instance().setInterval(callback, time, sign, args);
    }

    public virtual int setTimeout(TimerData.setFunction callback, float time, string sign = "", params object[] args)
    {
        return TimeManager.Instance().setTimeout(callback, time, sign, args);
    }

    public virtual void clearSetTimeout(int id)
    {
        TimeManager.Instance().clearSetTimeout(id);
    }

    public virtual void clearInterval(int id)
    {
        TimeManager.Instance().clearInterval(id);
    }

    protected static void trace(params object[] args)
    {
        SandyDebug.Log(args);
    }

    protected static void LogError(params object[] args)
    {
        SandyDebug.LogError(args);
    }

    protected static void LogWarning(params object[] args)
    {
        SandyDebug.LogWarning(args);
    }

    protected static void LogException(Exception e)
    {
        SandyDebug.LogException(e);
    }

    public void DisposeFromLua()
    {
        this.Dispose();
    }

    [HideInInspector]
    private int _objCollectIndex;
    public int objCollectIndex
    {
        get
        {
            return this._objCollectIndex;
        }
        set
        {
            this._objCollectIndex = value;
        }
    }

    /// <summary>
    /// Returns null here even when gameObject is set. Callers needing the object should use the
    /// gameObject property instead.
    /// </summary>
    public virtual UnityEngine.GameObject getGameObject()
    {
        return null;
    }

    private bool _collect;
    /// <summary>
    /// Idempotent: a second call returns at once. Listeners are removed before the flag is set.
    /// _collect guards the hand-off to LuaScriptMgr so it happens only once.
    /// </summary>
    public virtual void Dispose()
    {
        if (this.isDispose)
        {
            return;
        }
        this.removeAllEventListener();
        this.isDispose = true;
        if (!this._collect)
        {
            LuaScriptMgr.Instance.collectObject(this);
        }
        this._collect = true;
    }

    protected SandySocketSendDataProxy getSocketSendDataProxy(short msg, short msgBackCode = 0)
    {
        return SandySocketManager.getSocketSendData(msg, msgBackCode);
    }

    /// <summary>
    /// A null sock falls back to the main socket manager. The method returns false without sending
    /// when no main manager exists, and otherwise returns that manager's result.
    /// </summary>
    protected bool sendDataProxy(SandySocketSendDataProxy d, SandySocketManager sock = null)
    {
        if (sock == null)
        {
            if (SandyCore.mainSocketManager == null)
            {
                return false;
            }
            return SandyCore.mainSocketManager.sendDataProxy(d);
        }
        else
        {
            return sock.sendDataProxy(d);
        }
    }

    protected bool sendChatDataProxy(SandySocketSendDataProxy d)
    {
        return SandyCore.chatSocketManager.sendDataProxy(d);
    }

    public void openConfirm(SandyConfirmWinData d)
    {
        SandyPopupwinManager.Instance().openPopupwin(d);
    }

    /// <summary>
    /// All transform setters silently skip when no GameObject is attached, so calls made before one
    /// is set are lost.
    /// </summary>
    public virtual void setPosition(UnityEngine.Vector3 v)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.position = v;
        }
    }

    /// <summary>
    /// Quaternion.Euler takes angles in degrees. For example, (0, 90, 0) turns the object 90
    /// degrees about the Y axis.
    /// </summary>
    public virtual void setRotation(UnityEngine.Vector3 v)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(v);
        }
    }

    public virtual void setRotation(UnityEngine.Quaternion v)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.rotation = v;
        }
    }

    /// <summary>
    /// The string overloads parse their text with SandyMathUtils.strtoVector3 before applying it.
    /// </summary>
    public virtual void setLocalPosition(string pos)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.localPosition = SandyMathUtils.strtoVector3(pos);
        }
    }

    public virtual void setLocalPosition(Vector3 pos)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.localPosition = pos;
        }
    }

    public virtual void setPosition(string pos)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.position = SandyMathUtils.strtoVector3(pos);
        }
    }

    public virtual void setRotation(string pos)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(SandyMathUtils.strtoVector3(pos));
        }
    }

    /// <summary>
    /// Sets the rotation relative to the parent, while setRotation sets world rotation.
    /// </summary>
    public virtual void setLocalRotation(string pos)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.localRotation = Quaternion.Euler(SandyMathUtils.strtoVector3(pos));
        }
    }

    public virtual void setScale(Vector3 v)
    {
        if (this.gameObject != null)
        {
            this.gameObject.transform.localScale = v;
        }
    }

    public void show(bool isFirst = false)
    {
        if (this.gameObject != null)
        {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// activeSelf reports only this object's own flag. The result can be true while a parent is
    /// inactive and the object is not visible.
    /// </summary>
    public bool isShow()
    {
        return this.gameObject != null && this.gameObject.activeSelf;
    }

    public void hide()
    {
        if (this.gameObject != null)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only stores the flag; nothing is activated, and OnEnable or OnDisable is not called.
    /// </summary>
    public bool enabled
    {
        get
        {
            return this._enabled;
        }
        set
        {
            this._enabled = value;
        }
    }

    /// <summary>
    /// Returns null while no GameObject is attached, so callers must check before use.
    /// </summary>
    public UnityEngine.Transform transform
    {
        get
        {
            if (this.gameObject != null)
            {
                return this.gameObject.transform;
            }
            return null;
        }
    }
}
