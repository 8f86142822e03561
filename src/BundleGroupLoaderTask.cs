/*
 * Keeps one BundleGroupLoader per resIdNoScene in a static dictionary and reuses it for repeat
 * requests. Removal either drops the entry without touching the loader, or disposes the loader now
 * or later. logs reports the count and each loader's log line.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleGroupLoaderTask : RalreLinMonoBehaviour {
	private static Dictionary<string,BundleGroupLoader> loaders = new Dictionary<string, BundleGroupLoader>();
	public BundleGroupLoaderTask () {
	}
	/// <summary>
	/// A reused loader gets the latest request as its resData. relive is called on new and reused
	/// loaders alike, so a loader taken out of use is brought back here.
	/// </summary>
	public static BundleGroupLoader newLoader( ResTempData url ){
		BundleGroupLoader bs ;
		if(loaders.ContainsKey(url.resIdNoScene)){
			bs = loaders[url.resIdNoScene];
		}else{
			bs = new BundleGroupLoader();
			loaders.Add(url.resIdNoScene,bs);
		}
		bs.resData = url;
		bs.relive ();
		return bs;
	}

	public static void removeLoaderByMyself(string url){
		if(loaders.ContainsKey(url)){
			loaders.Remove(url);
		}
	}
	
	/// <summary>
	/// Does not remove the dictionary entry itself. It disposes at once when immdel is set or the
	/// load type is LoadUserData, and otherwise through laterDispose. Unknown urls are ignored.
	/// </summary>
	public static void removeLoader(string url,bool immdel = false){
		if(loaders.ContainsKey(url)){
			if(immdel){
				loaders[url].Dispose(string.Empty, true);
			}else if(loaders[url].loadType == LoadType.LoadUserData){
				loaders[url].Dispose(string.Empty, true);
			}else{
				loaders[url].laterDispose(string.Empty);
			}
		}
	}
	public static List<string> logs(){
		List<string> ls = new List<string> ();
		ls.Add ("count:"+loaders.Count);
		foreach (var item in loaders) {
			ls.Add(item.Value.log());
		}
		return ls;
	}
}
