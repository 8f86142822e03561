/*
 * Runs a list of ISandyRenderLoader items one after another. start resets the cursor, and
 * _startNext moves it forward. Items that are disposed or have an empty loadGroup are skipped. Any
 * other item gets an onCompleteEvent listener and startLoadInQueue, and its completion calls
 * _startNext again. Every item is cast to SandyComponent along the way.
 */
using UnityEngine;
using System.Collections.Generic;

public class SandyRenderLoader
{
	private List<ISandyRenderLoader> loaders = new List<ISandyRenderLoader>();
	public string group = string.Empty;
	public string scene;
	private ISandyRenderLoader current;
	/// <summary>
	/// Index of the item now loading, or -1 before the first.
	/// </summary>
	private int currentIndex;

	/// <summary>
	/// Frame of the last start, kept only outside release builds so that two starts within 5 frames
	/// log an error.
	/// </summary>
	private int reflashDataTime;
	public bool haveRunned;
	
	public SandyRenderLoader ()
	{
	}
	public void Dispose(){
		if(current != null){
			current.removeLoadInQueue();
		}
		loaders.Clear ();
		current = null;
	}
	public void add(ISandyRenderLoader sr){
		if(sr == null){
			return;
		}
		if((sr as SandyComponent).isDispose){
			return;
		}
		if(loaders.IndexOf(sr) == -1){
			loaders.Add(sr);
		}
	}
	private void onLoadEnd (SandyEvent evt)
	{
		_startNext();
	}
	public void start(){
		if(!ToolUtils.isRelease()){
			if(reflashDataTime > 0 && SandyTimeUtils.frameCount() - reflashDataTime <=5){
				SandyDebug.LogError(new object[]{"SandyRenderLoader too much", group});
			}
			reflashDataTime = SandyTimeUtils.frameCount();
		}
		SandyDebug.Log (new object[]{"start group queue",group});
		currentIndex = -1;
		haveRunned = true;
		_startNext();
	}
	public void remove(ISandyRenderLoader rs){
		int index = loaders.IndexOf(rs);
		loaders.Remove(rs);
		// Removing at or before the cursor moves later items left. The decrement keeps the next
		// step on the right item: with the cursor at 2, removing index 0 sets it to 1, and the
		// item that was at 3 runs next from index 2.
		if(index != -1 && index <= currentIndex){
			currentIndex--;
		}
		if(current != null && current == rs){
			current.removeLoadInQueue();
		}
	}
	private void _startNext(){
		current = null;
		if(loaders.Count == 0){
			return;
		}
		currentIndex ++;
		if(currentIndex >= loaders.Count){
			return;
		}
		current = loaders[currentIndex];
		// Skipped items recurse once each, so a long run of disposed or group-less items deepens
		// the call stack.
		if((current as SandyComponent).isDispose){
			_startNext();
			return;
		}
		if(string.IsNullOrEmpty((current as SandyComponent).loadGroup)){
			_startNext();
		}else{
			(current as SandyComponent).addEventListener(SandyEventEnum.onCompleteEvent,new SandyEvent.EventCallback(onLoadEnd));
			current.startLoadInQueue();
		}
	}
	/// <summary>
	/// Unhooks each item from onLoadEnd and resets the cursor. Items stay in the list, so the next
	/// start begins at the first one again.
	/// </summary>
	public void stop(){
		for(int i=0;i<loaders.Count;i++){
			(loaders[i] as SandyComponent).removeEventListener(SandyEventEnum.onCompleteEvent,new SandyEvent.EventCallback(onLoadEnd));
		}
		current = null;
		currentIndex = -1;
	}
}
