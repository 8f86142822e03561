using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Download threads for SandyLoader (SandyLoader.load_flag2): each loader that downloads to its
/// clientURL gets a DownloadFile worker on a thread of its own, at most maxThread at once; the
/// others wait their turn. A worker leaves the pool when its thread ends (removeDownThread, from
/// the worker's thread). checkTimeout, run every frame by ThreadManager, starts the waiting loaders
/// in the free places and stops a download that has not moved for timeout seconds, reporting it to
/// its loader as an error.
/// </summary>
public class DownloadThreadPool
{
    public static int maxThread = 3;
    /// <summary>
    /// Seconds a download may go without progress.
    /// </summary>
    public static float timeout = 60f;

    private static object lockObj = new object();
    private static List<SandyLoader> waits = new List<SandyLoader>();
    private static List<DownloadFile> downs = new List<DownloadFile>();
    private static Dictionary<DownloadFile, SandyLoader> downLoaders = new Dictionary<DownloadFile, SandyLoader>();
    private static Dictionary<DownloadFile, int> downProgress = new Dictionary<DownloadFile, int>();
    private static Dictionary<DownloadFile, float> downTime = new Dictionary<DownloadFile, float>();
    private static int threadIndex = 0;

    public static void add(SandyLoader loader)
    {
        if (loader == null)
        {
            return;
        }
        lock (lockObj)
        {
            if (waits.IndexOf(loader) == -1)
            {
                waits.Add(loader);
            }
        }
        startNext();
    }

    /// <summary>
    /// The loader's download failed: it leaves the pool, its thread is stopped if still running.
    /// </summary>
    public static void downloadError(SandyLoader loader)
    {
        DownloadFile d = null;
        lock (lockObj)
        {
            waits.Remove(loader);
            foreach (KeyValuePair<DownloadFile, SandyLoader> kv in downLoaders)
            {
                if (kv.Value == loader)
                {
                    d = kv.Key;
                    break;
                }
            }
        }
        if (d != null)
        {
            d.killThread();
            removeDownThread(d);
        }
        startNext();
    }

    public static void removeDownThread(DownloadFile d)
    {
        lock (lockObj)
        {
            downs.Remove(d);
            downLoaders.Remove(d);
            downProgress.Remove(d);
            downTime.Remove(d);
        }
    }

    public static void checkTimeout()
    {
        List<DownloadFile> outs = new List<DownloadFile>();
        List<SandyLoader> outLoaders = new List<SandyLoader>();
        float now = Time.realtimeSinceStartup;
        lock (lockObj)
        {
            for (int i = 0; i < downs.Count; i++)
            {
                DownloadFile d = downs[i];
                if (!downProgress.ContainsKey(d) || downProgress[d] != d.progress)
                {
                    downProgress[d] = d.progress;
                    downTime[d] = now;
                }
                else if (d.startDownBool && now - downTime[d] >= timeout)
                {
                    outs.Add(d);
                    outLoaders.Add(downLoaders.ContainsKey(d) ? downLoaders[d] : null);
                }
            }
        }
        for (int i = 0; i < outs.Count; i++)
        {
            SandyDebug.LogWarning("download timeout,", outs[i].httpURL);
            outs[i].unload();
            removeDownThread(outs[i]);
            if (outLoaders[i] != null)
            {
                outLoaders[i].onLoadErrorByThread(outs[i], "download timeout");
            }
        }
        startNext();
    }

    /// <summary>
    /// Stops every download thread and forgets the waiting loaders.
    /// </summary>
    public static void killsAllDown()
    {
        List<DownloadFile> ls;
        lock (lockObj)
        {
            ls = new List<DownloadFile>(downs);
            waits.Clear();
        }
        for (int i = 0; i < ls.Count; i++)
        {
            ls[i].killThread();
        }
        lock (lockObj)
        {
            downs.Clear();
            downLoaders.Clear();
            downProgress.Clear();
            downTime.Clear();
        }
    }

    private static void startNext()
    {
        while (true)
        {
            SandyLoader loader = null;
            DownloadFile d = null;
            lock (lockObj)
            {
                if (waits.Count == 0 || downs.Count >= maxThread)
                {
                    return;
                }
                loader = waits[0];
                waits.RemoveAt(0);
                // A loader disposed while waiting has nothing to download any more.
                if (loader.child_Dispose_b || loader.isDispose || loader.resData == null)
                {
                    continue;
                }
                d = new DownloadFile();
                d.downThreadIndex = ++threadIndex;
                d.logCall = ThreadManager.Instance().logQueue;
                downs.Add(d);
                downLoaders[d] = loader;
            }
            loader.startDownload(d);
            Thread downThread = new Thread(d.HandleLog);
            downThread.IsBackground = true;
            d.thread = downThread;
            downThread.Start();
        }
    }
}
