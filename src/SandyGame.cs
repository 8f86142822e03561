/// <summary>
/// The application-wide event hub (SandyCore.game): app events are sent and listened to here, by
/// C# delegates or Lua proxy ids, each with a sign that names its domain so a closing scene or
/// popup can drop all of its listeners. Also holds the game's pause state and the touch switch.
/// </summary>
public class SandyGame
{
    /// <summary>
    /// Set while the game is paused; the GC schedule waits meanwhile.
    /// </summary>
    public static bool isPause = false;

    /// <summary>
    /// Off: no touch or click reaches the game's components (SandyInputManager).
    /// </summary>
    public static bool touchEnabled = true;

    public EventDispatcher eventDis = new EventDispatcher();

    public SandyGame()
    {
        this.eventDis.startTimer();
    }

    public void addEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        this.eventDis.addEventListener(evtName, callback, sign);
    }

    public void addEventListener(string evtName, int callback, string sign = "")
    {
        this.eventDis.addEventListener(evtName, callback, sign);
    }

    public void removeEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        this.eventDis.removeEventListener(evtName, callback, sign);
    }

    public void removeEventListener(string evtName, int callback, string sign = "")
    {
        this.eventDis.removeEventListener(evtName, callback, sign);
    }

    public void listenerAppEvent(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        this.eventDis.addEventListener(evtName, callback, sign);
    }

    /// <summary>
    /// Drops every listener of the event.
    /// </summary>
    public void removeAppEvent(string evtName)
    {
        this.eventDis.removeEventListener(evtName);
    }

    public void removeAllAppEventByDomain(string sign)
    {
        this.eventDis.removeAllAppEventByDomain(sign);
    }

    public bool dispatchEvent(SandyEvent evt)
    {
        return this.eventDis.dispatchEvent(evt);
    }

    public bool dispatchEvent(string evtName)
    {
        return this.eventDis.dispatchEvent(new SandyEvent(evtName, null, null));
    }

    public void sendAppEvent(SandyEvent evt)
    {
        this.dispatchEvent(evt);
    }

    public void sendAppEvent(string evtName)
    {
        this.dispatchEvent(evtName);
    }

    /// <summary>
    /// Pauses the game: timers and tasks not marked to skip the pause stop until resumeTime.
    /// </summary>
    public void pauseTime()
    {
        SandyGame.isPause = true;
        TimeManager.isPauseGame = true;
    }

    public void resumeTime()
    {
        SandyGame.isPause = false;
        TimeManager.isPauseGame = false;
    }
}
