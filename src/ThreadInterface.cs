/*
 * Provides two background file writers built on ThreadBase. Each uses two instances: the one the
 * caller holds creates, in run(), an inner instance whose HandleLog loop runs on a background
 * thread, and pushLog forwards data into that inner instance's buffer. The loop drains the buffer
 * every 10 ms. WriteChatLogThread writes each entry as its own gzip-compressed file, while
 * WriteLogThread appends lines to one UTF-8 text file.
 */
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System;

public class WriteChatLogThread : ThreadBase
{
    private WriteChatLogThread writeLogThread = null;
    public bool isrun = false;
    /// <summary>
    /// Keyed by file path, so pushing to a path that is still pending replaces its content:
    /// pushLog("a","x") then pushLog("a","y") within one 10 ms pass writes only "y".
    /// </summary>
    public Dictionary<string, string> writes = new Dictionary<string, string>();

    public WriteChatLogThread()
    {
    }

    //该线程负责写文件
    public void run()
    {
        if (writeLogThread != null)
            return;
        writeLogThread = new WriteChatLogThread();
        writeLogThread.logCall = ThreadManager.Instance().logQueue;
        Thread pt = new Thread(new ThreadStart(writeLogThread.HandleLog));
        pt.IsBackground = true;
        // thread is set before Start so the worker's first check in HandleLog sees it non-null; if
        // it were still null the loop would exit at once.
        writeLogThread.thread = pt;
        pt.Start();
        
    }
    public void pushLog(string path,string cont)
    {
        try
        {
            // Before run() the inner worker is null, so this access throws and the catch drops the
            // entry silently.
            lock (writeLogThread.writes) // the worker drains and clears writes on its own thread
            if (writeLogThread.writes.ContainsKey(path))
            {
                writeLogThread.writes[path] = cont;
            }
            else
            {
                writeLogThread.writes.Add(path, cont);
            }
        }
        catch (Exception)
        {
        }


    }
    public void HandleLog()
    {
        isrun = true;
        while (isrun)
        {
            if (thread == null)
                return;
            _HandleLog();
            System.Threading.Thread.Sleep(10);
        }
    }

    public void disposeWrites()
    {
    }

    public void _HandleLog()
    {
        // Held for the whole drain so pushLog waits instead of changing the dictionary during
        // enumeration. If a file fails, the loop stops at that entry, but Clear still runs and the
        // remaining entries are discarded.
        lock (writes)
        if (writes.Count > 0)
        {
            foreach (var key in writes)
            {
                try
                {
                    // FileMode.Create truncates an existing file, so each entry fully replaces its
                    // file with one gzip stream of its text.
                    FileStream fs = new FileStream(key.Key, FileMode.Create, FileAccess.ReadWrite);
                    Unity.IO.Compression.GZipStream gf = new Unity.IO.Compression.GZipStream(fs, Unity.IO.Compression.CompressionMode.Compress);
                    StreamWriter sw = new StreamWriter(gf);
                    sw.Write(key.Value);
                    sw.Close();
                    gf.Close();
                    fs.Close();
                }
                catch (Exception e)
                {
                    trace(e);
                    break;
                }
            }
            writes.Clear();
        }
    }

    //组装
    byte[] CopyToBig(byte[] bBig, byte[] bSmall)
    {
        // Returns a new array holding bBig followed by bSmall; for example, [1,2] and [3] give
        // [1,2,3].
        List<byte> list = new List<byte>();
        list.AddRange(bBig);
        list.AddRange(bSmall);

        bBig = new byte[list.Count];
        list.CopyTo(bBig);
        return bBig;
    }

    public override void killThread()
    {
        // Pending entries are flushed here on the calling thread before the worker is aborted, so
        // entries pushed just before shutdown are still written.
        isrun = false;
        runNow();
        if (writeLogThread.thread != null)
        {
            writeLogThread.runNow();
            writeLogThread.isrun = false;
            writeLogThread.disposeWrites();
            try
            {
                writeLogThread.thread.Abort();
            }
            catch (Exception e)
            {
                SandyDebug.LogException(e);
            }

            writeLogThread.thread = null;
        }


    }

    public void runNow()
    {
        if (writeLogThread != null)
            writeLogThread._HandleLog();
    }
}

public class WriteLogThread : ThreadBase
{
    private WriteLogThread writeLogThread;
    public List<string> mLines = new List<string>();
    public string outpath;
    public bool isrun = false;

    public WriteLogThread()
    {
    }

    //该线程负责写文件
    public void run()
    {
        if (writeLogThread != null)
            return;
        writeLogThread = new WriteLogThread();
        writeLogThread.logCall = ThreadManager.Instance().logQueue;
        // run() appends to outLog.txt under the cache path and run2() to outWarning.txt; whichever
        // runs first on an instance wins, since both return early once writeLogThread exists.
        writeLogThread.outpath = SandyLuaUtil.getCachePath() + "/outLog.txt";

        Thread pt = new Thread(new ThreadStart(writeLogThread.HandleLog));
        pt.IsBackground = true;
        writeLogThread.thread = pt;
        pt.Start();

        UnityEngine.Debug.Log(">>>" + writeLogThread.outpath);
    }

    public void run2()
    {
        if (writeLogThread != null)
            return;
        writeLogThread = new WriteLogThread();
        writeLogThread.logCall = ThreadManager.Instance().logQueue;
        writeLogThread.outpath = SandyLuaUtil.getCachePath() + "/outWarning.txt";

        Thread pt = new Thread(new ThreadStart(writeLogThread.HandleLog));
        pt.IsBackground = true;
        writeLogThread.thread = pt;
        pt.Start();
    }

    public void pushLog(string s)
    {
        try {
            // If run() or run2() has not been called, the inner worker is null and the line is
            // dropped by the catch.
            writeLogThread.mLines.Add(s);
        }catch(Exception)
        {
        }
        
    }

    public void HandleLog()
    {
        isrun = true;
        while (isrun)
        {
            if (thread == null)
                return;
            _HandleLog();
            System.Threading.Thread.Sleep(10);
        }
    }

    public void _HandleLog()
    {
        if (mLines.Count > 0)
        {
            try
            {

                for (int x = 0; x < mLines.Count; x++)
                {
                    try
                    {
                        using (StreamWriter outfile = new StreamWriter(outpath, true, System.Text.Encoding.UTF8))
                        {
                            if (x < mLines.Count)
                            outfile.WriteLine(mLines[x]);
                        }
                    }
                    catch(Exception)
                    {
                        // On a write failure the remaining lines are skipped, and RemoveRange
                        // below still empties the list, so those lines are not retried.
                        break;
                    }

                }
                mLines.RemoveRange(0, mLines.Count);
            }
            catch (Exception)
            {
            }
        }
    }

    public override void killThread()
    {
        isrun = false;
        runNow();
        if (writeLogThread.thread != null)
        {
            writeLogThread.runNow();
            writeLogThread.isrun = false;
            try {
                writeLogThread.thread.Abort();
            }
            catch (Exception e)
            {
                SandyDebug.LogException(e);
            }
            
            // If Abort throws, the exception is logged and thread is still cleared, which ends
            // HandleLog's loop at its next check.
            writeLogThread.thread = null;
        }
    }

    public void runNow()
    {
        if (writeLogThread != null)
            writeLogThread._HandleLog();
    }
}
