using UnityEngine;

/// <summary>
/// Measures the frame rate (frames over each real-time second). profile is the live panel, made
/// by GameMain; Lua turns it on and off with the debug mode (SandyLuaIO.enabledDebug).
/// </summary>
public class ProfilerPanel : MonoBehaviour
{
    public static ProfilerPanel profile;

    private static int fps = 0;
    private int frames = 0;
    private float since = 0;

    /// <summary>
    /// The last measured frames per second; the target frame rate until one second was measured.
    /// </summary>
    public static int getFps()
    {
        if (fps <= 0)
        {
            return SandyEngConfig.targetFrameRate;
        }
        return fps;
    }

    void Awake()
    {
        profile = this;
        since = Time.realtimeSinceStartup;
    }

    void Update()
    {
        frames++;
        float now = Time.realtimeSinceStartup;
        if (now - since >= 1f)
        {
            fps = Mathf.RoundToInt(frames / (now - since));
            frames = 0;
            since = now;
        }
    }

    void OnDestroy()
    {
        if (profile == this)
        {
            profile = null;
        }
    }
}
