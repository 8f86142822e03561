/*
 * Times a code section with one shared stopwatch: start creates it, and stop logs the elapsed
 * milliseconds through SandyDebug.forceLog. Both do nothing on non-PC release builds. stop needs
 * an earlier start, and a second start replaces the running stopwatch. The editor variants only
 * log a timestamp.
 */
using System;
using UnityEngine;

/// <summary>
/// 性能分析时使用
/// </summary>
public class WatchFun
{
    private static System.Diagnostics.Stopwatch sw;
    public static void start()
    {
        if (!ToolUtils.isPC() && ToolUtils.isRelease2())
        {
            return;
        }
        sw = new System.Diagnostics.Stopwatch();
        sw.Start();
    }
    public static void stop(String s)
    {
        if (!ToolUtils.isPC() && ToolUtils.isRelease2())
        {
            return;
        }
        sw.Stop();
        SandyDebug.forceLog("WatchFun", s, sw.ElapsedMilliseconds);
    }

    public static void startEditor()
    {
        if (Application.isEditor)
        {
            Debug.Log("WatchFun - start - " + SandyTimeUtils.getNowFormat("/"));
        }
    }
    public static void stopEditor(String s)
    {
        if (Application.isEditor)
        {
            Debug.Log("WatchFun - " + s + " - " + SandyTimeUtils.getNowFormat("/"));
        }
    }
}
