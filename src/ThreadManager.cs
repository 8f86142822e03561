/*
 * Singleton that starts, polls and stops the app's worker threads. init runs once; it creates the
 * log queue and two log threads and registers a frame listener whose Update polls each message
 * queue every frame. The start and check methods create further workers on demand. Their
 * completion handlers kill the worker and drop its queue. close stops every worker and pool and,
 * on phones, ends the process.
 */
using System;


public class ThreadManager:SandyManaBase,IRequestMessageQueue
{
    static ThreadManager sinstance = null;
    static bool inited = false;
    private int frameId;
    public UnZipThread unzip;

    public DecryptFileThread decFileThread;
    public WriteLogThread writeLogThread;
    public WriteLogThread writeLogThread2;
    public WriteChatLogThread writeLogThread3;
    public SendHttpThread sendHttp;
    public DelDictThread delThead;
    public PkgCrcThread pkgcrc;
    public static int threadTotal;
    public RequestMessageQueue logQueue;
    public RequestMessageQueue decFileQueue;
    public RequestMessageQueue delDictQueue;
    public RequestMessageQueue pkgcrcQueue;
    public static bool checkTimeoutEnabled = true;

    /// <summary>
    /// Created on the first call; later calls return the same instance.
    /// </summary>
    public static ThreadManager Instance()
    {
        if (sinstance == null)
            sinstance = new ThreadManager();
        return sinstance;
    }

    public void init()
    {
        // inited is static, so init runs only once per process.
        if (inited)
            return;
        inited = true;

        trace("---init thread ------");

        unzip = new UnZipThread();

        // The log queue is built before any worker, because workers such as SendHttpThread copy
        // logQueue into their logCall when started.
        logQueue = new RequestMessageQueue(this);
        logQueue.name = "log";
        logQueue.queueFun = new RequestMessageQueue.QueueCallback(log);

        //创建日志线程
        writeLogThread = new WriteLogThread();
        writeLogThread.run();

        //创建日志线程2
        writeLogThread2 = new WriteLogThread();
        writeLogThread2.run2();

        frameId = addFrameListener(onFrame, "ThreadManager");
        TimeManager.Instance().skipPause(frameId, true);
    }

    public void startSendHttp()
    {
        // Only one sender is created; its run starts the inner worker thread.
        if (sendHttp == null)
        {
            sendHttp = new SendHttpThread();
            sendHttp.run();
        }
    }

    public void startWriteLog3()
    {
        if (writeLogThread3 == null)
        {
            writeLogThread3 = new WriteChatLogThread();
            writeLogThread3.run();
        }
    }

    public void check()
    {
        // With debug logging off, both log threads are killed and released.
        if (!SandyDebug.enabled)
        {
            if (writeLogThread != null)
            {
                writeLogThread.killThread();
            }
            writeLogThread = null;

            if (writeLogThread2 != null)
            {
                writeLogThread2.killThread();
            }
            writeLogThread2 = null;
        }
    }

    public void startDelDict()
    {
        // The queue and the worker are created separately, and only when missing. While the worker
        // exists, a later call starts nothing new.
        if (delDictQueue == null)
        {
            delDictQueue = new RequestMessageQueue(this);
            delDictQueue.name = "delDict";
            delDictQueue.queueFun = new RequestMessageQueue.QueueCallback(delDict);
        }
        if (delThead == null)
        {
            delThead = new DelDictThread();
            delThead.completeCall = delDictQueue;
            delThead.run();
        }
    }

    private void delDict(IRequestMessage f, System.Object d)
    {
        SandyDebug.Log("cache 22folder size", d);
        if (delThead != null)
        {
            delThead.killThread();
        }
        // Clearing both fields lets the next startDelDict build a fresh queue and worker.
        delThead = null;
        delDictQueue = null;

        
    }

    public void pkgCRC_check(string appv)
    {
        if (pkgcrcQueue == null)
        {
            pkgcrcQueue = new RequestMessageQueue(this);
            pkgcrcQueue.name = "pkgcrc";
            pkgcrcQueue.queueFun = new RequestMessageQueue.QueueCallback(_pkgCRC_check);
        }
        if (pkgcrc == null)
        {
            pkgcrc = new PkgCrcThread();
            pkgcrc.completeCall = pkgcrcQueue;
            pkgcrc.run(appv);
        }
    }

    private void _pkgCRC_check(IRequestMessage f, System.Object d)
    {
        SandyDebug.Log("cache 11folder size", d);
        if (pkgcrc != null)
        {
            pkgcrc.killThread();
        }
        pkgcrc = null;
        pkgcrcQueue = null;
        // The payload is cast to int, so the worker must post a boxed int.
        Loading.Instance().ld1.afterPKg_CRC((int)d);
    }

    private void onFrame(params System.Object[] args)
    {
        Update();
    }

    public override void Update()
    {
        if (logQueue != null) logQueue.Update();
        if (decFileQueue != null) decFileQueue.Update();
        if (delDictQueue != null) delDictQueue.Update();
        if (pkgcrcQueue != null) pkgcrcQueue.Update();

        // While enabled, runs DownloadThreadPool's timeout check on every frame.
        if (checkTimeoutEnabled) DownloadThreadPool.checkTimeout();
    }

    private void log(IRequestMessage f, object d)
    {
        SandyDebug.threadLog(d as String);
    }

    public void close()
    {

        // The frame listener is removed first, so no queue is polled while workers are being
        // killed.
        removeFrameListener(frameId);
        if (decFileThread != null)
        {
            decFileThread.killThread();
        }
        decFileThread = null;

        if (writeLogThread != null)
        {
            writeLogThread.killThread();
        }
        writeLogThread = null;

        if (writeLogThread2 != null)
        {
            writeLogThread2.killThread();
        }
        writeLogThread2 = null;

        if (writeLogThread3 != null)
        {
            writeLogThread3.killThread();
        }
        writeLogThread3 = null;
        if (sendHttp != null)
        {
            sendHttp.killThread();
        }
        sendHttp = null;

        if (delThead != null)
        {
            delThead.killThread();
        }
        delThead = null;

        if (pkgcrc != null)
        {
            pkgcrc.killThread();
        }
        pkgcrc = null;

        // The static pools are stopped after the single workers.
        DownloadThreadPool.killsAllDown();
        SendHttpThreadPool.killsAllDown();
        UnZipThread.killsAllDown();

        if (ToolUtils.isPhone())
        {
            try
            {
                // On phones, close ends the whole process. Errors from Kill are ignored.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (Exception) { }
        }
    }
}
