/*
 * Loads a list of SandyLoadQueueData one item at a time through a single reused SandyAssetLoader,
 * passing on its progress, complete and error events as the queue's own. Each item finishes once,
 * by completion, error or the optional overtime timeout, and then the next item starts at once or
 * after loadStep via TimeManager. onAllCompleteEvent fires when the index passes the end of the
 * list.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SandyAssetLoadQueue:RalreLinMonoBehaviour
{
    /// <summary>
    /// Items (by index) already finished. Complete, error and timeout can all fire for the same item,
    /// and only the first one advances the queue.
    /// </summary>
    System.Collections.ArrayList endResls = new System.Collections.ArrayList();
    List<SandyLoadQueueData> url_a;
    /// <summary>
    /// Index of the item loading now; isLoadEnd and the progress text are based on it.
    /// </summary>
    int loadIndex = 0;
    SandyAssetLoader loader = null;
    int time_n = 0;
    public float overtime = 0;
    public float loadStep = 0;

    public void add(SandyLoadQueueData d)
    {
        if(url_a == null)
        {
            url_a = new List<SandyLoadQueueData>();
        }
        url_a.Add(d);
    }
    /// <summary>
    /// Needs url_a to have been set by add or load.
    /// </summary>
    public bool isLoadEnd()
    {
        if(loadIndex >= url_a.Count)
        {
            return true;
        }
        return false;
    }
    public void load(List<SandyLoadQueueData> a)
    {
        SandyDebug.loadLog("startloadQueue:"+a.Count);
        url_a = a;
        loadIndex = 0;
        endResls.Clear();
        if(a.Count == 0)
        {
            dispatchEvent(SandyEventEnum.onAllCompleteEvent);
            return;
        }
        startLoad(a[loadIndex]);
    }
    /// <summary>
    /// Restarts from the first item of the list built with add; unlike load(list), a null or empty
    /// list returns without dispatching onAllCompleteEvent.
    /// </summary>
    public void load()
    {
        loadIndex = 0;
        endResls.Clear();
        if(url_a == null)
        {
            return;
        }
        if(url_a.Count == 0 )
        {
            return;
        }
        startLoad(url_a[loadIndex]);
    }

    /// <summary>
    /// Listeners are attached only when the loader is created; each start clears the previous
    /// timeout before setting a new one, so at most one timeout is pending.
    /// </summary>
    void startLoad(SandyLoadQueueData s)
    {
        if(loader == null)
        {
            loader = new SandyAssetLoader();
            loader.addEventListener(SandyEventEnum.onProgressEvent, onLoaderProgress);
            loader.addEventListener(SandyEventEnum.onCompleteEvent, onLoaderComplete);
            loader.addEventListener(SandyEventEnum.onErrorEvent, onLoadError);
        }
        if(overtime > 0)
        {
            clearSetTimeout(time_n);
            time_n = setTimeout(overTimeEnd, overtime, "SandyLoadQueue");
        }
        loader.load(s);
    }
    /// <summary>
    /// Dispatches onCompleteEvent with null data, so listeners get no resData for an item that
    /// timed out.
    /// </summary>
    void overTimeEnd(params object[] args)
    {
        if (endResls.IndexOf(loadIndex) != -1)
        {
            return;
        }
        endResls.Add(loadIndex);
        SandyEvent s = new SandyEvent(SandyEventEnum.onCompleteEvent,null,null);
        dispatchEvent(s);
        if(loadStep > 0)
        {
            TimeManager.Instance().setTimeout(startNextLoad, loadStep, "SandyAssetLoadQueue");
        } else
        {
            startNextLoad();
        }
        
    }
    /// <summary>
    /// Cancels the pending timeout, detaches and drops the loader so the next startLoad creates a
    /// new one, and clears url_a, which is the same list object a caller passed to load(list).
    /// </summary>
    public void unload()
    {
        clearSetTimeout(time_n);
        if(loader !=null)
        {
            loader.unload();
            loader.removeAllEventListener();
        }
        loader = null;
        if(url_a != null)
        {
            url_a.Clear();
        }
    }
    void startNextLoad(params object[] args)
    {
        loadIndex++;
        if(loadIndex >= url_a.Count)
        {
           dispatchEvent(SandyEventEnum.onAllCompleteEvent);
           return;
        }
        startLoad(url_a[loadIndex]);
    }

    public string getLoadError()
    {
        return string.Empty;
    }

    void onLoaderProgress(SandyEvent evt)
    {
        SandyEvent s= new SandyEvent(SandyEventEnum.onProgressEvent,null,null);
        // Overall progress is (loadIndex + item fraction) / count: item 2 of 4 (loadIndex 1) half
        // done gives (1 + 0.5) / 4 = 0.375, shown as "37.50%(2/4)".
        s.data2 = Convert.ToSingle(Convert.ToDouble(loadIndex) / Convert.ToDouble(url_a.Count) + Convert.ToDouble(evt.data) / Convert.ToDouble(url_a.Count));
        s.data = string.Format("{0:F}",(double.Parse( s.data2.ToString())*100d)) + "%(" + (loadIndex+1) + "/" + url_a.Count + ")";
        dispatchEvent(s);
    }

    /// <summary>
    /// Dispatched with no data; the queue then moves on, so one failed item does not stop the rest.
    /// </summary>
    void onLoadError(SandyEvent evt)
    {
        if (endResls.IndexOf(loadIndex) != -1)
        {
            return;
        }
        endResls.Add(loadIndex);
        clearSetTimeout(time_n);
        dispatchEvent(SandyEventEnum.onErrorEvent);
        if(loadStep > 0)
        {
            TimeManager.Instance().setTimeout(startNextLoad, loadStep, "SandyAssetLoadQueue");
        }
        else
        {
        startNextLoad();
        }
    }

    void onLoaderComplete(SandyEvent evt)
    { 
        if (endResls.IndexOf(loadIndex) != -1)
        {
            return;
        }
        endResls.Add(loadIndex);
        clearSetTimeout(time_n);

        SandyEvent a = new SandyEvent(SandyEventEnum.onCompleteEvent,null,null);
        a.target = evt.target as SandyAssetLoader;
        // The loader's resData is passed on as the event data.
        a.data = (evt.target as SandyAssetLoader).resData;
        dispatchEvent(a);
        if(loadStep > 0)
        {
            TimeManager.Instance().setTimeout(startNextLoad, loadStep, "SandyAssetLoadQueue");
        }
        else
        {
        startNextLoad();
    }
    }
}
