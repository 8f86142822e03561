/*
 * Starts unzip workers on background threads and keeps them in a static list so killsAllDown can
 * stop them all. unzip runs a SandyUnzip from a source to a client path. unzipToCache and
 * unzipToCacheNew run cache unpackers on a client path or on bytes taken from a SandyLoader; the
 * New variant also passes a LuaState. Each worker gets the queues c1, c2 and c3 as its progress,
 * complete and error calls, plus the manager's log queue.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LuaInterface;

public class UnZipThread
{
	public string httpURL;
	public string clientURL;
    /// <summary>
    /// Every started worker is added here. Workers leave the list only through removeDownThread or
    /// killsAllDown.
    /// </summary>
    private static List<ThreadBase> downs = new List<ThreadBase>();

	public UnZipThread()
	{
	}

    public static void removeDownThread(ThreadBase d)
    {
        downs.Remove(d);
    }

    /// <summary>
    /// 强迫所有解压线程中断
    /// </summary>
    public static void killsAllDown()
    {
        for (int i = 0; i < downs.Count; i++)
        {
            downs[i].killThread();
        }
        downs.Clear();
    }

	public void unzip(string http, string clien = "", RequestMessageQueue c1 = null, RequestMessageQueue c2 = null, RequestMessageQueue c3 = null)
	{
		// The URLs are stored on this object as well as copied to the worker.
		httpURL = http;
		clientURL = clien;

        SandyUnzip d = new SandyUnzip();
        d.httpURL = httpURL;
        d.clientURL = clientURL;
        d.progressCall = c1;
        d.completeCall = c2;
        d.errorCall = c3;
        d.logCall = ThreadManager.Instance().logQueue;
        Thread httpThread = new Thread(d.UnZipFile);
        httpThread.IsBackground = true;
        d.thread = httpThread;
        httpThread.Start();

        downs.Add(d);
	}

    public void unzipToCache(string client, RequestMessageQueue c1 = null, RequestMessageQueue c2 = null, RequestMessageQueue c3 = null,SandyLoader loader = null)
    {
        SandyDebug.Log("unzipToCache 1");
        UnzipToCache d = new UnzipToCache();
        if (ToolUtils.isMacEditor() || ToolUtils.isIphone())
        {
            client = client.Replace("file:///","/");
        }
        d.clientURL = client;
        d.progressCall = c1;
        d.completeCall = c2;
        d.errorCall = c3;
        SandyDebug.Log("unzipToCache 2");
        d.logCall = ThreadManager.Instance().logQueue;
        SandyDebug.Log("unzipToCache 3");
        if (loader != null)
        {
            // With a loader, its password and bytes are handed to the worker and its clientURL
            // replaces the client argument. The loader's cached bytes are cleared after the
            // handover.
            d.Password = loader.resData.Password;
            d.streamBytes = loader.getBytes();
            loader.clearCacheBytes();
            d.clientURL = loader.resData.clientURL;
        }
        Thread httpThread = new Thread(d.unzip);
        httpThread.IsBackground = true;
        d.thread = httpThread;
        SandyDebug.Log("unzipToCache 4");
        httpThread.Start();
        SandyDebug.Log("unzipToCache 5");
        // The worker is added after Start, so it may already be running before it is listed.
        downs.Add(d);
    }

    public void unzipToCacheNew(string client, RequestMessageQueue c1 = null, RequestMessageQueue c2 = null, RequestMessageQueue c3 = null, SandyLoader loader = null)
    {
        SandyDebug.Log("unzipToCacheNew 1");
        UnzipToCacheNew d = new UnzipToCacheNew();
        if (ToolUtils.isMacEditor() || ToolUtils.isIphone())
        {
            client = client.Replace("file:///", "/");
        }
        d.clientURL = client;
        d.progressCall = c1;
        d.completeCall = c2;
        d.errorCall = c3;
        // This variant also gets the LuaState returned by getLuaStateNew.
        d.luaState = LuaScriptMgr.Instance.getLuaStateNew();
        SandyDebug.Log("unzipToCacheNew 2");
        d.logCall = ThreadManager.Instance().logQueue;
        SandyDebug.Log("unzipToCacheNew 3");
        if (loader != null)
        {
            d.Password = loader.resData.Password;
            d.streamBytes = loader.getBytes();
            loader.clearCacheBytes();
            d.clientURL = loader.resData.clientURL;
        }
        Thread httpThread = new Thread(d.unzip);
        httpThread.IsBackground = true;
        d.thread = httpThread;
        SandyDebug.Log("unzipToCacheNew 4");
        httpThread.Start();
        SandyDebug.Log("unzipToCacheNew 5");
        downs.Add(d);
    }
}
