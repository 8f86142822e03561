using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's log: each call joins its arguments with ", " (null as "null") and writes one line
/// through Unity's Debug. Log, the warnings and the channel logs (load, profile, socket, thread)
/// write only while enabled; errors, exceptions, failed asserts and forceLog always write.
/// </summary>
public class SandyDebug
{
    /// <summary>
    /// Turned off and on by Lua (SandyLuaIO.enabledDebug).
    /// </summary>
    public static bool enabled = true;

    /// <summary>
    /// Set from Application.isEditor at boot (GameLoading.Awake).
    /// </summary>
    public static bool isEditor = false;

    /// <summary>
    /// When on, Lua reports go to the crash reporter too (SandyLuaIO.buglyReport).
    /// </summary>
    public static bool bugly = false;

    private static string join(object[] args)
    {
        if (args == null)
        {
            return "null";
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < args.Length; i++)
        {
            if (i > 0)
            {
                sb.Append(", ");
            }
            sb.Append(args[i] == null ? "null" : args[i].ToString());
        }
        return sb.ToString();
    }

    public static void Log(params object[] args)
    {
        if (!enabled)
        {
            return;
        }
        Debug.Log(join(args));
    }

    public static void LogWarning(params object[] args)
    {
        if (!enabled)
        {
            return;
        }
        Debug.LogWarning(join(args));
    }

    /// <summary>
    /// A missing-resource warning: written even with the log off.
    /// </summary>
    public static void LogWarning2(params object[] args)
    {
        Debug.LogWarning(join(args));
    }

    public static void LogError(params object[] args)
    {
        Debug.LogError(join(args));
    }

    public static void LogException(Exception e)
    {
        Debug.LogException(e);
    }

    /// <summary>
    /// Logs an error with msg when b is false; nothing stops.
    /// </summary>
    public static void Assert(bool b, string msg = "")
    {
        if (!b)
        {
            Debug.LogError("Assert: " + msg);
        }
    }

    public static void forceLog(params object[] args)
    {
        Debug.Log(join(args));
    }

    public static void loadLog(params object[] args)
    {
        if (!enabled)
        {
            return;
        }
        Debug.Log("[load] " + join(args));
    }

    public static void loadLog2(params object[] args)
    {
        if (!enabled)
        {
            return;
        }
        Debug.Log("[load2] " + join(args));
    }

    public static void profileLog(params object[] args)
    {
        if (!enabled)
        {
            return;
        }
        Debug.Log("[profile] " + join(args));
    }

    public static void socketLog(params object[] args)
    {
        if (!enabled)
        {
            return;
        }
        Debug.Log("[socket] " + join(args));
    }

    public static void threadLog(string s)
    {
        if (!enabled)
        {
            return;
        }
        Debug.Log("[thread] " + s);
    }
}
