/*
 * Acts as the component-side front for a background downloader. It builds a job holding three
 * RequestMessageQueues bound to its own handlers and pushes the job to a worker thread. The worker
 * only adds messages to those queues; the handlers run when Update drains the queues, which
 * onFrame does each frame once startFrame has registered the listener. Both completion and failure
 * stop the listener and dispatch onCompleteEvent, and a failure adds the error text in data2.
 */
using System;
using System.Collections;

public class DownloadFileProxy : RalreLinComponent
{
    /// <summary>
    /// Created once and reused for every job; initQueue binds each to its handler.
    /// </summary>
    private RequestMessageQueue progressQueue;
    private RequestMessageQueue completeQueue;
    private RequestMessageQueue errorQueue;
    private DownloadFile down;
    private int frameId;
    private bool canUpdate;
    private string error;

    public DownloadFileProxy()
    {
    }

    private void initQueue()
    {
        if (progressQueue == null)
        {
            progressQueue = new RequestMessageQueue(this);
            progressQueue.queueFun = this.onLoadProgressByThread;
        }
        if (completeQueue == null)
        {
            completeQueue = new RequestMessageQueue(this);
            completeQueue.queueFun = this.onLoadCompleteByThread;
        }
        if (errorQueue == null)
        {
            errorQueue = new RequestMessageQueue(this);
            errorQueue.queueFun = this.onLoadErrorByThread;
        }
    }

    /// <summary>
    /// The queues must exist before the job is built, because the job holds them; a worker ends its
    /// thread after its last queued download, so a later download gets a new one.
    /// </summary>
    public void downfile(ResTempData d)
    {
        this.initQueue();
        this.createThread();
        // resData is set before the null check, so a null argument clears the current resource
        // even though the thread is still created.
        resData = d;
        if (resData == null)
            return;
        // The slot order must match what the worker reads: url, local path, progress, complete,
        // error, crc.
        ArrayList all = new ArrayList();
        all.Add(resData.url);
        all.Add(resData.clientURL);
        all.Add(progressQueue);
        all.Add(completeQueue);
        all.Add(errorQueue);
        all.Add(resData.crc);
        down.push(all);
    }

    public void unload()
    {
        // stopFrame runs before resData is cleared because it needs the url and path to cancel the
        // worker job.
        stopFrame();

        this.resData = null;
    }

    public void killThread()
    {
        if (down != null)
        {
            down.killThread();
        }
        down = null;
    }

    public void startFrame()
    {
        // A non-zero frameId means a listener is already registered, so it is not added twice.
        if (this.frameId > 0)
            return;
        canUpdate = true;
        this.frameId = this.addFrameListener(onFrame, "SandyLoader");
        TimeManager.Instance().skipPause(this.frameId, true);
    }

    /// <summary>
    /// Also cancels the worker job for the current resource, when one is set.
    /// </summary>
    public void stopFrame()
    {
        this.canUpdate = false;
        this.removeFrameListener(this.frameId);
        this.frameId = 0;
        if (down != null && this.resData != null)
            down.stopload(this.resData.url, this.resData.clientURL);
    }

    private void onFrame(params object[] args)
    {
        this.Update();
    }

    public override void Update()
    {
        base.Update();
        if (progressQueue != null)
            progressQueue.Update();
        if (completeQueue != null)
            completeQueue.Update();
        if (errorQueue != null)
            errorQueue.Update();
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="args"></param>
    private void onLoadProgressByThread(IRequestMessage f, object obj)
    {
        // Uses the sender's progress when it is a DownloadFile; for example, 57.3 gives 0.57 and
        // "57%". Any other sender gives 0 and "0%".
        double tmp = 0.0;
        if (f is DownloadFile)
        {
            tmp = Math.Round(Convert.ToDouble((f as DownloadFile).progress) / Convert.ToDouble(100), 2);
        }
        var progressString = (int)(tmp * 100) + "%";
        SandyEvent evt = new SandyEvent(SandyEventEnum.onProgressEvent, null);
        evt.data = System.Convert.ToSingle(tmp);
        evt.data2 = progressString;
        evt.target = this;
        dispatchEvent(evt);
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="args"></param>
    private void onLoadCompleteByThread(IRequestMessage f, object obj)
    {
        // Completions that arrive after stopFrame or unload are dropped.
        if (!canUpdate || resData == null)
            return;
        this.stopFrame();
        SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent, null);
        evt.target = this;
        evt.data = resData;
        dispatchEvent(evt);
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="args"></param>
    private void onLoadErrorByThread(IRequestMessage f, object obj)
    {
        // obj is whatever the worker pushed as its error, which may be null; in that case the text
        // stays empty.
        this.error = string.Empty;
        if (obj != null)
        {
            this.error = obj.ToString();
        }
        this.stopFrame();
        SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent, null);
        evt.target = this;
        evt.data = resData;
        evt.data2 = error;
        dispatchEvent(evt);
    }

    /// <summary>
    /// 创建线程
    /// </summary>
    private void createThread()
    {
        // Reuses the worker while it still has a thread. A new worker logs to the ThreadManager
        // queue and runs on a background thread, so it does not keep the process alive.
        if (down != null && down.thread != null)
            return;
        down = new DownloadFile();

        down.logCall = ThreadManager.Instance().logQueue;
        System.Threading.Thread thread1 = new System.Threading.Thread(down.HandleLog);

        thread1.IsBackground = true;
        down.thread = thread1;
        thread1.Start();
    }
}
