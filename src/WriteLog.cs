/*
 * Forwards Unity log messages to background write threads held by ThreadManager, and turns errors
 * into an in-game error popup. run recreates two empty log files in the cache path, and only does
 * so on its first call. registerLogCallback attaches HandleLog to Application.logMessageReceived.
 * HandleLog hands text to Log2 and sends errors and exceptions to updateServer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ElviLix;

public class WriteLog
{
    /// <summary>
    /// Keeps a second registration from subscribing HandleLog twice, which would make every message
    /// get handled twice.
    /// </summary>
    private static bool _registerLogCallback;

    private static  Application.LogCallback logCallback;
    private static Application.LogCallback logCallback2;

    static bool running = false;
    public static void run(){
        if(running){
            return;
        }
        running = true;

        // Deleting and then creating each file leaves it empty; the path first goes through
        // StringUtils.remove2Line.
        string t = SandyLuaUtil.getCachePath() + "/outLog.txt";
        t = StringUtils.remove2Line(t);
        SandyIO.DeleteFile(t);
        SandyIO.CreateFile(t, String.Empty, false, false);
        
        t = SandyLuaUtil.getCachePath() + "/outWarning.txt";
        t = StringUtils.remove2Line(t);
        SandyIO.DeleteFile(t);
        SandyIO.CreateFile(t, String.Empty, false, false);
    }

    public static void registerLogCallback()
    {

        //优先判断下个参数是不是已经注册
        if (_registerLogCallback)
        {
            return;
        }
        _registerLogCallback = true;
        // The flag is set even when none of these conditions holds, so a later call does not test
        // them again.
        if (ToolUtils.isEditor() || ToolUtils.isWinPlayer() || SandyCore.isTest2 || SandyDebug.enabled)
        {
            SandyDebug.Log("--RegisterLogCallback--");
            Application.logMessageReceived += HandleLog;
        }
    }


    public static void unRegisterLogCallback(){
        SandyDebug.Log("--unRegisterLogCallback--");
        Application.logMessageReceived -= HandleLog;
        _registerLogCallback =false;
    }



    static void HandleLog(string logString, string stackTrace, LogType type)
    {
        // When neither the Windows player nor debug logging applies, the handler detaches itself
        // and clears the flag, so registerLogCallback can attach it again.
        if (!ToolUtils.isWinPlayer() && !SandyDebug.enabled)
        {
            unRegisterLogCallback();
            return;
        }
            
        if (!string.IsNullOrEmpty(logString))
        {
            if (ToolUtils.isEditor() || ToolUtils.isWinPlayer())
            {
                Log2(logString);
            }
        }

        if (!string.IsNullOrEmpty(stackTrace))
        {
            if (ToolUtils.isEditor() || ToolUtils.isWinPlayer())
            {
                Log2(stackTrace);
            }
        }
        if (type == LogType.Exception || type == LogType.Error){
            updateServer(logString, stackTrace);
        }
    }

    public static void Log(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            // In a release build off PC, the text goes to the write thread, or is dropped if that
            // thread is null. Otherwise Debug.Log prints it, which raises logMessageReceived again
            // as a LogType.Log message that never reaches updateServer.
            if (ToolUtils.isRelease() && !ToolUtils.isPC())
            {
                if (!ToolUtils.isPC() && ThreadManager.Instance().writeLogThread != null)
                {
                    ThreadManager.Instance().writeLogThread.pushLog(text);
                }
            }
            else
            {
                string t = text;
                Debug.Log(t);
            }
        }
    }


    public static void Log3(string t) {
        if (string.IsNullOrEmpty(t) == false) {
            if(ThreadManager.Instance().writeLogThread2!=null ){
                ThreadManager.Instance().writeLogThread2.pushLog(t);
            }

        }
    }


    public static void writeLog(string t) {
        if (string.IsNullOrEmpty(t) == false)
        {
            if(ThreadManager.Instance().writeLogThread!=null ){
                ThreadManager.Instance().writeLogThread.pushLog(t);
            }

        }
    }

    static void Log2(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            if (!ToolUtils.isPC() && ThreadManager.Instance().writeLogThread != null)
            {
                ThreadManager.Instance().writeLogThread.pushLog(text);
            }
        }
    }

    private static void updateServer(string logString, string stackTrace) {
        if (!SandyDebug.enabled) {
            return;
        }

        // A SandyVer.logRec of 0 turns error reporting off.
        if (SandyVer.logRec == 0) {
            return;
        }

        if (ToolUtils.isAndroid()|| ToolUtils.isIphone() || ToolUtils.isWinPlayer()) {

            // Messages that mention UnloadAsset are ignored, and those that mention another
            // AssetBundle are only logged. All others also open a top-most GameErrorPopwin with
            // the message and stack trace, and hide the game UI panel when one exists.
            if (logString.IndexOf("UnloadAsset") == -1)
            {
                if (logString.IndexOf("another AssetBundle") != -1)
                {
                    Log(stackTrace.ToString());
                    Log("---------------------------");
                    Log(logString.ToString());
                }
                else {
                    SandyPopupwinManager.Instance().movePopwinFront();
                    Log(stackTrace.ToString());
                    Log("---------------------------");
                    Log(logString.ToString());
                    SandyPopupwinData win2data = new SandyPopupwinData();

                    win2data.isTop = true;
                    win2data.popSign = SandyVer.res_v + "popwin/sh/gameErrorPopwin";
                    win2data.popCls = "GameErrorPopwin";
                    win2data.data2 = stackTrace;
                    win2data.data = logString;
                    SandyPopupwinManager.Instance().openPopupwin(win2data);
                    if(GameMain.Instance()!=null&& GameMain.Instance().gameuiPanel!=null){
                        GameMain.Instance().gameuiPanel.gameObject.SetActive(false);
                    }

                }

            }
        }
        // Runs whenever the two early checks pass, so on the listed platforms the stack trace is
        // passed on again after Log has already handled it.
        Log2(stackTrace);

    }

}
