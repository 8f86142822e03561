using UnityEngine;

/// <summary>
/// The game's pointer gate and gestures. enabled (and SandyGame.touchEnabled) gate every
/// component's pointer handling; after a click, _buttonClick is off for clickDelay seconds so a
/// second press, move or hover is not taken in the same moment (components that handle their events
/// without delay skip this). A horizontal swipe sends the app event touchMoveEvent with the Dir it
/// went; GameMain runs the gesture check every frame.
/// </summary>
public class SandyInputManager
{
    public enum Dir
    {
        Left,
        Right,
    }

    private static SandyInputManager _instance;

    /// <summary>
    /// Pointer events other than clicks pass only while this is on.
    /// </summary>
    public static bool _buttonClick = true;

    /// <summary>
    /// Seconds the pointer events wait after a click.
    /// </summary>
    public static float clickDelay = 0.2f;

    /// <summary>
    /// Pixels a press must travel sideways, more than up or down, to count as a swipe.
    /// </summary>
    public static float swipeDistance = 80f;

    private static int clickTimer = -1;

    private bool _enabled = true;
    private bool pressed = false;
    private Vector3 pressPos;

    public SandyInputManager()
    {
    }

    public static SandyInputManager Instance()
    {
        if (_instance == null)
        {
            _instance = new SandyInputManager();
        }
        return _instance;
    }

    public bool enabled
    {
        get
        {
            return this._enabled && SandyGame.touchEnabled;
        }
        set
        {
            this._enabled = value;
        }
    }

    /// <summary>
    /// A click was handled: pointer events wait clickDelay seconds.
    /// </summary>
    public static void buttonClick()
    {
        _buttonClick = false;
        TimeManager.Instance().clearSetTimeout(clickTimer);
        clickTimer = TimeManager.Instance().setTimeout(afterClick, clickDelay, "SandyInputManager");
        TimeManager.Instance().skipPause(clickTimer, true);
    }

    private static void afterClick(params object[] args)
    {
        clickTimer = -1;
        _buttonClick = true;
    }

    public static bool GetMouseButtonDown(int button)
    {
        return Instance().enabled && Input.GetMouseButtonDown(button);
    }

    public static bool GetMouseButtonUp(int button)
    {
        return Instance().enabled && Input.GetMouseButtonUp(button);
    }

    public static bool GetLeftMouseDown()
    {
        return GetMouseButtonDown(0);
    }

    /// <summary>
    /// The left button (or a touch) is held down.
    /// </summary>
    public static bool GetLeftMouseDowning()
    {
        return Instance().enabled && Input.GetMouseButton(0);
    }

    /// <summary>
    /// The mouse wheel's movement this frame (0 while input is off).
    /// </summary>
    public static float getScrollWheel()
    {
        if (!Instance().enabled)
        {
            return 0f;
        }
        return Input.GetAxis("Mouse ScrollWheel");
    }

    /// <summary>
    /// The object whose collider is under the pointer, seen from the main camera, or null.
    /// </summary>
    public static GameObject OnePointColliderObject()
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            return null;
        }
        RaycastHit hit;
        if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity, cam.cullingMask) && hit.collider != null)
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Swipe check, once per frame: from press to release, a sideways travel over swipeDistance
    /// that is longer than the vertical one.
    /// </summary>
    public void Update()
    {
        if (!this.enabled)
        {
            pressed = false;
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            pressed = true;
            pressPos = Input.mousePosition;
            return;
        }
        if (!pressed || !Input.GetMouseButtonUp(0))
        {
            return;
        }
        pressed = false;
        Vector3 d = Input.mousePosition - pressPos;
        if (Mathf.Abs(d.x) < swipeDistance || Mathf.Abs(d.x) <= Mathf.Abs(d.y))
        {
            return;
        }
        if (SandyCore.game == null)
        {
            return;
        }
        SandyEvent evt = new SandyEvent(SandyEventEnum.touchMoveEvent, d.x > 0 ? Dir.Right : Dir.Left);
        SandyCore.game.sendAppEvent(evt);
    }
}
