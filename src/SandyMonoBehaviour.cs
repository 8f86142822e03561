using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's components. It offers events, app events, timers, show and hide, and a
/// dispose that runs once: from Dispose, or from Unity's OnDestroy (destroyFromSys). It does not
/// define Awake, Start or Update, so each subclass writes its own; a subclass's Start begins with
/// "if (started) return; startMono();".
/// RalreLinMonoBehaviour is the same API for plain objects.
/// </summary>
public class SandyMonoBehaviour : MonoBehaviour, IRequestMessageQueue, IMouseOrbit, ISandyPool, ISandyMonoBehaviour, ISandyMonoCache
{
    /// <summary>
    /// Cache ids are shared by all components and start at 2, so an assigned id is never 0.
    /// </summary>
    public static int monoTotal = 1;
    private int _monoCacheId;

    [HideInInspector]
    public bool enabledEvent = true;
    [HideInInspector]
    public bool isDispose;

    /// <summary>
    /// Set when Unity destroyed the object (OnDestroy), before the dispose it causes.
    /// </summary>
    [HideInInspector]
    public bool destroyFromSys;

    /// <summary>
    /// The popup (scene) this component belongs to; its loads and Lua calls are bound to it.
    /// </summary>
    [HideInInspector]
    public string bindPop = string.Empty;

    /// <summary>
    /// The panel the component draws through, when one was given; null otherwise.
    /// </summary>
    [HideInInspector]
    public SandyPanel panel;

    protected EventDispatcher eventDis;
    protected bool removeAllEvtEnabled = true;
    protected RectTransform _rectTransform;

    private bool _started;
    private ResTempData _resData;
    private bool _visible = true;
    private bool _collect;
    private List<int> timerIds = new List<int>();
    private List<SandyTweenBase> tweens;

    public int monoCacheId
    {
        get
        {
            if (_monoCacheId == 0)
            {
                _monoCacheId = ++SandyMonoBehaviour.monoTotal;
            }
            return _monoCacheId;
        }
    }

    /// <summary>
    /// True once startMono ran.
    /// </summary>
    public bool started
    {
        get
        {
            return _started;
        }
    }

    /// <summary>
    /// Marks the component started, so a repeated Start returns at once.
    /// </summary>
    protected void startMono()
    {
        _started = true;
    }

    public ResTempData resData
    {
        get
        {
            return _resData;
        }
        set
        {
            _resData = value;
        }
    }

    /// <summary>
    /// The object's RectTransform, looked up once; null for an object without one.
    /// </summary>
    public RectTransform rectTransform
    {
        get
        {
            if (_rectTransform == null)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

    public bool isValid
    {
        get
        {
            return !isDispose && !destroyFromSys;
        }
    }

    /// <summary>
    /// False once disposed or destroyed: SandyEvent then skips this component's handlers.
    /// </summary>
    public bool doEventListener()
    {
        return !isDispose && !destroyFromSys;
    }

    //----------------------------------- events
    public virtual void addEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (eventDis == null)
        {
            eventDis = new EventDispatcher();
            eventDis.comp = this;
        }
        eventDis.addEventListener(evtName, callback, sign);
    }

    public virtual void addEventListener(string evtName, int callback, string sign = "")
    {
        if (eventDis == null)
        {
            eventDis = new EventDispatcher();
            eventDis.comp = this;
        }
        eventDis.addEventListener(evtName, callback, sign);
    }

    public virtual void removeEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (eventDis == null)
        {
            return;
        }
        eventDis.removeEventListener(evtName, callback, sign);
    }

    public virtual void removeEventListener(string evtName, int callback, string sign = "")
    {
        if (eventDis == null)
        {
            return;
        }
        eventDis.removeEventListener(evtName, callback, sign);
    }

    public virtual bool haveEventListener(string evtName)
    {
        return eventDis != null && eventDis.haveEventListener(evtName);
    }

    /// <summary>
    /// Does nothing while removeAllEvtEnabled is false.
    /// </summary>
    public virtual void removeAllEventListener()
    {
        if (eventDis == null || !removeAllEvtEnabled)
        {
            return;
        }
        eventDis.removeAllEventListener(string.Empty);
        eventDis = null;
    }

    public void dispatchEvent(SandyEvent evt)
    {
        if (eventDis == null)
        {
            return;
        }
        eventDis.dispatchEvent(evt);
    }

    /// <summary>
    /// Unlike the SandyEvent overload, this sends nothing while enabledEvent is off.
    /// </summary>
    public void dispatchEvent(string evtn)
    {
        if (!enabledEvent || eventDis == null)
        {
            return;
        }
        SandyEvent evt = new SandyEvent(evtn, null, null);
        evt.target = this;
        eventDis.dispatchEvent(evt);
    }

    /// <summary>
    /// App events go to SandyCore.game; enabledEvent off stops them, as does a game not made yet.
    /// </summary>
    public void sendAppEvent(SandyEvent evt)
    {
        if (!enabledEvent || SandyCore.game == null)
        {
            return;
        }
        SandyCore.game.dispatchEvent(evt);
    }

    /// <summary>
    /// sign names the listener's domain, so removeAllAppEventByDomain can drop it.
    /// </summary>
    public void listenerAppEvent(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (SandyCore.game == null)
        {
            return;
        }
        SandyCore.game.addEventListener(evtName, callback, sign);
    }

    public void removeAppEvent(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (SandyCore.game == null)
        {
            return;
        }
        SandyCore.game.removeEventListener(evtName, callback, sign);
    }

    //----------------------------------- children
    /// <summary>
    /// The T component of the child at path (a transform.Find path), or null.
    /// </summary>
    protected T findSandyChild<T>(string path) where T : Component
    {
        Transform t = transform.Find(path);
        if (t == null)
        {
            SandyDebug.LogWarning("child not find", name, path);
            return null;
        }
        return t.GetComponent<T>();
    }

    //----------------------------------- timers

    public virtual int setInterval(TimerData.setFunction callback, float time, string sign = "", params object[] args)
    {
        return keepTimer(TimeManager.Instance().setInterval(callback, time, sign, args));
    }

    public virtual int setTimeout(TimerData.setFunction callback, float time, string sign = "", params object[] args)
    {
        return keepTimer(TimeManager.Instance().setTimeout(callback, time, sign, args));
    }

    public virtual void clearSetTimeout(int id)
    {
        timerIds.Remove(id);
        TimeManager.Instance().clearSetTimeout(id);
    }

    public virtual void clearInterval(int id)
    {
        timerIds.Remove(id);
        TimeManager.Instance().clearInterval(id);
    }

    private int keepTimer(int id)
    {
        if (id > 0)
        {
            timerIds.Add(id);
        }
        return id;
    }

    //----------------------------------- show and hide
    /// <summary>
    /// Activates the object. isFirst is for subclasses that play an opening effect.
    /// </summary>
    public virtual void show(bool isFirst = false)
    {
        _visible = true;
        gameObject.SetActive(true);
    }

    public virtual void hide()
    {
        _visible = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// activeSelf: true even under an inactive parent.
    /// </summary>
    public virtual bool isShow()
    {
        return gameObject.activeSelf;
    }

    /// <summary>
    /// Shows the object itself, past any show or hide override.
    /// </summary>
    public void forceShow()
    {
        _visible = true;
        gameObject.SetActive(true);
    }

    public void forceHide()
    {
        _visible = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Activates or deactivates the direct children; the object itself is untouched.
    /// </summary>
    public void setAllChildVisible(bool v)
    {
        SandyUITools.setAllChildVisible(gameObject, v);
    }

    /// <summary>
    /// Called by SandyCompRenderQueue for a queued component: brings the object's active state in
    /// line with the last show or hide.
    /// </summary>
    public virtual void checkVisbileFromQueue()
    {
        if (isDispose || destroyFromSys)
        {
            return;
        }
        if (gameObject.activeSelf != _visible)
        {
            gameObject.SetActive(_visible);
        }
    }

    //----------------------------------- tweens
    /// <summary>
    /// A tween playing on this object; it is stopped when the component is disposed.
    /// </summary>
    public void addTween(SandyTweenBase t)
    {
        if (t == null)
        {
            return;
        }
        if (tweens == null)
        {
            tweens = new List<SandyTweenBase>();
        }
        if (tweens.IndexOf(t) == -1)
        {
            tweens.Add(t);
        }
    }

    //----------------------------------- orbit target and pool
    public virtual Vector3 getMouseOrbitTargetPos()
    {
        return transform.position;
    }

    public virtual Transform getTransform()
    {
        return transform;
    }

    //----------------------------------- log
    protected static void trace(params object[] args)
    {
        SandyDebug.Log(args);
    }

    protected static void LogWarning(params object[] args)
    {
        SandyDebug.LogWarning(args);
    }

    //----------------------------------- dispose

    /// <summary>
    /// Runs once: listeners first, so nothing reacts to a disposed component; then its timers and
    /// tweens stop and the object goes to LuaScriptMgr.collectObject. The GameObject stays: the
    /// caller destroys it when it should go.
    /// </summary>
    public virtual void Dispose()
    {
        if (isDispose)
        {
            return;
        }
        removeAllEventListener();
        isDispose = true;
        for (int i = 0; i < timerIds.Count; i++)
        {
            TimeManager.Instance().removeFrameListener(timerIds[i]);
        }
        timerIds.Clear();
        if (tweens != null)
        {
            List<SandyTweenBase> ts = tweens;
            tweens = null;
            for (int i = 0; i < ts.Count; i++)
            {
                if (!ts[i].isDispose)
                {
                    ts[i].stop();
                }
            }
        }
        if (!_collect)
        {
            _collect = true;
            LuaScriptMgr.Instance.collectObject(this);
        }
    }

    /// <summary>
    /// Unity destroyed the object: it is disposed.
    /// </summary>
    public virtual void OnDestroy()
    {
        destroyFromSys = true;
        Dispose();
    }
}
