/*
 * Loads a list of SandyLoadQueueData one item at a time through a single SandyLoader,
 * re-dispatching its progress, completion and error as the queue's own events. An item ends on
 * completion, on error, or, if overtime is positive, on a timeout reported as completion without
 * data. The queue then moves to the next item, after a delay of loadStep if that is positive.
 * onAllCompleteEvent follows the last item.
 */
using System;
using System.Collections.Generic;
using System.Collections;

public class SandyLoadQueue : RalreLinMonoBehaviour
{
	List<SandyLoadQueueData> url_a;
	int loadIndex;
	SandyLoader loader;
	/// <summary>
	/// Items (by index) already finished by completion, error or timeout, so a late second signal
	/// for the same item is ignored instead of advancing the queue twice.
	/// </summary>
	ArrayList endResls = new ArrayList();
	int time_n,time_n2;
	/// <summary>
	/// Per-item timeout passed to setTimeout; zero or less disables it.
	/// </summary>
	public float overtime;
	public float loadStep;

	public SandyLoadQueue()
	{    
	}

	public void add(SandyLoadQueueData d)
	{
		if(url_a==null)
		{
			url_a = new List<SandyLoadQueueData>();
		}
		url_a.Add(d);
	}

	/// <summary>
	/// Needs the list to exist, via add or load; true once the index has passed the last item.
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
		// An empty list finishes at once, without unloading whatever was queued before.
		if(a.Count==0)
		{
			dispatchEvent(SandyEventEnum.onAllCompleteEvent);
			return;
		}
		// unload clears url_a in place, so a list that is already the queue is detached first
		// to keep its entries.
		if(a==url_a)
		{
			url_a = null;
		}
		unload();
		url_a = a;
		startLoad(a[loadIndex]);
	}

	/// <summary>
	/// Restarts the current list from the first item, reusing the existing loader and its
	/// listeners.
	/// </summary>
	public void load()
	{
		loadIndex = 0;
		endResls.Clear();
		if(url_a==null)
		{
			return;
		}
		if(url_a.Count==0)
		{
			return;
		}
		startLoad(url_a[loadIndex]);
	}

	void startLoad(SandyLoadQueueData s)
	{
		if(loader==null)
		{
			loader = new SandyLoader();
			loader.addEventListener(SandyEventEnum.onProgressEvent,onLoaderProgress,string.Empty);
			loader.addEventListener(SandyEventEnum.onCompleteEvent,onLoaderComplete,string.Empty);
			loader.addEventListener(SandyEventEnum.onErrorEvent,onLoadError,string.Empty);
		}
		if(overtime>0)
		{
			// Only one timeout is live: the previous item's timer is cancelled before a new one is
			// armed.
			clearSetTimeout(time_n);
			time_n = setTimeout(overTimeEnd,overtime,"SandyLoadQueue");
		}
		loader.load(s);
	}

	void overTimeEnd(params object[] args)
	{
		if(endResls.IndexOf(loadIndex)!=-1)
		{
			return;
		}
		endResls.Add(loadIndex);
		SandyEvent s = new SandyEvent(SandyEventEnum.onCompleteEvent,null,null);
		dispatchEvent(s);

		if(loadStep>0)
		{
			time_n2 = TimeManager.Instance().setTimeout(startNextLoad,loadStep,"SandyLoadQueue");
		}
		else
		{
			startNextLoad();
		}
	}

	public void unload()
	{
		loadIndex = 0;
		endResls.Clear();
		clearSetTimeout(time_n);
		clearSetTimeout(time_n2);
		if(loader!=null)
		{
			loader.unload();
			loader.removeAllEventListener();
		}
		loader=null;
		if(url_a!=null)
		{
			url_a.Clear();
		}
	}

	void startNextLoad(params object[] args)
	{
		// After unload the loader is null, so a delayed step that still fires does nothing.
		if(loader==null)
			return;
		loadIndex++;
		if(loadIndex >= url_a.Count)
		{
			dispatchEvent(SandyEventEnum.onAllCompleteEvent);
			return;
		}
		else
		{
			startLoad(url_a[loadIndex]);
		}
	}

	public string getLoadError()
	{
		return loader.getError();
	}

	void onLoaderProgress(SandyEvent evt)
	{
		SandyEvent s = new SandyEvent(SandyEventEnum.onProgressEvent,null,null);
		// The overall fraction is finished items plus the current item's fraction, each over the
		// count. With 4 items at index 1 and item progress 0.5, 1/4 + 0.5/4 = 0.375, shown as
		// "37.50%(2/4)".
		s.data2 = Convert.ToSingle(Convert.ToDouble(loadIndex)/Convert.ToDouble(url_a.Count) + Convert.ToDouble(evt.data)/Convert.ToDouble(url_a.Count));
		s.data = string.Format("{0:F}", double.Parse(s.data2.ToString())*100) + "%" + "("+(loadIndex+1)+"/"+url_a.Count+")";
		dispatchEvent(s);
	}

	void onLoadError(SandyEvent evt)
	{
		if(endResls.IndexOf(loadIndex)!=-1)
		{
			return;
		}
		endResls.Add(loadIndex);
		clearSetTimeout(time_n);
		dispatchEvent(SandyEventEnum.onErrorEvent);
		if(loadStep>0)
		{
			time_n2 = TimeManager.Instance().setTimeout(startNextLoad,loadStep,"SandyLoadQueue");
		}
		else
		{
			startNextLoad();
		}
	}

	void onLoaderComplete(SandyEvent evt)
	{
		if(endResls.IndexOf(loadIndex)!=-1)
		{
			return;
		}
		endResls.Add(loadIndex);
		clearSetTimeout(time_n);

		SandyEvent s = new SandyEvent(SandyEventEnum.onCompleteEvent,null,null);
		s.target = evt.target as SandyLoader;
		s.data = (evt.target as SandyLoader).resData;

		dispatchEvent(s);
		if(loadStep>0)
		{
			time_n2 = TimeManager.Instance().setTimeout(startNextLoad,loadStep,"SandyLoadQueue");
		}
		else
		{
			startNextLoad();
		}
	}
}

public class SandyLoadQueueData:ResTempData
{
	public ISandyRoleBase bindRole;
}
