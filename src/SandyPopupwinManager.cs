/*
 * Keeps a single manager that opens, stacks and closes popup windows under three UI layers built
 * from one container asset: an ordinary layer, a top layer and a confirm layer. An open request is
 * queued while the layer is hidden and rejected if its sign is already open or pending. Otherwise
 * it loads the popup's atlases one after another, instantiates the popup or reuses a preloaded
 * instance, and registers it in pop_a. Registration sorts the popup, places or hides the dimming
 * mask texture and keeps the newest confirm popup in front, then hands the popup to the caller or
 * Lua and sends show events. Closing reverses this: it unregisters the popup, restores the mask
 * and the newest remaining popup, releases its scene resources and sends hide events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// The Update override does only one thing: the periodic disposal of cached popup cells.
/// </summary>
public class SandyPopupwinManager:SandyManaBase {

	/// <summary>
	/// Created lazily by Instance. The container fields below are static, so every instance shares
	/// them.
	/// </summary>
	private static SandyPopupwinManager sinstance;
	public static SandyPanel confirmPopContainer;
	static float maxModelAlpha = .8f;
	/// <summary>
	/// Set true only when a modal popup is placed with no confirm popup above it, and reset to
	/// false on every close even if other modal popups stay open.
	/// </summary>
	public static bool isModel = false;
	public static SandyPanel popwinContainer;
	/// <summary>
	/// Starts true and nothing in this class reassigns it, so closing always unregisters and
	/// disposes the popup, and laterShow never calls show.
	/// </summary>
	static bool immediateDispose = true;
	/// <summary>
	/// Incremented for each accepted open request before loading starts and decremented on each
	/// close, so it also counts popups that are still loading.
	/// </summary>
	private int showPopupTotal = 0;
	/// <summary>
	/// While true, openPopupwin stores requests in later_pop instead of opening them;
	/// showPopContainer clears it and replays them.
	/// </summary>
	public static bool hidePopContainer = false;
	private SandyPanel modelContainer;
	private SandyPanel modelText;
	private SandyPanel topModelText;
	private SandyPanel confModelText;
	private SandyPanel topCont;
	private GameObject uiLoading;
	/// <summary>
	/// Open popups keyed by popSignTot. Entries are added only in createResEnd, once the object
	/// exists, and removed by _closePopupwin.
	/// </summary>
	private Dictionary<string, SandyPopupwin> pop_a = new Dictionary<string, SandyPopupwin> ();
	/// <summary>
	/// Signs of non-confirm popups whose open has started but whose object is not yet registered.
	/// Confirm popups never enter this list.
	/// </summary>
	private List<string> pending_pop = new List<string> ();
	/// <summary>
	/// Requests received while hidePopContainer was true, replayed in order by showPopContainer.
	/// </summary>
	private List<SandyPopupwinData> later_pop = new List<SandyPopupwinData> ();
	 

	/// <summary>
	/// Shared counter, pre-incremented, so the first popup gets id 1 and any real id beats the
	/// start value 0 used in getMaxConfirmPopId.
	/// </summary>
	private static int popId = 0;
	/// <summary>
	/// popSignTot of the popup that currently owns the 3D scene, or empty when there is none.
	/// </summary>
	private static string have3DScenePopSign = string.Empty;
	/// <summary>
	/// popSign of every popup that has finished creating at least once, each added only once.
	/// </summary>
	private ArrayList loadCompleteXMLPops = new ArrayList(); 
	/// <summary>
	/// Inactive instances preloaded by cachePopwin, keyed by popSign. loadPopwinAB uses such an
	/// instance instead of loading, and closing the popup drops the entry.
	/// </summary>
	private Dictionary<string,GameObject> cachePops 
		= new Dictionary<string,GameObject>();
	

	public SandyPopupwinManager ()
	{
		// Without a UI root the containers cannot be parented, so construction leaves them unset
		// and initCont has to run later.
		if (SandyCore.uiRoot == null) {
			return;
		}
		initCont ();
	}


	public static SandyPopupwinManager Instance ()
	{
		if (sinstance == null) {
			sinstance = new SandyPopupwinManager ();
		}
		return sinstance;
	}

	public void initCont ()
	{
		// popwinContainer is static, so once any instance has built the containers this returns at
		// once.
		if (popwinContainer != null) {
			return;
		}
		// createContainer must run before createModelContainer, which looks up the Texture child
		// of popwinContainer.
		createContainer ();
		createModelContainer ();
		createTopCont ();
		ResTempData res = SandyUITools.createResData ();
		res.assetId = "sandy/container/popupContainer";
		res.parent = null;
		GameObject go = SandyGameCache.immediateCreateFromRes (res);
		go.name = "confirmPopContainer";
		addChildInRoot (go);
		// The confirm layer's own mask starts hidden; getConfModelTexture finds it later by path.
		go.transform.Find ("Texture").gameObject.SetActive (false);
		confirmPopContainer = go.GetComponent<SandyPanel> ();
		SandyUITools.BringForward (confirmPopContainer.gameObject);
	}

	public int getShowPopupTotal ()
	{
		return showPopupTotal;
	}

	void createContainer ()
	{
		
		if (popwinContainer == null) {
			ResTempData res = SandyUITools.createResData ();
			res.assetId = "sandy/container/popupContainer";
			res.parent = null;
			GameObject go = SandyGameCache.immediateCreateFromRes (res);
			go.name = "popwinContainer";
			addChildInRoot (go);
			popwinContainer = go.GetComponent<SandyPanel> ();
			
			SandyUITools.BringForward (popwinContainer.gameObject);
			
		}
	}
	

	public void showPopContainer ()
	{
		hidePopContainer = false;
		if (popwinContainer != null) {
			popwinContainer.gameObject.SetActive (true);
		}
		// hidePopContainer is already false here, so each replayed request goes on to open instead
		// of being queued again.
		for (int i = 0; i < later_pop.Count; i++) {
			openPopupwin (later_pop [i]);
		}
		later_pop.Clear ();
	}


	private void createModelContainer ()
	{
		if (modelContainer == null) {
			// The mask for ordinary popups is the Texture child of the popwin container, and it
			// stays hidden until a modal popup needs it.
			modelContainer = popwinContainer.transform.Find ("Texture").GetComponent<SandyPanel> ();
			
			modelContainer.hide ();
		}
	}


	public SandyPanel getModelTexture ()
	{
		if (modelText == null) {
			modelText = GameObject.Find ("UI Root/popwinContainer/Texture").gameObject.GetComponent<SandyPanel> ();
		}
		return modelContainer;
	}
	
	public SandyPanel getTopModelTexture ()
	{
		if (topModelText == null) {
			topModelText =  GameObject.Find ("UI Root/topContainer/Texture").gameObject.GetComponent<SandyPanel> ();
		}
		return topModelText;
	}
	
	/// <summary>
	/// The path lookup runs once and is cached. It depends on the container name set in initCont.
	/// </summary>
	public SandyPanel getConfModelTexture ()
	{
		if (confModelText == null) {
			confModelText =  GameObject.Find ("UI Root/confirmPopContainer/Texture").gameObject.GetComponent<SandyPanel> ();
		}
		return confModelText;
	}
	
	/// <summary>
	/// True when any of the three layer masks is itself active, checked in the order popwin, top,
	/// confirm.
	/// </summary>
	public bool getTextureVisbile ()
	{
		if (getModelTexture ().gameObject.activeSelf) {
			return true;
		}
		if (getTopModelTexture ().gameObject.activeSelf) {
			return true;
		}
		if (getConfModelTexture ().gameObject.activeSelf) {
			return true;
		}
		return false;
	}
	

	public bool checkModelShow ()
	{
		return modelContainer.isShow ();
	}
	
	public int getPopTotal ()
	{
		// Counts non-confirm popups that are open or still loading by taking the larger of the two
		// numbers; for example, 2 open and 3 pending gives 3.
		return Mathf.Max (getPopTotal2 (), pending_pop.Count);
	}
	

	public int getPendingTotal ()
	{
		return pending_pop.Count;
	}
	
	/// <summary>
	/// Resolves the class by name and adds it as a component. The result is null when the added
	/// component is not a SandyMonoBehaviour.
	/// </summary>
	protected SandyMonoBehaviour registerBehaviour (GameObject ob, string cl)
	{
		return ob.AddComponent (System.Type.GetType (cl)) as SandyMonoBehaviour;
	}


	//cachePops
	private static Dictionary<string,SandyPopupwinCache> cachePops2 = new Dictionary<string,SandyPopupwinCache>();
	/// <summary>
	/// Cells waiting to be disposed; disposePopUpdate releases them once they have waited long
	/// enough.
	/// </summary>
	public static List<SandyPopupCell> cachePopcells = new List<SandyPopupCell>();

	/// <summary>
	/// cachePops2 groups cells by popCls and creates the group the first time a cell is added for
	/// that class.
	/// </summary>
	public static void addPopCache(string pop, SandyPopupCell cell){
		if (!cachePops2.ContainsKey (pop)) {
			var c = new SandyPopupwinCache ();
			c.popCls = pop;
			cachePops2.Add (pop, c);
		} 
		cachePops2 [pop].add (cell);  
	}
	/// <summary>
	/// Disposes the cells grouped under the popup's class, then the popup itself, then drops the
	/// group so a later open starts a new one.
	/// </summary>
	private static void disposePopwin(SandyPopupwin p){
		string k = p.popData.popCls;
		if(cachePops2.ContainsKey(k)){
			cachePops2[k].disposePopwin();
		}
		p.Dispose ();
		
		cachePops2.Remove(k);
		
	}

	/// <summary>
	/// Frame counter for disposePopUpdate; with a target frame rate of 30, the scan runs on every
	/// 30th Update.
	/// </summary>
	int disposePopUpdate_n = 0;
	private void disposePopUpdate(){
		this.disposePopUpdate_n += 1;
		if (this.disposePopUpdate_n >= SandyEngConfig.targetFrameRate) {
			this.disposePopUpdate_n = 0;
			var cur = SandyTimeUtils.getRealTime();
			for(int i = 0; i < cachePopcells.Count; i++){
				// A cell is disposed once SandyTimeUtils.getRealTime is more than 1 past its
				// disposeTime. The break limits each scan to one cell, which also keeps RemoveAt
				// from shifting indices under the loop.
				if(cur - cachePopcells[i].disposeTime>1){
					cachePopcells[i].Dispose();
					cachePopcells.RemoveAt(i);
					break;
				}
			}
		}
		
	}

	/// <summary>
	/// Starts an open and always returns null. The popup arrives later through the data callback,
	/// the Lua proxy or popupwinShowEvent.
	/// </summary>
	public SandyPopupwin openPopupwin (SandyPopupwinData d)
	{
		RalreLinMonoBehaviour.trace("---create---", d.popSign);
		if (hidePopContainer) {
			popwinContainer.gameObject.SetActive(false);
			later_pop.Add (d);
			return null;
		}
		// A sign that is already registered is ignored, and a non-confirm sign that is still
		// loading is rejected below, so one sign is not created twice.
		var m = this.getPopupwin (d.popSignTot);
		if (m != null) {
			return null;
		} 

		if (!d.isConfirm) {
			if (pending_pop.IndexOf (d.popSignTot) != -1) {
				RalreLinMonoBehaviour.LogWarning ("pop is in pend", d.popSignTot);
				return null;
			}
		} else {
			// A confirm popup re-enables input and hides any full-screen mask before it loads.
			SandyInputManager.Instance().enabled = true;
			sendAppEvent(SandyEventEnum.hideFullModelEvent);
		}
		showPopupTotal++;
		d.popId = ++popId;
		
		// Non-confirm popups stay pending until createResEnd registers them; confirm popups record
		// their id in popTot instead.
		if (!d.isConfirm) {
			pending_pop.Add (d.popSignTot);//wait
		} else {
			d.popTot = popId;
		}
		ResManager.registerScene(d.popCls, false);
		// Atlas loading is a chain indexed by loadingPopAtlas, so it restarts at the first entry.
		d.loadingPopAtlas = 0;
		loadPopwinAtlas (d);
		return null;
	}

	void loadPopwinAtlas(SandyPopupwinData d){
		// With no atlases, the popup object is created straight away.
		if (d.popAtlas.Count == 0) {
			loadPopwinAB(d);
			return;
		}
		var url = (string)d.popAtlas [d.loadingPopAtlas];
		var urls = url.Split ('/');
		// The atlas name is the last path segment; for example, ui/atlas/common gives common.
		var atlasName = urls [urls.Length - 1]; 
		ResTempData dd2 = SandyUITools.createResData ();
		dd2.url = url;
		dd2.data = d; 
		dd2.atlas = atlasName; 
		dd2.scene = d.popCls;
		dd2.userResourcesLoad = true;
		dd2.async = false;
		dd2.forceUserResouces = d.forceUserResouces;
		dd2.checkURLBool = d.checkURLBool;

		var load = new SandyLoader ();
		// Errors go to the same handler as success, so a failed atlas still advances the chain and
		// the popup is created anyway.
		load.addEventListener (SandyEventEnum.onCompleteEvent, 
		                      onLoaderComplete);
		load.addEventListener (SandyEventEnum.onErrorEvent, 
		                      onLoaderComplete);
		load.load (dd2);
	}
	void onLoaderComplete(SandyEvent evt ){
		var loader = evt.target as SandyLoader;
		SandyPopupwinData d = loader.resData.data as SandyPopupwinData; 
		// Moves to the next atlas. With 2 atlases, the first completion loads index 1, and the
		// second brings the index to 2 and creates the popup.
		d.loadingPopAtlas++;
		if (d.loadingPopAtlas >= d.popAtlas.Count) {
			loadPopwinAB (d); 
		} else {
			loadPopwinAtlas (d);
		} 
	}

	void loadPopwinAB(SandyPopupwinData d){

		ResTempData dd = SandyUITools.createResData ();
		dd.assetId = d.popSign;
		dd.scene = d.popCls;
		dd.data = d;
		dd.async = false;
		dd.type = U3dObjectEnum.Gameobject_t;
		// Confirm and top popups are parented under the confirm container; all others go under the
		// popwin container.
		if (d.isConfirm || d.isTop) {
			dd.parent = confirmPopContainer.transform;
		} else {
			dd.parent = popwinContainer.transform;
		}
		dd.userResourcesLoad = true;
		// The caller's callback is kept in dataCallback2 because createResEnd takes over
		// dataCallback; laterShow2 calls it later.
		dd.dataCallback2 = d.dataCallback;
		dd.dataCallback = createResEnd;
		dd.dataProxyId = d.dataProxyId;
		dd.forceUserResouces = d.forceUserResouces;
		dd.checkURLBool = d.checkURLBool;
		// A preloaded instance from cachePopwin is used at once, without loading.
		if (cachePops.ContainsKey (d.popSign)) {
			createResEnd (cachePops [d.popSign], dd);
		} else {
			SandyGameCache.createFromRes (dd);
		}

	}

	/// <summary>
	/// Completes an open: it checks the component, applies the confirm and 3D-scene rules, sorts
	/// the popup, places the mask and registers the popup before passing it to laterShow2.
	/// </summary>
	void createResEnd (object obj, ResTempData dd)
	{
		GameObject ob = obj as GameObject;
		ob.SetActive (true);
		SandyPopupwinData d = dd.data as SandyPopupwinData;
		SandyPopupwin p = null;
		p = ob.GetComponent<SandyPopupwin> ();
		// Without a SandyPopupwin component, the open stops here.
		if (p == null) {
			SandyDebug.LogError ("not add SandyPopupwin");
			return;
		}
		// A confirm popup's popSignTot must contain confirmWin; otherwise the popup is not
		// registered.
		if (p.isConfirm) {
			if (d.popSignTot.IndexOf ("confirmWin") == -1) {
				SandyDebug.LogError ("confirmWin error1"); 
				return;
			}
		}
		if (loadCompleteXMLPops.IndexOf (d.popSign) == -1) {
			loadCompleteXMLPops.Add (d.popSign);
		}
		// Confirm popups are always modal, and hideUI is turned off when no ordinary popup is
		// open.
		if (p.isConfirm) {
			p.isModel = true;
			if (getNoConfirmPopTotal () == 0) {
				p.hideUI = false;
			}
		}
		// A 3D-scene popup closes every ordinary popup before it is added to pop_a, so it is not
		// among those closed. It never dims the screen itself.
		if (p.have3DScene) {
			if (!string.IsNullOrEmpty (have3DScenePopSign)) {
				SandyDebug.LogWarning ("have 3dscene in now");
			}
			have3DScenePopSign = d.popSignTot;
			closeAllPopWins ();
			p.isModel = false;
		}
		p._forceShow = true;
		p.popData = d;
		
		// The frame count serves as the open time for the getNewest lookups used when a popup
		// closes.
		p.popData.startTime = Time.frameCount;
		if (!p.isConfirm) {
			SandyPopwinSort.sort (p);
		} else {
			SandyPopwinSort.sortConfirm (p);
		}
		
		SandyPanel tex = null;
		if (p.isConfirm) {
			tex = getConfModelTexture ();
		} else {
			tex = getModelTexture ();
		}
		// For a modal popup with no confirm popup open, the mask is shown and sorted against the
		// popup's panel, at alpha 1 for a 3D scene or at the popup's own alpha otherwise. When a
		// confirm popup is open, the mask and then that confirm popup are brought forward, so the
		// confirm popup stays on top.
		if (p.isModel) {
			SandyPopupwin maxPop = getMaxConfirmPopId ();
			if (maxPop == null) {

				isModel = true;
				tex.show(false);
				if (p.have3DScene) {
					tex.alpha = 1;
				} else {
					tex.alpha = p.modelContainerAlpha;
				}
				SandyPopwinSort.sortModelContianer (tex, p.panel); 
				SandyUITools.BringForward (tex.gameObject);
			} else {
				SandyUITools.BringForward (tex.gameObject);
				SandyUITools.BringForward (maxPop.gameObject);

			}
		} else {
			// A non-modal popup hides the mask unless an active modal popup is still open.
			SandyPopupwin modelPop = getModelPopWin ();
			if (modelPop == null) {
				tex.hide ();
			}
		}
		
		// For ordinary popups, a positive sortOrder in the request overrides the order chosen by
		// the sort.
		if (!p.isConfirm && p.popData.sortOrder > 0) {
			p.sortingOrder = p.popData.sortOrder;
		}
		SandyUITools.BringForward (p.gameObject);
		// Dictionary.Add throws on an existing key, which the sign checks in openPopupwin are
		// there to prevent.
		pop_a.Add (d.popSignTot, p);
		if (pending_pop.Contains (d.popSignTot)) {
			pending_pop.Remove (d.popSignTot);
		}
		
		RalreLinMonoBehaviour.trace("create pop , ", d.popSignTot,d.popCls, p.popData.showNPC, p.have3DScene, p.isModel, pending_pop.Count);

		if (d.isConfirm) {
			RalreLinMonoBehaviour.trace("SandyConfirmWinData", (d as SandyConfirmWinData).info);

		} else {
			// Any confirm popup is raised again above the newly added ordinary popup.
			swapConfirmToTop ();
		}
		laterShow2 (new object[] { dd, ob, p });
	}

	/// <summary>
	/// args holds the resource data, the game object and the popup, in that order. Only one handoff
	/// runs: the caller's callback; failing that, the Lua proxy when dataProxyId is positive;
	/// failing that, a confirm popup gets a SandyConfirmWin component if it lacks one.
	/// </summary>
	private void laterShow2(params object[] args){
		SandyPopupwin p = args [2] as SandyPopupwin;
		ResTempData dd = args [0] as ResTempData;
		if (dd.dataCallback2 != null) {
			dd.dataCallback2 (p, dd);
		} else if (dd.dataProxyId > 0) {
			SandyCallLuaTool.callLua ("LuaDataProxy.callFunc_loadPop", dd.dataProxyId, p, dd, dd.scene);
		} else if (p.isConfirm) {
			if ((args [1] as GameObject).GetComponent<SandyConfirmWin> () == null) {
				(args [1] as GameObject).AddComponent<SandyConfirmWin> ();
			}
		}
		laterShow (new object[] { p });
	}

	/// <summary>
	/// Only hides the mask, and only for a popup with a 3D scene.
	/// </summary>
	public void removeWaitingOpenPopwin (SandyPopupwin d)
	{
		if (d.have3DScene) {
			modelContainer.hide ();
		}
	}

	void swapConfirmToTop ()
	{
		SandyPopupwin maxPop = getMaxConfirmPopId ();
		if (maxPop != null) {
			SandyUITools.BringForward (maxPop.gameObject);
		}
	}
	
	/// <summary>
	/// Sends popupwinShowEvent for every popup, and showConfirmEvent as well for confirm popups.
	/// </summary>
	private void laterShow(params object[] args)
	{
		SandyPopupwin p = args[0] as SandyPopupwin;
		if (!immediateDispose) {
			p.show (true);
		}
		
		SandyEvent evtObj = new SandyEvent (SandyEventEnum.popupwinShowEvent, null, null);
		evtObj.data = p;
		sendAppEvent (evtObj);
		
		if (p.isConfirm) {
			evtObj = new SandyEvent (SandyEventEnum.showConfirmEvent, null, null);
			evtObj.data = p;
			sendAppEvent (evtObj);
		}
	}


	public override void Update ()
	{
		this.disposePopUpdate ();
	}

	/// <summary>
	/// Closes one popup; null is ignored, so an unknown sign does nothing. The popup is
	/// unregistered first so that the mask and newest-popup lookups below no longer see it.
	/// </summary>
	private void _closePopupwin (SandyPopupwin p, bool disEvt = true)
	{
		if (p != null) {
			var st = Time.time;
			showPopupTotal -= 1;
			isModel = false;
			if (immediateDispose) {
				if (!pop_a.Remove (p.popData.popSignTot)) {
					SandyDebug.LogError("close pop not find", p.popData.popSignTot);
				}

				var dd22 = SandyUITools.createResData ();
				dd22.assetId = p.popData.popSign;
				dd22.scene = SandySceneEnum.scene1;
				// Drops the cached asset for the popup under scene1.
				ResManager.removeFromCache (dd22, false);
			}
			// A preloaded instance is not reused after a close.
			if (cachePops.ContainsKey (p.popData.popSign)) {
				cachePops.Remove (p.popData.popSign);
			}
			SandyPanel tex = null;
			if (p.isConfirm) {
				tex = getConfModelTexture ();
			} else {
				tex = getModelTexture ();
			}
			// The mask is hidden only when no active modal popup remains.
			SandyPopupwin modelPop = getModelPopWin ();
			if (modelPop == null) {
				tex.hide ();
			} else {
				RalreLinMonoBehaviour.trace ("close model popwin ", modelPop);
			}

			if (have3DScenePopSign == p.popData.popSignTot) {
				have3DScenePopSign = string.Empty;
			}
			// Prefers the newest modal popup without a 3D scene, then the newest popup of any
			// kind, and uses it to restore the screen state.
			var vp = getNewestOpenModelPopwin();
			if (vp == null) {
				vp = getNewestOpenPopwin ();
			}
			if (vp != null) {
				// A remaining modal popup gets the mask back at its own alpha and is re-sorted
				// above it.
				if (vp.isModel && !vp.have3DScene) {
					
					RalreLinMonoBehaviour.trace("getNewestPop", vp.popData.popCls);
					tex.show (false);
					tex.alpha = vp.modelContainerAlpha;
					SandyPopwinSort.sortModelContianer (tex, vp.panel);
					SandyPopwinSort.sort2 (vp);
				}
				if (vp.isFullscreen) {
					vp.gameObject.SetActive (true);
				}
				// When the restored popup does not use a 3D scene, the newest popup that does is
				// reactivated.
				if (!vp.have3DScene && !vp.commHave3DScene) {
					SandyPopupwin hp = getNewestOpenHave3DPopwin ();
					if (hp != null) {
						hp.gameObject.SetActive (true);
					}
				}
			}
			swapConfirmToTop ();
			// Disposal runs only after the screen state is restored. The popup is hidden, its
			// cached cells and the popup itself are disposed, and then the resources, atlases and
			// Lua domain under its popCls are released.
			if (immediateDispose) {
				var pCls = p.popData.popCls;
				p.enabled_hide = false;
				p.hide();
				disposePopwin (p);
				ResManager.removeByScene (pCls);
				UGUIstatistics.disposeAtlasByScene (pCls);
				LuaInterface.LuaScriptMgr.Instance.disposeByDomain(pCls);
			}
			// With disEvt false, as closeAllPopWins passes, no event is sent here.
			// hideConfirmEvent goes out only when the last confirm popup closes.
			if (disEvt) {
				RalreLinMonoBehaviour.trace ("close poupwin:", p.popData.popSignTot, showPopupTotal, p.isModel, (Time.time - st));
				SandyEvent evtObj = new SandyEvent (SandyEventEnum.popupwinHideEvent, null, null);
			
				evtObj.data = p;
				evtObj.data2 = getShowPopupTotal ();
				sendAppEvent (evtObj);
				if (p.isConfirm) {
					if (getMaxConfirmPopId () == null) {
						evtObj = new SandyEvent (SandyEventEnum.hideConfirmEvent, null, null);
						sendAppEvent (evtObj);
					}
				}
			}
		}
	}

	/// <summary>
	/// Finds the newest fullscreen popup by startTime. In each getNewest lookup, st starts at 0 and
	/// the comparison is strict, so ties keep the first popup enumerated and a startTime of 0 is
	/// never chosen; the result is read back by key.
	/// </summary>
	private SandyPopupwin getNewestOpenFullscrrenPopwin ()
	{
		int st = 0;
		string popClst = string.Empty;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.isFullscreen) {
				var st2 = pop.popData.startTime;
				if (st < st2) {
					st = st2;
					popClst = ent.Key;
				}
			}
		}
		if (string.IsNullOrEmpty (popClst)) {
			return null;
		} else {
			return pop_a [popClst];
		}
	}

	/// <summary>
	/// Same lookup, for popups with have3DScene or commHave3DScene.
	/// </summary>
	private SandyPopupwin getNewestOpenHave3DPopwin ()
	{
		int st = 0;
		string popClst = string.Empty;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.have3DScene || pop.commHave3DScene) {
				var st2 = pop.popData.startTime;
				if (st < st2) {
					st = st2;
					popClst = ent.Key;
				}
			}
		}
		if (string.IsNullOrEmpty (popClst)) {
			return null;
		} else {
			return pop_a [popClst];
		}
	}

	
	public SandyPopupwin getPopupwin (string sign)
	{
		if (pop_a.ContainsKey (sign)) {
			return pop_a [sign];
		} else {
			return null;
		}
	}
	
	/// <summary>
	/// Returns the registered confirm popup with the highest popId, which is the most recently
	/// opened one, or null.
	/// </summary>
	public SandyPopupwin getMaxConfirmPopId ()
	{
		int max = 0;
		SandyPopupwin ret = null;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			if (ent.Value.isConfirm) {
				if (ent.Value.popData.popId > max) {
					max = ent.Value.popData.popId;
					ret = ent.Value;
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// Counts registered popups that are not confirm popups; getPopTotal2 computes the same count.
	/// </summary>
	public int getNoConfirmPopTotal ()
	{
		int rt = 0;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			if (ent.Value.isConfirm) {
				continue;
			}
			rt += 1;
		}
		return rt;
	}

	
	/// <summary>
	/// Returns the last modal popup active in the hierarchy that the enumeration reaches, or null.
	/// </summary>
	private SandyPopupwin getModelPopWin ()
	{
		SandyPopupwin ret = null;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			if (ent.Value.isModel && ent.Value.gameObject.activeInHierarchy) {
				ret = ent.Value;
			}
		}
		return ret;
	}

	private int getPopTotal2 ()
	{
		int n = 0;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.isConfirm) {
				continue;
			}
			n += 1;
		}  
		return n;
	}


	public SandyPopupwin getPopwinByPopId(int popid){
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.popData.popId == popid) {
				return pop;
			}
		} 
		return null;
	}

	/// <summary>
	/// Matches on popCls, whatever the parameter is called, and returns the first match.
	/// </summary>
	public SandyPopupwin getPopwinByPopCls(string popid){
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.popData.popCls == popid) {
				return pop;
			}
		} 
		return null;
	}

	//close only one
	public void closePopwinByPopId(int popId){
		// Stops after the first match because closing removes the entry from pop_a, and the
		// enumeration cannot continue after that.
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.popData.popId == popId) {
				this._closePopupwin(pop);
				break;
			}
		} 
	}
	
	/// <summary>
	/// True only when the popup is registered and active in the hierarchy.
	/// </summary>
	public bool checkOpenPopwin (string sign)
	{
		SandyPopupwin p = getPopupwin (sign);
		if (p != null) {
			return p.gameObject.activeInHierarchy;
		} else {
			return false;
		}
	}
	
	
	public void closePopupwin (string sign, bool disEvt = true)
	{
		// A null or empty sign is ignored before the lookup.
		if (string.IsNullOrEmpty (sign)) {
			return;
		}
		SandyPopupwin p = getPopupwin (sign);
		_closePopupwin (p, disEvt);
		
	}

	/// <summary>
	/// Returns the highest sortingOrder among ordinary popups, or 0 when there are none. While st
	/// is 0, any value replaces it, so a single popup at -5 gives -5, and -5 followed by 3 gives 3.
	/// </summary>
	public int getMaxOrderOpenPopwin ()
	{
		int st = 0;
		string popCls = string.Empty;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (!pop.isConfirm) {
				var st2 = pop.sortingOrder;
				if (st < st2 || st == 0) {
					st = st2;
					popCls = ent.Key;
				}
			}
		}
		return st;
		
	}
   

	/// <summary>
	/// Newest registered popup of any kind, confirm popups included.
	/// </summary>
	private SandyPopupwin getNewestOpenPopwin ()
	{
		int st = 0;
		string popCls = string.Empty;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			var st2 = pop.popData.startTime;
			if (st < st2) {
				st = st2;
				popCls = ent.Key;
			}
		}
		if (string.IsNullOrEmpty (popCls)) {
			return null;
		} else {
			return pop_a [popCls];
		}
	}
	
	/// <summary>
	/// Newest modal popup without a 3D scene.
	/// </summary>
	private SandyPopupwin getNewestOpenModelPopwin ()
	{
		int st = 0;
		string popCls = string.Empty;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.isModel && !pop.have3DScene) {
				var st2 = pop.popData.startTime;
				if (st < st2) {
					st = st2;
					popCls = ent.Key;
				}
			}
		}
		if (string.IsNullOrEmpty (popCls)) {
			return null;
		} else {
			return pop_a [popCls];
		}
	}

	/// <summary>
	/// Newest popup with hideScene set.
	/// </summary>
	private SandyPopupwin getNewestOpenHideScenePopwin ()
	{
		int st = 0;
		string popCls = string.Empty;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.hideScene) {
				var st2 = pop.popData.startTime;
				if (st < st2) {
					st = st2;
					popCls = ent.Key;
				}
			}
		}
		if (string.IsNullOrEmpty (popCls)) {
			return null;
		} else {
			return pop_a [popCls];
		}
	}

	/// <summary>
	/// Reads the popup with the highest panel sortingOrder, so it returns false when no panel order
	/// is above 0.
	/// </summary>
	public bool getMaxSortPopIsFullscreen ()
	{
		SandyPopupwin maxPop = getMaxSortPopwins ();
		if (maxPop != null) {
			return maxPop.isFullscreen;
		} else {
			return false;
		}
	}
  
	public int getFullscreenPopTotal ()
	{
		int n = 0;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (!pop.isFullscreen) {
				continue;
			}
			n++;
		}
		return n;
	}

	/// <summary>
	/// With pop given, hides the other fullscreen popups sorted below it; with null, hides every
	/// fullscreen popup.
	/// </summary>
	public void hideAllFullscreenPop (SandyPopupwin pop = null)
	{
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop2 = ent.Value;
			if (pop2 == pop) {
				continue;
			}
			if (!pop2.isFullscreen) {
				continue;
			}
			if(pop != null){
				if(pop2.sortingOrder < pop.sortingOrder){
					pop2.gameObject.SetActive (false);
				}
			}else{
				pop2.gameObject.SetActive (false);
			}
		}
	}

	public bool have3DScenePop ()
	{
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (pop.have3DScene) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the popup whose panel sortingOrder is highest, provided it is above 0; otherwise
	/// null.
	/// </summary>
	private SandyPopupwin getMaxSortPopwins ()
	{
		int st = 0;
		string popCls = string.Empty;
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			var st2 = pop.panel.sortingOrder;
			if (st < st2) {
				st = st2;
				popCls = ent.Key;
			}
		}
		if (string.IsNullOrEmpty (popCls)) {
			return null;
		} else {
			return pop_a [popCls];
		}
	}

	/// <summary>
	/// Closes every ordinary popup except those whose popSign is in epops; confirm popups stay
	/// open. Keys are collected first because closing removes entries from pop_a during
	/// enumeration. The individual closes send no event; one popupwinHideEvent carrying only the
	/// remaining count follows if anything closed.
	/// </summary>
	public void closeAllPopWins (ArrayList epops = null)
	{
		ArrayList keys = new ArrayList ();
		foreach (KeyValuePair<string,SandyPopupwin> ent in pop_a) {
			SandyPopupwin pop = ent.Value;
			if (!pop.isConfirm) {
				if (epops != null) {
					if (epops.IndexOf (pop.popData.popSign) == -1) {
						keys.Add (ent.Key);
					}
				} else {
					keys.Add (ent.Key); 
				}
			}
		}
		for (int i = 0; i < keys.Count; i++) {
			
			closePopupwin(keys [i] as string, false);
	
		}
		if (keys.Count > 0) {
			SandyEvent evtObj = new SandyEvent (SandyEventEnum.popupwinHideEvent, null, null);
			evtObj.data2 = getShowPopupTotal ();
			sendAppEvent (evtObj);
		}
	}
	
	
	/// <summary>
	/// Removes any object at UI Root/topCont, then builds topContainer from the shared container
	/// asset with its mask hidden and places it last among its siblings.
	/// </summary>
	private void createTopCont ()
	{
		if (topCont != null) {
			return;
		}
		if (GameObject.Find ("UI Root/topCont") != null) {
			GameObject.Destroy(GameObject.Find ("UI Root/topCont"));
		}
		ResTempData res = SandyUITools.createResData ();
		res.assetId = "sandy/container/popupContainer";
		res.parent = null;
		GameObject go = SandyGameCache.immediateCreateFromRes (res);
		go.name = "topContainer";
		addChildInRoot (go);
		go.transform.Find ("Texture").gameObject.SetActive (false);
		topCont = go.GetComponent<SandyPanel> ();
		topCont.transform.SetAsLastSibling ();
	}

	public SandyPanel getTopContainerComp ()
	{
		return topCont;
	}
	
	public void addToToolContainer (GameObject obj)
	{
		SandyUITools.addChild (obj, topCont.gameObject, true);
	}
	

	/// <summary>
	/// Preloads a popup asynchronously so that a later open can reuse it; createResEnd2 stores the
	/// instance.
	/// </summary>
	public void cachePopwin (SandyPopupwinData d)
	{
		ResTempData dd = SandyUITools.createResData ();
		dd.assetId = d.popSign;
		dd.scene = SandySceneEnum.scene1;
		dd.data = d;
		dd.async = true;
		dd.type = U3dObjectEnum.Gameobject_t;

		dd.parent = popwinContainer.transform;
		dd.userResourcesLoad = true;
		dd.dataCallback = createResEnd2; 

		SandyGameCache.createFromRes (dd);
	}
	/// <summary>
	/// Keeps the instance inactive under its assetId, which is the popSign, and tells Lua the
	/// preload has finished. Dictionary.Add throws if the sign is already cached.
	/// </summary>
	void createResEnd2 (object obj, ResTempData dd)
	{
		GameObject ob = obj as GameObject;
		ob.SetActive (false);
		cachePops.Add (dd.assetId, ob);
		SandyCallLuaTool.callLua ("BackCachePopLua.loadPopEnd", SceneEnum.scene0);
	}

	/// <summary>
	/// Wants the sibling order scene, popwin, top, loading, confirm, and a missing container counts
	/// as index 0. For example, indices 1, 2, 3, 4, 5 return early; any other arrangement brings
	/// each present container forward in that sequence.
	/// </summary>
	public void movePopwinFront ()
	{
		int sceneIndex = 0;
		if (SandyUIRoot.root.sceneContainer != null) {
			sceneIndex = SandyUIRoot.root.sceneContainer.transform.GetSiblingIndex ();
		}
		int popIndex = 0;
		if (popwinContainer != null && popwinContainer.gameObject != null) {
			popIndex = popwinContainer.gameObject.transform.GetSiblingIndex ();
		}
		int topIndex = 0;
		if (topCont != null && topCont.gameObject != null) {
			topIndex = topCont.gameObject.transform.GetSiblingIndex ();
		}
		int loadingIndex = 0;
		// The loading UI is looked up by path and cached once found.
		if (uiLoading == null) {
			uiLoading = GameObject.Find ("UI Root/uiLoading(Clone)");
		}
		if (uiLoading != null && uiLoading.gameObject != null) {
			loadingIndex = uiLoading.gameObject.transform.GetSiblingIndex ();
		}
		int confirmIndex = 0;
		if (confirmPopContainer != null && confirmPopContainer.gameObject != null) {
			confirmIndex = confirmPopContainer.gameObject.transform.GetSiblingIndex ();
		}
		if (popIndex - sceneIndex > 0 && topIndex - popIndex > 0 && loadingIndex - topIndex > 0 && confirmIndex - loadingIndex > 0) {
			return;
		}
		if (SandyUIRoot.root.sceneContainer != null) {
			SandyUITools.BringForward (SandyUIRoot.root.sceneContainer);
		}
		if (popwinContainer != null && popwinContainer.gameObject != null) {
			SandyUITools.BringForward (popwinContainer.gameObject);
		}
		if (topCont != null && topCont.gameObject != null) {
			SandyUITools.BringForward (topCont.gameObject);
		}
		if (uiLoading == null) {
			uiLoading = GameObject.Find ("UI Root/uiLoading(Clone)");
		}
		if (uiLoading != null && uiLoading.gameObject != null) {
			SandyUITools.BringForward (uiLoading.gameObject);
		}
		if (confirmPopContainer != null && confirmPopContainer.gameObject != null) {
			SandyUITools.BringForward (confirmPopContainer.gameObject);
		}
	}

}
