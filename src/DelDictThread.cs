/*
 * run() does the cleanup on a second DelDictThread, which is given the log queue, completeCall,
 * the cache folder and the app version, and runs delOld on a background thread. The instance run()
 * is called on only holds that worker, so its killThread passes the kill on and forgets it.
 */
using System;
using System.IO;
using System.Threading;

/// <summary>
/// Deletes, on a background thread, the cached patch and expansion folders of other app versions
/// (update/&lt;version&gt; and exp/&lt;version&gt;), then hands the size left in the cache folder
/// (bytes) back to the main thread through completeCall.
/// </summary>
public class DelDictThread : ThreadBase
{
    public RequestMessageQueue completeCall;

    private DelDictThread delDictTh = null;
    private string cacheFold;
    private string appVer;

    public DelDictThread()
    {
    }

    public void run()
    {
        // While a worker is held, further calls do nothing; only killThread clears it.
        if (delDictTh != null)
            return;
        delDictTh = new DelDictThread();
        delDictTh.logCall = ThreadManager.Instance().logQueue;
        delDictTh.completeCall = completeCall;
        delDictTh.cacheFold = SandyServices.cacheFold;
        delDictTh.appVer = SandyCore.clientVersion.APPVERSION;
        Thread delThread = new Thread(delDictTh.delOld);
        delThread.IsBackground = true;
        delDictTh.thread = delThread;
        delThread.Start();
    }

    public override void killThread()
    {
        base.killThread();
        if (delDictTh != null)
        {
            delDictTh.killThread();
        }
        delDictTh = null;
    }

    private void delOld()
    {
        long size = 0;
        try
        {
            foreach (string fold in new string[] { "/update", "/exp" })
            {
                if (!Directory.Exists(cacheFold + fold))
                    continue;
                foreach (string d in Directory.GetDirectories(cacheFold + fold))
                {
                    // Once killed, the worker returns without pushing to completeCall.
                    if (killed)
                        return;
                    // Only the folder named exactly appVer survives: with appVer "1.2", update/1.1
                    // and exp/1.0 are deleted.
                    if (Path.GetFileName(d) != appVer)
                    {
                        trace("del old cache", d);
                        Directory.Delete(d, true);
                    }
                }
            }
            if (Directory.Exists(cacheFold))
            {
                foreach (string f in Directory.GetFiles(cacheFold, "*", SearchOption.AllDirectories))
                {
                    size += new FileInfo(f).Length;
                }
            }
        }
        catch (Exception e)
        {
            // After an error the size counted so far (0 if deletion failed) is still reported.
            trace("del old cache error", e.Message);
        }
        if (completeCall != null)
        {
            completeCall.push(new RequestMessage(this, size));
        }
    }
}
