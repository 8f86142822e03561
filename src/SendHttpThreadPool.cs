/*
 * Spreads HTTP requests from SandyHttp objects over a set of SendHttpThread workers. add queues a
 * request in pools and calls startLoad. startLoad hands the oldest pending request to a worker,
 * creating new workers until the list passes maxThread and after that reusing one chosen by
 * getThread. sendEnd, sendloadError and sendloadUnload call startLoad again so the backlog keeps
 * draining. All state is static and shared.
 */
using System;
using System.Collections.Generic;

public class SendHttpThreadPool
{
    #region 线程定制数量
    /// <summary>
    /// 预设线程池个数
    /// </summary>
    static int maxThread = 10;
    #endregion

    #region 请求队列
    /// <summary>
    /// Requests waiting for a worker, oldest first.
    /// </summary>
    static List<SandyHttp> pools = new List<SandyHttp>();
    public static List<SendHttpThread> sendHttps = new List<SendHttpThread>();
    #endregion
    public static void add(SandyHttp sl)
    {
        // A SandyHttp that is already waiting moves to the back instead of being queued twice.
        int p = pools.IndexOf(sl);        
        if (p >= 0)
        {
            pools.RemoveAt(p);
        }
        pools.Add(sl);
        startLoad();
    }

    private static SendHttpThread getThread()
    {
        //优先使用没开启的
        for (int j = 0; j < sendHttps.Count; j++)
        {
            // First choice is a worker not flagged startUpBool that has at most one request
            // waiting. Pool workers come from createThread, not run, so pushLog fills their own
            // list and getSendTotal reports their real backlog.
            if (!sendHttps[j].startUpBool && (sendHttps[j].getSendTotal() <= 1))
            {
                return sendHttps[j];
            }
        }
        //使用第一个非启动的线程
        for (int j = 0; j < sendHttps.Count; j++)
        {
            if (!sendHttps[j].startUpBool)
            {
                return sendHttps[j];
            }
        }
        // Returns null when every worker is flagged startUpBool. startLoad then leaves the request
        // in pools.
        return null;
    }

    public static int getIdleThread()
    {
        int n = 0;
        for (int j = 0; j < sendHttps.Count; j++)
        {
            if (!sendHttps[j].startUpBool)
            {
                n += 1;
            }
        }
        return n;
    }

    
    static private void startLoad()
    {
        if (pools.Count == 0)
        {
            return;
        }
        SendHttpThread down = null;
        // With 10 workers the check 10 <= 10 still creates an eleventh; from 11 workers on,
        // getThread picks an existing one.
        if (sendHttps.Count <= maxThread)
        {
            down = createThread();
        }
        else
        {
            down = getThread();
        }
        if (down == null)
        {            
            return;
        }
        SandyHttp sl = pools[0];
        pools.RemoveAt(0);
        // Each call dispatches a single request. The worker sends it according to the map's
        // submitType entry.
        down.pushLog(sl.getPostMap());
    }

    public static void sendEnd(SandyHttp sl)
    {
        int p = pools.IndexOf(sl);
        // Dispatches again when this request is still waiting or anything else is queued.
        if (p >= 0 || pools.Count > 0)
        {
            startLoad();
        }
    }

    public static void sendloadError(SandyHttp sl)
    {
        int p = pools.IndexOf(sl);
        if (p >= 0)
        {
            startLoad();
        }
    }

    public static void sendloadUnload(SandyHttp sl)
    {
        int p = pools.IndexOf(sl);
        if (p >= 0)
        {
            pools.RemoveAt(p);
            startLoad();
        }
    }

    public static void removeSendThread(SendHttpThread d)
    {
        sendHttps.Remove(d);
    }

    /// <summary>
    /// 强迫所有发送线程中断
    /// </summary>
    public static void killsAllDown()
    {
        // Kills through a copy of the list and then clears the shared list, so the loop runs over
        // a fixed set.
        List<SendHttpThread> downs2 = new List<SendHttpThread>();
        for (int i = 0; i < sendHttps.Count; i++)
        {
            downs2.Add(sendHttps[i]);
        }
        for (int i = 0; i < downs2.Count; i++)
        {
            downs2[i].killThread();
        }
        sendHttps.Clear();
    }
    private static int _checkTimeout_n = 0;
    public static void checkTimeout()
    {
        _checkTimeout_n ++;
        // Throttles the check: with a targetFrameRate of 30 it runs on every 31st call, about once
        // a second when called once per frame.
        if (_checkTimeout_n > SandyEngConfig.targetFrameRate)
        {
            _checkTimeout_n = 0;
            _checkTimeout();
        }
    }
    private static void _checkTimeout()
    {
        
    }
    private static SendHttpThread createThread()
    {
        
        SendHttpThread d = new SendHttpThread();
        d.logCall = ThreadManager.Instance().logQueue; 
        // The index equals the worker's position in sendHttps when it is created.
        d.httpThreadIndex = sendHttps.Count;
        System.Threading.Thread httpThread = new System.Threading.Thread(d.HandleLog);
        httpThread.IsBackground = true;
        d.thread = httpThread;
        
        httpThread.Start();        
        sendHttps.Add(d);
        return d;
    }
}
