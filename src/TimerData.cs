/// <summary>
/// One timer of TimeManager: a per-frame listener, an interval or a timeout, calling either a C#
/// function or a Lua function known by its proxy id, with the arguments it was set with.
/// </summary>
public class TimerData
{
    public delegate void setFunction(params object[] args);

    public const int TYPE_FRAME = 0;
    public const int TYPE_INTERVAL = 1;
    public const int TYPE_TIMEOUT = 2;

    public int id;
    public int type;
    public setFunction callback;
    public int callbackProxyId;
    public string sign = string.Empty;
    public object[] args;

    /// <summary>
    /// Seconds between calls (interval) or before the call (timeout).
    /// </summary>
    public float time;

    /// <summary>
    /// Seconds counted so far towards the next call.
    /// </summary>
    public float elapsed;

    /// <summary>
    /// Counts real time, so a time scale of 0 does not stop it.
    /// </summary>
    public bool unscaledTime = false;

    /// <summary>
    /// Keeps running while the game is paused (TimeManager.isPauseGame).
    /// </summary>
    public bool skipPause = false;

    public bool removed = false;

    public TimerData()
    {
    }
}
