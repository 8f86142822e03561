/*
 * Stores data for a proxied GameObject and applies its order to renderer sorting; DelayDisposeObj
 * tracks when a cached object may be released.
 */
using System;
using UnityEngine;
using LuaInterface;
using DG.Tweening;


public class GameObjectProxy : SandyMonoBehaviour
{
	public GameObject gameObj;
	public String gameName;
	public int game_index;
	public int order;
	public bool isUIEffect;
	public GameObjectProxy ()
	{
	}

	public void reflashOrder(){
		if (isUIEffect) {
			
			var renders=GetComponentsInChildren<Renderer> ();
			foreach (var r in renders) {
				r.sortingOrder=order;
			}
		}
	}
}

public class DelayDisposeObj{
	public ISandyMonoCache mono;
	public GameObject gameObject;
	public int objCollectIndex;

	public static int delayDisposeTime=10;
	float frame;
	public void record(){
		frame = SandyTimeUtils.getRealTime ();
	}
	public bool ClearCachedArgs (float nowTime,ObjectTranslator trans)
	{
		// Clears both references and returns true once at least delayDisposeTime has passed since
		// record, measured with SandyTimeUtils.getRealTime.
		if (nowTime - frame >= delayDisposeTime) {
			mono=null;
			gameObject=null;
			return true;
		} 
		return false;
	}
}
