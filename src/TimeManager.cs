using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Frame listeners, intervals and timeouts, run by GameMain once per frame. Each returns an id
/// (from 1) for removal; a timer whose sign is a domain (a scene or popup name) goes with
/// removeAllTimeByDomain. While the game is paused (isPauseGame) only the timers marked with
/// skipPause run. A callback's error is logged and the other timers still run.
/// </summary>
public class TimeManager
{
    private static TimeManager _instance;

    /// <summary>
    /// Set while the game is paused (SandyGame.pauseTime); TaskState waits on it too.
    /// </summary>
    public static bool isPauseGame = false;

    /// <summary>
    /// Server switch 75 (on for PC builds); kept for the scripts, the timer loop does not read it.
    /// </summary>
    public static bool flag2 = false;

    private int id_total = 0;
    private Dictionary<int, TimerData> timers = new Dictionary<int, TimerData>();
    private List<TimerData> order = new List<TimerData>();
    private List<TimerData> runs = new List<TimerData>();

    private bool serverTimeRunning = false;
    private long serverTimeBase = 0;
    private float serverTimeReal = 0;

    public TimeManager()
    {
    }

    public static TimeManager Instance()
    {
        if (_instance == null)
        {
            _instance = new TimeManager();
        }
        return _instance;
    }

    private int add(int type, TimerData.setFunction cb, int proxyId, float time, string sign, object[] args)
    {
        TimerData d = new TimerData();
        d.id = ++id_total;
        d.type = type;
        d.callback = cb;
        d.callbackProxyId = proxyId;
        d.time = time;
        d.sign = sign == null ? string.Empty : sign;
        d.args = args == null ? new object[0] : args;
        timers.Add(d.id, d);
        order.Add(d);
        return d.id;
    }

    public int addFrameListener(TimerData.setFunction callback, string sign = "", params object[] args)
    {
        if (callback == null)
        {
            return -1;
        }
        return add(TimerData.TYPE_FRAME, callback, 0, 0, sign, args);
    }

    /// <summary>
    /// A Lua function by its proxy id, called as LuaDataProxy.callFunc_timer(proxyId, timerId).
    /// </summary>
    public int addFrameListener(int callback, string sign = "", params object[] args)
    {
        if (callback <= 0)
        {
            return -1;
        }
        return add(TimerData.TYPE_FRAME, null, callback, 0, sign, args);
    }

    public void removeFrameListener(int n)
    {
        remove(n);
    }

    public int setInterval(TimerData.setFunction callback, float time, string sign = "", params object[] args)
    {
        if (callback == null)
        {
            return -1;
        }
        return add(TimerData.TYPE_INTERVAL, callback, 0, time, sign, args);
    }

    public int setTimeout(TimerData.setFunction callback, float time, string sign = "", params object[] args)
    {
        if (callback == null)
        {
            return -1;
        }
        return add(TimerData.TYPE_TIMEOUT, callback, 0, time, sign, args);
    }

    public void clearSetTimeout(int id)
    {
        remove(id);
    }

    public void clearInterval(int id)
    {
        remove(id);
    }

    public TimerData getTimerData(int id)
    {
        TimerData d;
        if (timers.TryGetValue(id, out d))
        {
            return d;
        }
        return null;
    }

    /// <summary>
    /// Lets the timer run (b true) or stop (b false) while the game is paused.
    /// </summary>
    public void skipPause(int id, bool b)
    {
        TimerData d = getTimerData(id);
        if (d != null)
        {
            d.skipPause = b;
        }
    }

    private void remove(int id)
    {
        TimerData d;
        if (!timers.TryGetValue(id, out d))
        {
            return;
        }
        timers.Remove(id);
        order.Remove(d);
        d.removed = true;
        if (d.callbackProxyId > 0)
        {
            SandyCallLuaTool.removeByIdFromCS(d.callbackProxyId);
        }
    }

    /// <summary>
    /// Removes the timers of a domain: sign equal to it, starting with it and '/', or with it as
    /// the second '_' part ("ui_bag_lua" for "bag"), as app events are matched.
    /// </summary>
    public void removeAllTimeByDomain(string domain)
    {
        if (string.IsNullOrEmpty(domain))
        {
            return;
        }
        List<int> ids = new List<int>();
        for (int i = 0; i < order.Count; i++)
        {
            string s = order[i].sign;
            if (string.IsNullOrEmpty(s))
            {
                continue;
            }
            bool hit = s == domain || s.StartsWith(domain + "/");
            if (!hit && s.IndexOf('_') != -1)
            {
                string[] parts = s.Split('_');
                hit = parts[1] == domain;
            }
            if (hit)
            {
                ids.Add(order[i].id);
            }
        }
        for (int i = 0; i < ids.Count; i++)
        {
            remove(ids[i]);
        }
    }

    /// <summary>
    /// SandyTimeUtils.serverTime was just set from the server: from now on it runs on with real
    /// time.
    /// </summary>
    public void startServerTime()
    {
        serverTimeBase = SandyTimeUtils.serverTime;
        serverTimeReal = Time.realtimeSinceStartup;
        serverTimeRunning = true;
    }

    /// <summary>
    /// One frame: the timers present at its start run in the order they were added; one added
    /// meanwhile first runs next frame, one removed meanwhile does not run.
    /// </summary>
    public void Update()
    {
        if (serverTimeRunning)
        {
            SandyTimeUtils.serverTime = serverTimeBase + (long)((Time.realtimeSinceStartup - serverTimeReal) * 1000);
        }
        runs.Clear();
        runs.AddRange(order);
        for (int i = 0; i < runs.Count; i++)
        {
            TimerData d = runs[i];
            if (d.removed)
            {
                continue;
            }
            if (isPauseGame && !d.skipPause)
            {
                continue;
            }
            if (d.type == TimerData.TYPE_FRAME)
            {
                if (!d.unscaledTime && Time.timeScale == 0)
                {
                    continue;
                }
                call(d);
                continue;
            }
            d.elapsed += d.unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (d.elapsed < d.time)
            {
                continue;
            }
            if (d.type == TimerData.TYPE_TIMEOUT)
            {
                remove(d.id);
            }
            else
            {
                d.elapsed -= d.time;
                if (d.elapsed > d.time)
                {
                    d.elapsed = 0;
                }
            }
            call(d);
        }
        runs.Clear();
    }

    private void call(TimerData d)
    {
        try
        {
            if (d.callback != null)
            {
                d.callback(d.args);
            }
            else if (d.callbackProxyId > 0)
            {
                SandyCallLuaTool.callLua("LuaDataProxy.callFunc_timer", d.callbackProxyId, d.id, SceneEnum.scene0);
            }
        }
        catch (Exception e)
        {
            SandyDebug.LogError("timer error", d.sign, d.id);
            SandyDebug.LogException(e);
        }
    }

    public List<string> logs()
    {
        List<string> ls = new List<string>();
        ls.Add("------ TimeManager " + order.Count + " ------");
        for (int i = 0; i < order.Count; i++)
        {
            TimerData d = order[i];
            ls.Add(d.id + " " + d.type + " " + d.sign + (d.callbackProxyId > 0 ? " lua" : string.Empty));
        }
        return ls;
    }
}
