using System;
using UnityEngine;

/// <summary>
/// Clock helpers: engine time and frames, wall-clock milliseconds and text, and the server clock
/// (serverTime, milliseconds, set from the 1004 keep-alive and kept running by TimeManager).
/// </summary>
public class SandyTimeUtils
{
    /// <summary>
    /// Server time in milliseconds.
    /// </summary>
    public static long serverTime = 0;

    private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Seconds since start-up, not scaled and not paused.
    /// </summary>
    public static float getRealTime()
    {
        return Time.realtimeSinceStartup;
    }

    public static int frameCount()
    {
        return Time.frameCount;
    }

    /// <summary>
    /// Wall-clock milliseconds since 1970 (UTC).
    /// </summary>
    public static long getNowMillisecond2()
    {
        return (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
    }

    /// <summary>
    /// Seconds since 1970 (UTC) as text.
    /// </summary>
    public static string xDateSeconds()
    {
        return ((long)(DateTime.UtcNow - epoch).TotalSeconds).ToString();
    }

    /// <summary>
    /// How many target frames the last frame ran over: 0 at the target frame rate or faster, 1 for
    /// a frame twice as long, and so on.
    /// </summary>
    public static int getDeltaTimeFrame()
    {
        int n = (int)(Time.unscaledDeltaTime * SandyEngConfig.targetFrameRate) - 1;
        if (n < 0)
        {
            n = 0;
        }
        return n;
    }

    /// <summary>
    /// Local date and time with sep between the date parts, e.g. "2017/05/02 13:04:05" for "/".
    /// </summary>
    public static string getNowFormat(string sep)
    {
        return getFormat(DateTime.Now, "yyyy" + sep + "MM" + sep + "dd HH:mm:ss");
    }

    public static string getFormat(DateTime t, string format)
    {
        return t.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
    }
}
