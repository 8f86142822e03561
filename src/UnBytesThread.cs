/*
 * Loads the Lua scripts listed in UpdateVerControl.lst_path on a background thread. run1 and run2
 * create an inner instance that copies completeCall. That instance runs either addLuaCache, which
 * hands raw bytes to SandyLuaInit, or addLuaCacheNew, which first compiles each chunk into a
 * LuaState. Both post a null message on completeCall when done.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LuaInterface;

public class UnBytesThread:ThreadBase
{
    public RequestMessageQueue completeCall;

    /// <summary>
    /// Inner worker that owns the thread; at most one per outer instance.
    /// </summary>
    private UnBytesThread delDictTh = null;

	public UnBytesThread()
	{
	}

    public void run1()
    {
        if (delDictTh != null)
            return;
        delDictTh = new UnBytesThread();
        delDictTh.logCall = ThreadManager.Instance().logQueue;
        // completeCall is copied at start, so it must be set before run1 or run2.
        delDictTh.completeCall = completeCall;
        Thread httpThread = new Thread(delDictTh.addLuaCache);
        httpThread.IsBackground = true;
        delDictTh.thread = httpThread;
        httpThread.Start();
    }

    public void run2()
    {
        if (delDictTh != null)
            return;
        delDictTh = new UnBytesThread();
        delDictTh.logCall = ThreadManager.Instance().logQueue;
        delDictTh.completeCall = completeCall;
        Thread httpThread = new Thread(delDictTh.addLuaCacheNew);
        httpThread.IsBackground = true;
        delDictTh.thread = httpThread;
        httpThread.Start();
    }

    public override void killThread()
    {
        // Kills this instance's thread, then the inner worker's.
        base.killThread();
        if (delDictTh != null)
        {
            delDictTh.killThread();
        }
        delDictTh = null;
    }

    public void addLuaCache()
    {
        // Returns without posting completion when there is no list.
        if (UpdateVerControl.lst_path == null)
            return;

        Dictionary<string, UpdateVerFile>.Enumerator iter = UpdateVerControl.lst_path.GetEnumerator();
        trace("lua 22count", UpdateVerControl.lst_path.Count);
        while (iter.MoveNext())
        {
            KeyValuePair<string, UpdateVerFile> d = iter.Current;
            if (d.Value.isLua())
            {
                string s1 = d.Value.getLuaStr();
                SandyLuaInit.addLuaByte(s1,d.Value.read());
            }
        }
        iter.Dispose();

        if (completeCall != null)
        {
            completeCall.push(new RequestMessage(this,null));
        }
    }

    public void addLuaCacheNew()
    {
        if (UpdateVerControl.lst_path == null)
            return;
        LuaState ls1 = LuaScriptMgr.Instance.getLuaStateNew();
        Dictionary<string, UpdateVerFile>.Enumerator iter = UpdateVerControl.lst_path.GetEnumerator();
        trace("lua 11count", UpdateVerControl.lst_path.Count);
        while (iter.MoveNext())
        {
            KeyValuePair<string, UpdateVerFile> d = iter.Current;
            if (d.Value.isLua())
            {
                string s1 = d.Value.getLuaStr();
                byte[] b1 = d.Value.read();
                LuaFunction luafun = null;
                int top = ls1.LuaGetTop();
                // LuaLoadBuffer returns 0 on success and leaves the compiled chunk on the stack.
                // ToLuaRef turns it into a reference that GetFunction wraps.
                if (ls1.LuaLoadBuffer(b1, b1.Length, s1) == 0)
                {
                    int reference = ls1.ToLuaRef();
                    luafun = ls1.GetFunction(reference);
                }
                else
                {
                    // On failure the error message sits at the top of the stack (-1) and luafun
                    // stays null; the null is still added to the cache below.
                    string str = ls1.LuaToString(-1);
                    trace("lua reg error", s1, d.Value.fullPath);
                    trace(str);
                }
                // Restores the stack height saved before loading, so each script leaves the stack
                // as it found it, on success or failure.
                ls1.LuaSetTop(top);
                SandyLuaInit.addLuaCacheNew(s1,luafun);
            }
        }
        iter.Dispose();

        if (completeCall != null)
        {
            completeCall.push(new RequestMessage(this, null));
        }
    }
}
