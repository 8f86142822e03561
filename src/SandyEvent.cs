/*
 * Carries a named event with up to five data slots and delivers it either to a C# delegate or, by
 * an integer proxy id, to a Lua function. When flag1 is true, Lua receives a cache index rather
 * than the event, and gets the event back through getCurrEvent.
 */
using UnityEngine;
using System.Collections.Generic;
public class SandyEvent {
	public static bool flag1 = true;
	public delegate void EventCallback(SandyEvent evt);  
	public EventCallback mCachedCallback; //c#回调
	public int mCachedCallbackProxyId; //Lua回调
	public int index; //防止冲掉
	public long time;
	public string name;

	public object data;	
	public object data2;	
	public object data3;	
	public object data4;	
	public object data5;	
	public object target;
	public object parent;
	public string sign;
	public object target2;


	private static int cacheEvt_total = 0;
	private static List<SandyEvent> cachelist = new List<SandyEvent>();
	public static int max_total = 10;
	
	 public SandyEvent(string n, object d = null,object d2 = null)
	{
		name = n;
		data = d;
		data2 = d2;
	}

    public void Execute(SandyEvent evt)
    {
		if (mCachedCallback != null) {
			if(mCachedCallback.Target is SandyMonoBehaviour){
				// A SandyMonoBehaviour target that answers false blocks delivery, and only a
				// warning is logged.
				if(!(mCachedCallback.Target as SandyMonoBehaviour).doEventListener()){
					SandyDebug.LogWarning("SandyEvent,",evt.name);
					return;
				}
			}
	        mCachedCallback(evt);
	    } else if (mCachedCallbackProxyId > 0) {
			if(flag1 == true){
		        SandyCallLuaTool.callLua("LuaDataProxy.callFunc_event", mCachedCallbackProxyId,cacheEvent(evt),sign);
			}else{
				SandyCallLuaTool.callLua("LuaDataProxy.callFunc_event", mCachedCallbackProxyId,evt,sign);
			}
	    }
	}
	private static int cacheEvent(SandyEvent evt){
		evt.index = ++cacheEvt_total;
		// Trimming happens before the add, so the static cache holds up to max_total + 1 events:
		// with 11 cached and max_total 10, the oldest is dropped and the new one added, leaving
		// 11.
		if(cachelist.Count > max_total){
			cachelist.RemoveAt(0);
		}
		cachelist.Add(evt);
		return evt.index;
	}
	public static SandyEvent getCurrEvent(int n){
		for(int i = 0;i < cachelist.Count;i++){
			if(cachelist[i].index == n){
				return cachelist[i];
			}
		}
		// Returns null once the event has been pushed out of the cache.
		return null;
	}
}
