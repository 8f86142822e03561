/*
 * Runs the startup sequence that checks the app version, fetches and parses the patch list,
 * downloads any missing resource packages, unpacks the Lua archive, applies the packages in order
 * and finally calls loading.enterGame. Two chains start together from loadPatches: the server-list
 * download, which ends by storing the list text for Lua, and the patch chain. The patch chain goes
 * from loadPatches2 through onLoaderComplete23, then either a package CRC check that resumes at
 * afterPKg_CRC or _startDownLoadPKg directly, then cacheLuaZip and cacheZip, and ends in
 * afterParserLua. Each network step keeps its own loader, timeout id and retry counter in fields.
 * Each step has a confirm popup whose id field stops a second copy from opening.
 */
using System.Collections.Generic;
using System.IO;

public class Loading1 : RalreLinMonoBehaviour {

	/// <summary>
	/// Owning loading screen; it supplies the labels and progress bar, the ld4 hand-off and the
	/// final enterGame call.
	/// </summary>
	public Loading loading;

	/// <summary>
	/// Loader shared by the patch-list, lua.zip copy and lua.zip unpack steps. Each step disposes
	/// the previous instance before it replaces it, so only one of these steps has live listeners
	/// at a time.
	/// </summary>
	private SandyLoader loader;
	private SandyComm sandyComm = SandyComm.Instance ();

	/// <summary>
	/// Package downloader for both download modes; it is stopped and rebuilt on every attempt.
	/// </summary>
	private SandyLoadPKGManager loaderPKG;

	/// <summary>
	/// Full remote URL of the package being downloaded. changePKG_CDN rebuilds it and
	/// qonAllComplete reports it.
	/// </summary>
	private string currdownloadCacheURL = string.Empty;

	private string currdownloadName = string.Empty;

	/// <summary>
	/// Number of the package fetched in incremental mode, always clientVersion.res_v + 1 when set,
	/// e.g. 5 for "5.pkg".
	/// </summary>
	private int currdownloadURL;

	/// <summary>
	/// True while downloading the single "0_N" base package and false in incremental mode. It
	/// decides which retry, completion and URL-rebuild branch runs.
	/// </summary>
	private bool downNewResBool;

	/// <summary>
	/// Set once any package download starts. cacheLuaZip then resets the progress bar to 0 before
	/// it moves it to 0.6.
	/// </summary>
	private bool downPitchBool;

	/// <summary>
	/// Count of package requests made. At 0 the URL query is res_version; otherwise it is a random
	/// number, so a retry URL differs from the first request.
	/// </summary>
	private int __downNewRes_total;

	private string https_str = string.Empty;

	private ResTempData downNewRes_data;

	private ResTempData loadPatches_data;

	private bool loadPatches_force;

	/// <summary>
	/// Patch-list attempt counter. A value of 2 or more at the next attempt shows the retry dialog
	/// and resets it to 0.
	/// </summary>
	private int Patches_loadN;

	/// <summary>
	/// Timer id of the 10-unit patch-list timeout, cleared on success, error and each new attempt.
	/// </summary>
	private int patches_time_n;

	private ResTempData downAllRes_data;

	/// <summary>
	/// Guard so cacheZip applies packages only once until _startDownLoadPKg clears it.
	/// </summary>
	private bool _cacheZip;

	public string appVer = string.Empty;

	/// <summary>
	/// The confirmWin fields hold the popId of an open popup, or -1 when none is open. Each show
	/// method returns early while its id is 0 or more, and the matching button callback sets it
	/// back to -1.
	/// </summary>
	private int confirmWin_n = -1;

	private int confirmWin_n2 = -1;

	private int confirmWin_n3 = -1;

	private int confirmWin_n4 = -1;

	private int confirmWin_n5 = -1;

	private int confirmWin_n6 = -1;

	private int confirmWin_n7 = -1;

	private ResTempData loadServerList_data;

	/// <summary>
	/// Server-list failure count. Values 1 to 3 retry the primary URL, 4 and 5 retry
	/// serverListURL2, and at 5 the next failure gives up.
	/// </summary>
	private int serverlist_loadn;

	/// <summary>
	/// Set after the first server-list failure. It switches to random-query URLs and to the
	/// loadServerListEnd22 completion path.
	/// </summary>
	private bool force_loadserverList;

	private int serverlist_time_n;

	private SandyLoader serverListLoader;

	/// <summary>
	/// Static, so the free-disk check runs at most once per process even if this component is
	/// recreated.
	/// </summary>
	private static int showDiskTotal;
    /// <summary>
    /// Counts progress events so that only every sixth event is sent to CollectionManager.
    /// </summary>
    private int progressUploadSetp;

	/// <summary>
	/// Static completion queue handed to the Lua unpacking thread. afterParserLua nulls it so the
	/// next addLuaCache call builds a fresh one.
	/// </summary>
	public static RequestMessageQueue delDictQueue;

	private UnBytesThread unBytesTh;

	/// <summary>
	/// Entry point of the chain. It either stops on a missing app version, shows the forced-update
	/// dialog, hands off to ld4, or starts loadPatches.
	/// </summary>
	public void init() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.init", string.Empty, string.Empty);
		GameReport.gameReportData (ElviLix.StartupContants.check_app_is_need_update.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.check_app_is_need_update);
		GameMain.Instance ().setUILoadingProgress (0.4f, true, 2f);
		
		this.appVer = SandyCore.packclientVersion.APPVERSION;
		// Without an app version no remote path can be built, so the chain stops here and leaves
		// the screen at the 0.4 progress set above.
		if (string.IsNullOrEmpty (appVer)) {
			SandyDebug.LogError("appVer is null");
			return;
		}
		if (SandyCore.clientVersion.check_app_version (SandyCore.httpVersion)) {
			// A forced update needs both a positive version check and update_type "1", and
			// noNeedUpdate skips it. The dialog's buttons lead only to opening the download URL or
			// quitting, so the patch chain never starts.
			if (SandyCore.httpVersion.update_type == "1" && !SandyCore.noNeedUpdate) {
				GameReport.gameReportData (ElviLix.StartupContants.show_fore_update_dialog.ToString ());
				SandyLuaIO.gameStartReport (ElviLix.StartupContants.show_fore_update_dialog);
				this.confirmNewVerion ();
				return;
			}
		} else if (SandyCore.packclientVersion != null && !string.IsNullOrEmpty (SandyCore.packclientVersion.APPVERSION) && SandyCore.packclientVersion.APPVERSION != SandyCore.httpVersion.app_version) {
			appVer = SandyCore.packclientVersion.APPVERSION;
		}
		
		if (string.IsNullOrEmpty (appVer)) {
			SandyDebug.LogError("appVer is null2");
			return;
		}
		
		// On international builds, iPhone with checkOBB 1 or Android with checkOBB 3 goes to ld4
		// instead of the patch download.
		if (SandyVer.isInter > 0) {
			if (ToolUtils.isIphone () && SandyVer.checkOBB == 1) {
				this.loading.ld4.init ();
				return;
			} else if (ToolUtils.isAndroid () && SandyVer.checkOBB == 3) {
				this.loading.ld4.init ();
				return;
			}
		}
		this.loadPatches (false);
	}

	/// <summary>
	/// Shared "no" callback for several popups. It clears the ids of the dialogs that use it before
	/// quitting and returns true to satisfy ConfirmWinCallback.
	/// </summary>
	public bool quitGame(object obj) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.quitGame", string.Empty, string.Empty);
		this.confirmWin_n = -1;
		this.confirmWin_n2 = -1;
		this.confirmWin_n3 = -1;
		this.confirmWin_n6 = -1;
		this.confirmWin_n7 = -1;
		UnityEngine.Application.Quit ();
		return true;
	}

	/// <summary>
	/// Forced-update dialog. The info text appends the server's app_version after a comma.
	/// </summary>
	private void confirmNewVerion(params object[] args) {
		if (this.confirmWin_n >= 0) {
			return;
		}
		
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.confirmNewVerion", string.Empty, string.Empty);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(haveBigVersion);
		c.noBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame);
		c.info = SandyLang.s11 + "," + SandyCore.httpVersion.app_version;
		c.okBtn_label = SandyLang.s12;
		c.noBtn_label = SandyLang.s3;
		openConfirm(c);
		this.confirmWin_n = c.popId;
	}
	
	/// <summary>
	/// Opens app_download_url and then quits, so the user cannot continue with the old version.
	/// </summary>
	private bool haveBigVersion(object obj) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.haveBigVersion", string.Empty, string.Empty);
		this.confirmWin_n = -1;
		UnityEngine.Application.OpenURL(SandyCore.httpVersion.app_download_url);
		UnityEngine.Application.Quit();
		return true;
	}

	/// <summary>
	/// Resets cdn_index to -1 so the next getCDN starts at entry 0. It then starts the server-list
	/// and patch-list loads one after the other without waiting, so their results arrive
	/// independently.
	/// </summary>
	public void loadPatches(bool fromPkg = false) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadPatches", string.Empty, string.Empty);
		
		if (fromPkg) {
			GameMain.Instance ().setUILoadingProgress (0.4f, false, 0.5f);
		}
		Loading1.cdn_index = -1;
		this.loadServerList();
		this.loadPatches2();
	}
	
	/// <summary>
	/// Gets Patches.xml from one of three sources: the bundled resource when isTest3 is set, the
	/// cached copy when the server and client res_version match and no forced reload is pending, or
	/// the network.
	/// </summary>
	private void loadPatches2() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadPatches2", string.Empty, string.Empty);
		
		GameReport.gameReportData (ElviLix.StartupContants.before_request_patches_xml.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.before_request_patches_xml);
		clearSetTimeout(this.patches_time_n);
		string s_cache_xml = SandyLuaUtil.getCachePath() + "/Patches.xml";
		s_cache_xml = StringUtils.remove2Line (s_cache_xml);
		trace("loadPatches2",SandyCore.isTest3,this.loadPatches_force,SandyCore.httpVersion.res_version,SandyCore.clientVersion.res_version,Patches_loadN);
		// A server-side logRec of 1 forces a network fetch even when the versions match.
		if (SandyCore.httpVersion.logRec == 1) {
			this.loadPatches_force = true;
		}
		if (!SandyCore.testHotUpdate) {
			if (SandyCore.isTest3) {
				string tmpPatchesPath = "config/" + "Patches";
				UnityEngine.Object tmpObjPath = UnityEngine.Resources.Load (tmpPatchesPath, typeof(UnityEngine.TextAsset));
				string s = tmpObjPath.ToString ();
				onLoaderCompleteFromCache (s);
				return;
			} else if (SandyCore.httpVersion.res_version == SandyCore.clientVersion.res_version && !this.loadPatches_force) {
				string str = SandyIO.LoadFile (s_cache_xml);
				trace("loadPatches3",s_cache_xml);
				if (!string.IsNullOrEmpty (str)) {
					onLoaderComplete23 (str);
					return;
				}
			}
		}
		
		// Reached on a forced reload after the second failed attempt. Trace: the first failure
		// sets the counter to 1 and retries, the second sets it to 2 and calls back in here, so
		// two network attempts precede the dialog.
		if (this.Patches_loadN >= 2) {
			this.Patches_loadN = 0;
			this.showErrorCon1 ();
			return;
		}
		
		// The stale cache copy is deleted before the request, so a failed download cannot leave an
		// old list behind for the cache branch.
		SandyIO.DeleteFile (s_cache_xml);
		
		if (this.loader != null) {
			this.loader.disposeAndDelCache (true);
		}
		this.loader = new SandyLoader ();
		this.loader.removeAllEventListener ();
		this.loader.addEventListener (SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback (this.onLoaderComplete22), string.Empty);
		this.loader.addEventListener (SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback (this.onLoadError2), string.Empty);
		string url = string.Empty;
		this.loadPatches_data = SandyUITools.createDeleteData ();
		
		// A forced reload adds a random query in 1..9999, so its URL differs from the normal one,
		// which uses res_version (e.g. ".../Patches.xml?37").
		if (this.loadPatches_force) {
			url = SandyCore.httpVersion.res_url + "/" + this.appVer + "/" + "Patches.xml";
			this.loadPatches_data.url = url + "?" + UnityEngine.Random.Range (1, 10000);
		} else {
			url = SandyCore.httpVersion.res_url + "/" + this.appVer + "/" + "Patches.xml";
			this.loadPatches_data.url = url + "?" + SandyCore.httpVersion.res_version;
		}
		// isTest2 replaces the URL with a fixed address for every platform branch, dropping appVer
		// and the query.
		if (SandyCore.isTest2) {
			if (ToolUtils.isAndroid ()) {
				this.loadPatches_data.url = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/Patches.xml";
            } else if (ToolUtils.isIphone ()) {
				this.loadPatches_data.url = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/Patches.xml";
            } else {
				this.loadPatches_data.url = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/Patches.xml";
            }
        }
		this.loadPatches_data.type = U3dObjectEnum.TextAsset_t;
		// clientURL is the cache path that the cache branch above reads back on a later start.
		this.loadPatches_data.clientURL = s_cache_xml;
		this.loadPatches_data.checkURLBool = false;
		// If no completion arrives within the timeout, later_load_patches runs the same path as a
		// load error and so counts as one failed attempt.
		this.patches_time_n = setTimeout(new TimerData.setFunction(later_load_patches), 10f,"Loading1",new object[0]);
		this.loader.load (this.loadPatches_data);
		GameuiPanel.addReportURL(url);
	}
	
	private void later_load_patches(params object[] args) {
		onLoadError2 (null);
	}
	
	/// <summary>
	/// Retry dialog for the patch list. OK runs try_loadPatches and No quits.
	/// </summary>
	private void showErrorCon1() {
		if (this.confirmWin_n2 >= 0) {
			return;
		}
		
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.showErrorCon1", string.Empty, string.Empty);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(try_loadPatches);
		c.noBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame);
		c.info = SandyLang.s13;
		c.okBtn_label = SandyLang.s2;
		c.noBtn_label = SandyLang.s3;
		openConfirm(c);
		this.confirmWin_n2 = c.popId;
	}

	/// <summary>
	/// Error path for the patch list, reached from the loader's error event or, with a null event,
	/// from the timeout.
	/// </summary>
	private void onLoadError2(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.onLoadError2", string.Empty, string.Empty);
		
		if (evt != null && evt.target != null) {
			SandyLoader loader = evt.target as SandyLoader;
			if (loader != null) {
				trace("Loading1,onLoadError2",loader.getError());
				
				if (loader.resData != null) {
					string type_id = ElviLix.PatchCollectionContants.patches_xml_type_id;
					string url = this.loader.url;
					string msg = "patches.xml request error. url : " + this.loader.url;
					ElviLix.CollectionManager.OnPatchDownloadError(type_id, url, msg);
				}
			}
		}
		
		if (this.loader != null) {
			this.loader.disposeAndDelCache (true);
		}
		clearSetTimeout(this.patches_time_n);
		GameReport.gameReportData (ElviLix.StartupContants.load_fail_patches_xml.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.load_fail_patches_xml);
		trace("---error---");
		
		// Past two failures the user is asked. Otherwise the counter rises and a forced retry
		// starts at once.
		if (this.Patches_loadN >= 2) {
			this.Patches_loadN = 0;
			this.showErrorCon1 ();
			return;
		} 
		this.Patches_loadN++;
		this.try_loadPatches(null);
	}

	/// <summary>
	/// Used both as the dialog's OK callback and for automatic retries. It deletes the cache file
	/// and forces the fetch, so a retry never takes the cache branch.
	/// </summary>
	private bool try_loadPatches(object obj) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.try_loadPatches", string.Empty, string.Empty);
		ElviLix.CollectionManager.OnPatchDownloadRetry();
		this.confirmWin_n2 = -1;
		SandyIO.DeleteFile (SandyLuaUtil.getCachePath () + "/Patches.xml");
		this.loadPatches_force = true;
		this.loadPatches2 ();
		return true;
	}

	/// <summary>
	/// Bundled-resource path, which records the version through writeToCacheAfterUpdate2 before
	/// parsing.
	/// </summary>
	private void onLoaderCompleteFromCache(string s) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.onLoaderCompleteFromCache", string.Empty, string.Empty);
		
		SandyCore.clientVersion.writeToCacheAfterUpdate2 ();
		onLoaderComplete23 (s);
	}

	/// <summary>
	/// Network success. If parsing fails, checkPatchError has already started a reload, so this
	/// handler only reports the failure and stops.
	/// </summary>
	private void onLoaderComplete22(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.onLoaderComplete22", string.Empty, string.Empty);
		
		GameReport.gameReportData (ElviLix.StartupContants.load_succ_patches_xml.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.load_succ_patches_xml);
		clearSetTimeout(this.patches_time_n);
		if (!checkPatchError(this.loader.getText ())) {
			SandyDebug.Log("onLoaderComplete22 error1");

			string type_id = ElviLix.PatchCollectionContants.patches_xml_type_id;
			string url = this.loader.url;
			string msg = "patches.xml parse error. url : " + this.loader.url;
			ElviLix.CollectionManager.OnPatchDownloadError(type_id, url, msg);

			return;
		}

		GameMain.Instance ().setUILoadingProgress (0.5f, true, 0.5f);
		// onLoaderComplete23 parses the same text again through checkPatchError before the result
		// is used.
		SandyCore.clientVersion.writeToCacheAfterUpdate2 ();
		onLoaderComplete23 (this.loader.getText ());
	}

	/// <summary>
	/// Parses the text into SandyCore.patches and returns true on success. On failure it discards
	/// the object, deletes the cache file, counts an attempt and starts a forced loadPatches2
	/// itself. Callers must therefore just return when it gives false.
	/// </summary>
	private bool checkPatchError(string evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.checkPatchError", string.Empty, string.Empty);
		
		if (SandyCore.patches == null) {
			SandyCore.patches = new PatchesVO ();
			if (!SandyCore.patches.parser (evt)) {
				trace ("loading1 , checkPatchError",evt);
				this.Patches_loadN++;
				SandyCore.patches = null;
				SandyIO.DeleteFile (SandyLuaUtil.getCachePath () + "/Patches.xml");
				this.loadPatches_force = true;
				this.loadPatches2 ();
				return false;
			}
		} else if (!SandyCore.patches.parser (evt)) {
			trace ("loading2 , checkPatchError",evt);
			this.Patches_loadN++;
			SandyCore.patches = null;
			SandyIO.DeleteFile (SandyLuaUtil.getCachePath () + "/Patches.xml");
			this.loadPatches_force = true;
			this.loadPatches2 ();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Common continuation for every patch-list source. It decides whether installed packages need
	/// a CRC check, a download, or neither.
	/// </summary>
	private void onLoaderComplete23(string evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.onLoaderComplete23", string.Empty, string.Empty);
		
		if (!checkPatchError(evt)) {
			SandyDebug.Log("onLoaderComplete22 error2");
			return;
		}
		// The thread timeout check stays off from here until cacheLuaZip turns it back on.
		ThreadManager.checkTimeoutEnabled = false;
		GameReport.gameReportData (ElviLix.StartupContants.parse_succ_patches_xml.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.parse_succ_patches_xml);

		trace("+++",SandyCore.patches.MaxVersion,SandyCore.clientVersion.res_v,ToolUtils.isRelease2());
		// A MaxVersion of 0 means the list names no packages, so the update folder is removed and
		// the cache is written with 0.
		if (SandyCore.patches.MaxVersion == 0) {
			SandyIO.DeleteDir(SandyLuaUtil.getCachePath() + "/update",false);
			SandyCore.clientVersion.writeToCacheAfterUpdate(0,true);
		}
		// When there are packages, installed ones are checked first if flag_76 is open. Neither
		// branch continues in this method; the chain resumes only when afterPKg_CRC is called.
		// With flag_76 closed, or with no packages, the download step starts directly.
		if (SandyCore.patches.MaxVersion >= SandyCore.clientVersion.res_v && SandyCore.patches.MaxVersion > 0 && !SandyCore.noNeedUpdate && SandyCore.httpVersion.isOpen (U3dObjectEnum.flag_76)) {
			loading.setLabelText (SandyLang.s14 + "...");
            if (SandyCore.httpVersion.isOpen(U3dObjectEnum.flag_68)) {
                PkgCrcQueue.check(SandyServices.cacheFold + "/update/" + appVer);
            } else {
                ThreadManager.Instance().pkgCRC_check(appVer);
            }
		} else {
			this._startDownLoadPKg();
		}
	}

	/// <summary>
	/// Result of the package CRC check. 0 continues to the download step, and any other value shows
	/// the dialog that clears the cache and quits.
	/// </summary>
	public void afterPKg_CRC(int n) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.afterPKg_CRC", string.Empty, string.Empty);
		if (n == 0) {
			this._startDownLoadPKg ();
		} else {
			this.showErrorCon32 ();
		}
	}

	/// <summary>
	/// Downloads only when MaxVersion is strictly above res_v. Equal versions go straight to
	/// cacheLuaZip.
	/// </summary>
	private void _startDownLoadPKg() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1._startDownLoadPKg", string.Empty, string.Empty);
		this._cacheZip = false;
		if (SandyCore.patches.MaxVersion > SandyCore.clientVersion.res_v && SandyCore.patches.MaxVersion > 0 && !SandyCore.noNeedUpdate) {
			if (SandyCore.httpVersion.isOpen(U3dObjectEnum.flag_82) && !ToolUtils.isPC()) {
				// The free-disk warning is informational only: it has no callback and the download
				// continues after it.
				if (Loading1.showDiskTotal == 0) {
					Loading1.showDiskTotal++;
					double v = GameLoading.sdk.freeDiskSpace();
					if (ToolUtils.isIphone()) {
						// iPhone compares v / 1024 / 1024 with 300, while Android compares v *
						// 1024 with 300. Both warn when the result is 300 or less.
						if (v / 1024 / 1024 <= 300) {
							this.showFreeDisk();
						}
					}
					if (ToolUtils.isAndroid()) {
						v = v * 1024;
						if (v <= 300) {
							this.showFreeDisk();
						}
					}
						
				}
			}
			// With no installed version, one combined package named "0_" + MaxVersion is fetched,
			// e.g. "0_7". Otherwise the numbered packages after res_v are fetched one at a time by
			// downAllRes.
			if (SandyCore.clientVersion.res_v <= 0) {
				this.downNewRes ("0_" + SandyCore.patches.MaxVersion);
			} else {
				this.downAllRes ();
			}
		} else {
			this.cacheLuaZip ();
		}
	}

	/// <summary>
	/// Returns the fixed setCDN_url when the server gives one; otherwise it returns the entry at
	/// cdn_index. A negative index, or an index whose entry is empty, wraps back to 0. For example,
	/// an index raised to 2 with an empty entry 2 yields entry 0.
	/// </summary>
	public string getCDN() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.getCDN", string.Empty, string.Empty);
		if (!string.IsNullOrEmpty (SandyCore.httpVersion.setCDN_url)) {
			return SandyCore.httpVersion.setCDN_url;
		}
		if (Loading1.cdn_index < 0) {
			Loading1.cdn_index = 0;
		}
		if (string.IsNullOrEmpty (SandyCore.httpVersion.getCDN (Loading1.cdn_index))) {
			Loading1.cdn_index = 0;
		}
		return SandyCore.httpVersion.getCDN (Loading1.cdn_index);
	}

	/// <summary>
	/// Shown when getCDN yields nothing. Its only button runs quitGame2, which also clears the
	/// caches.
	/// </summary>
	public void showErrorCon2() {
		if (this.confirmWin_n3 >= 0) {
			return;
		}
		
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.showErrorCon2", string.Empty, string.Empty);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame2);
		c.info = SandyLang.s10;
		c.okBtn_label = SandyLang.s3;
		c.btnType = 1;
		openConfirm(c);
		this.confirmWin_n3 = c.popId;
	}

	/// <summary>
	/// Shown when a CRC check or checkPKG2 rejects the installed packages. The app quits after
	/// clearing its caches, so the next start downloads again.
	/// </summary>
	private void showErrorCon32() {
		if (this.confirmWin_n4 >= 0) {
			return;
		}
		
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.showErrorCon32", string.Empty, string.Empty);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame2);
		c.info = SandyLang.s15;
		c.okBtn_label = SandyLang.s16;
		c.btnType = 1;
		openConfirm(c);
		this.confirmWin_n4 = c.popId;
	}

	private bool quitGame2(object obj) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.quitGame2", string.Empty, string.Empty);
		this.confirmWin_n4 = -1;
		Loading.removeAllCache ();
		UnityEngine.Application.Quit ();
		return true;
	}

	private void showFreeDisk() {
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.info = SandyLang.s31;
		c.btnType = 1;
		openConfirm(c);
	}

	/// <summary>
	/// Entry for the single base package named nm. A size of 0 skips the download and goes straight
	/// to completion.
	/// </summary>
	public void downNewRes(string nm) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.downNewRes", string.Empty, string.Empty);
		
		if (string.IsNullOrEmpty (this.getCDN())) {
			this.showErrorCon2 ();
			return;
		}
		double s = SandyCore.patches.getSize (nm.ToString ());

		if (s == 0) {
			trace("pathces is 00000000000000",nm);
			this.onUnzipAllComplete ();
			return;
		}
		// On Wi-Fi the download always starts at once. On other networks a size of 10240 or more
		// asks first.
		if (SandyLuaUtil.IsWifi) {
			this._downNewRes (nm);
            return;
		} else {
			if (s >= 10240) {
				this.openDownloadConfirm (nm, s);
				return;
			} else {
				this._downNewRes (nm);
			}
		}
	}
	
	/// <summary>
	/// Confirm dialog that passes nm through okBtnArgs to _downNewRes.
	/// </summary>
	private void openDownloadConfirm(string nm, double kk) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.openDownloadConfirm", string.Empty, string.Empty);
		GameReport.gameReportData (ElviLix.StartupContants.show_hot_update_dialog.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.show_hot_update_dialog);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(this._downNewRes);
		c.okBtnArgs = nm;
		// Sizes above 1000 are divided by 1024 and rounded to two places, e.g. 15360 shows as 15.
		// Since downNewRes opens this dialog only for 10240 or more, the first branch is the one
		// used.
		if (kk > 1000) {
			c.info = SandyLang.s5 + System.Math.Round(kk / 1024, 2) + SandyLang.s6;
		} else {
			c.info = SandyLang.s5 + kk + SandyLang.s17;
		}
		c.okBtn_label = SandyLang.s12;
		c.noBtn_label = SandyLang.s3;
		c.noBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame);
		openConfirm(c);
	}

	/// <summary>
	/// Starts or restarts the base-package download. It is the dialog callback, so it takes the
	/// name as an object and returns true.
	/// </summary>
	private bool _downNewRes(object nm) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1._downNewRes", string.Empty, string.Empty);
		
		// The line-switch button is shown during downloads; changeDomain acts only while it is
		// visible.
		SandyUIRoot.Instance ().getUILoading ().m_btnXianLu.gameObject.SetActive (true);
		SandyIO.createDirectory (SandyServices.cacheFold + "/update");
		this.downNewResBool = true;
		this.downPitchBool = true;
		this.loading.setLabelText (SandyLang.s7 + "...", true);
		
		// The previous downloader is stopped first, so an old transfer cannot raise events after a
		// retry.
		if (this.loaderPKG != null) {
			this.loaderPKG.stop();
		}
		this.loaderPKG = new SandyLoadPKGManager();
		this.loaderPKG.removeAllEventListener ();
		this.loaderPKG.addEventListener (SandyEventEnum.onProgressEvent, new SandyEvent.EventCallback (this.qonLoaderProgress), string.Empty);
		this.loaderPKG.addEventListener (SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback (this.qonAllComplete), string.Empty);

		this.loaderPKG.addEventListener (SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback (this.qonLoadError2), string.Empty);
		
		// int.Parse throws if open_https is not numeric. Only "1" selects https.
		if (int.Parse(SandyCore.httpVersion.open_https) == 1) {
			this.https_str = "https://";
		} else {
			this.https_str = "http://";
		}
		
		// URL form is scheme + CDN + "/" + cache_res_url + "/" + appVer + "/" + nm + ".pkg?" +
		// query. IsTest builds omit cache_res_url and always use a random query.
		if (!SandyCore.IsTest) {
			if (__downNewRes_total == 0) {
				this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + nm + ".pkg?" + SandyCore.httpVersion.res_version;
			} else {
				this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + nm + ".pkg?" + UnityEngine.Random.Range (1, 10000);
			}
		} else {
			this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + this.appVer + "/" + nm + ".pkg?" + UnityEngine.Random.Range (1, 10000);
		}
		this.currdownloadName = nm + ".pkg .. " + SandyCore.patches.getSize (nm.ToString ()) + "K";
		this.loading.setLabelText (SandyLang.s7 + "...(" + this.currdownloadName + ")");
		this.loading.setBarValue (0.1f);
		if (SandyCore.isTest2) {
			if (ToolUtils.isAndroid ()) {
				this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + nm + ".pkg";
            } else if (ToolUtils.isIphone ()) {
				this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + nm + ".pkg";
            } else {
				this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + nm + ".pkg";
            }
        }
		GameReport.gameReportData (ElviLix.StartupContants.start_download_patches.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.start_download_patches);
		// Shared with qonAllComplete, which checks the size of the file written at this path.
		Services.clientUpdatePackURL = SandyServices.cacheFold + "/update/" + this.appVer + "/" + nm + ".pkg";
		
		this.downNewRes_data = SandyUITools.createDeleteData ();
		this.downNewRes_data.dataStr = (string)nm;
		this.downNewRes_data.url = this.currdownloadCacheURL;
		trace("downNewRes",this.__downNewRes_total,this.downNewRes_data.url);
		this.downNewRes_data.clientURL = Services.clientUpdatePackURL;
		// The expected CRC comes from the patch list entry for the same name.
		this.downNewRes_data.crc = SandyCore.patches.getCRC (nm.ToString ());
		this.downNewRes_data.checkURLBool = false;
		this.__downNewRes_total++;
		this.progressUploadSetp = 0;
		this.loaderPKG.load (this.downNewRes_data);
		GameuiPanel.addReportURL(this.currdownloadCacheURL);

		return true;
	}
	
	/// <summary>
	/// Public line-switch action. It rebuilds the current package URL from getCDN's current choice
	/// and resets the downloader. It does nothing while no download is active or the switch button
	/// is hidden.
	/// </summary>
	public void changeDomain() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.changeDomain", string.Empty, string.Empty);
		if (this.loaderPKG != null && SandyUIRoot.Instance ().getUILoading ().m_btnXianLu.gameObject.activeSelf) {
			this.changePKG_CDN ();
			this.loaderPKG.Reset();
		}

		ElviLix.CollectionManager.OnPatchDownloadSwitchLine();
	}

	/// <summary>
	/// Entry for incremental download. It sums the sizes of packages res_v+1 through MaxVersion,
	/// e.g. res_v 4 and MaxVersion 7 sums packages 5, 6 and 7, to decide whether to ask first.
	/// </summary>
	public void downAllRes() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.downAllRes", string.Empty, string.Empty);
		
		if (SandyCore.clientVersion.res_v == SandyCore.patches.MaxVersion) {
			this.onUnzipAllComplete ();
			return;
		}
		if (string.IsNullOrEmpty (this.getCDN())) {
			this.showErrorCon2 ();
			return;
		}
		
		// A negative installed version is written back as 0 on clientVersion itself, not only for
		// this sum.
		if (SandyCore.clientVersion.res_v < 0) {
			SandyCore.clientVersion.res_v = 0;
		}
		double s = 0;
		for (int i = SandyCore.clientVersion.res_v + 1; i <= SandyCore.patches.MaxVersion; i++) {
			s = s + SandyCore.patches.getSize (i.ToString ());
		}
		if (s == 0) {
			this.onUnzipAllComplete ();
			return;
		}
		if (SandyLuaUtil.IsWifi) {
			this._downAllRes(null);
            return;
		} else {
			if (s >= 10240) {
				this.openDownloadConfirm2 (s);
			} else {
				this._downAllRes(null);
			}
		}
	}

	/// <summary>
	/// Incremental confirm. Unlike openDownloadConfirm it shows the raw total with the s17 suffix.
	/// OK calls _downAllRes with no argument.
	/// </summary>
	private void openDownloadConfirm2(double size) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.openDownloadConfirm2", string.Empty, string.Empty);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(this._downAllRes);
		c.noBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame);
		c.info = SandyLang.s5 + size + SandyLang.s17;
		c.okBtn_label = SandyLang.s12;
		c.noBtn_label = SandyLang.s3;
		openConfirm(c);
	}

	/// <summary>
	/// Loop step run after each finished incremental package. It stops when res_v reaches
	/// MaxVersion or no size remains. Otherwise it clears the request count so the next package's
	/// first request uses res_version, and fetches the next package without asking again.
	/// </summary>
	private void _startDownAllRes() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1._startDownAllRes", string.Empty, string.Empty);
		
		if (SandyCore.clientVersion.res_v == SandyCore.patches.MaxVersion) {
			this.onUnzipAllComplete ();
			return;
		}
		if (string.IsNullOrEmpty (this.getCDN())) {
			this.showErrorCon2 ();
			return;
		}
		
		if (SandyCore.clientVersion.res_v < 0) {
			SandyCore.clientVersion.res_v = 0;
		}
		double s = 0;
		for (int i = SandyCore.clientVersion.res_v + 1; i <= SandyCore.patches.MaxVersion; i++) {
			s = s + SandyCore.patches.getSize (i.ToString ());
		}
		if (s == 0) {
			this.onUnzipAllComplete ();
			return;
		}
		this.__downNewRes_total = 0;
		this._downAllRes (null);
	}

	/// <summary>
	/// Rebuilds the download URL for whichever mode is active, using the same rules as the download
	/// methods. It writes the new URL onto the ResTempData object that was handed to
	/// loaderPKG.load. It does nothing when that object does not exist yet.
	/// </summary>
	private void changePKG_CDN() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.changePKG_CDN", string.Empty, string.Empty);
		if (this.downNewResBool) {
			if (this.downNewRes_data == null) {
				return;
			}
			string nm = this.downNewRes_data.dataStr;
			if (int.Parse(SandyCore.httpVersion.open_https) == 1) {
				this.https_str = "https://";
			} else {
				this.https_str = "http://";
			}
			if (!SandyCore.IsTest) {
				if (__downNewRes_total == 0) {
					this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + nm + ".pkg?" + SandyCore.httpVersion.res_version;
				} else {
					this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + nm + ".pkg?" + UnityEngine.Random.Range (1, 10000);
				}
			} else {
				this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + this.appVer + "/" + nm + ".pkg?" + UnityEngine.Random.Range (1, 10000);
			}
			if (SandyCore.isTest2) {
				if (ToolUtils.isAndroid ()) {
					this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + nm + ".pkg";
                } else if (ToolUtils.isIphone ()) {
					this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + nm + ".pkg";
                } else {
					this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + nm + ".pkg";
                }
            }
			this.downNewRes_data.url = this.currdownloadCacheURL;
			// Only this path passes the rebuilt URL through remove2Line.
			this.downNewRes_data.url = StringUtils.remove2Line (this.downNewRes_data.url);
			if (ElviLix.UpdateManager.instan != null) {
				ElviLix.UpdateManager.instan.RemoteUrl = this.downNewRes_data.url;
			}
		} else {
			if (this.downAllRes_data == null) {
				return;
			}
			string nm = this.downAllRes_data.dataStr;
			if (int.Parse(SandyCore.httpVersion.open_https) == 1) {
				this.https_str = "https://";
			} else {
				this.https_str = "http://";
			}
			if (!SandyCore.IsTest) {
				if (__downNewRes_total == 0) {
					this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + this.currdownloadURL + ".pkg?" + SandyCore.httpVersion.res_version;
				} else {
					this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + this.currdownloadURL + ".pkg?" + UnityEngine.Random.Range (1, 10000);
				}
			} else {
				this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + this.appVer + "/" + this.currdownloadURL + ".pkg?" + UnityEngine.Random.Range (1, 10000);
			}
			if (SandyCore.isTest2) {
				if (ToolUtils.isAndroid ()) {
					this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + this.currdownloadURL + ".pkg";
                } else if (ToolUtils.isIphone ()) {
					this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + this.currdownloadURL + ".pkg";
                } else {
					this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + this.currdownloadURL + ".pkg";
                }
            }
			this.downAllRes_data.url = this.currdownloadCacheURL;
			this.downAllRes_data.url = StringUtils.remove2Line (this.downAllRes_data.url);
			if (ElviLix.UpdateManager.instan != null) {
				ElviLix.UpdateManager.instan.RemoteUrl = this.downAllRes_data.url;
			}
			SandyLuaIO.gameCustomBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, ElviLix.GameCustomBehaviourContants.beh_changeLine, this.currdownloadCacheURL, string.Empty, string.Empty);
		}
	}

	/// <summary>
	/// Fetches exactly one package, number res_v + 1, as "N.pkg". qonAllComplete then advances to
	/// the next one through _startDownAllRes. The argument is ignored.
	/// </summary>
	private bool _downAllRes(object obj) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1._downAllRes", string.Empty, string.Empty);
		
		SandyUIRoot.Instance ().getUILoading ().m_btnXianLu.gameObject.SetActive (true);
		SandyIO.createDirectory (SandyServices.cacheFold + "/update");

		this.downNewResBool = false;
		this.downPitchBool = true;
		this.loading.setLabelText (SandyLang.s7 + "...", true);
		if (this.loaderPKG != null) {
			this.loaderPKG.stop ();
		}
		this.loaderPKG = new SandyLoadPKGManager ();
		this.loaderPKG.removeAllEventListener ();
		this.loaderPKG.addEventListener (SandyEventEnum.onProgressEvent, new SandyEvent.EventCallback (this.qonLoaderProgress), string.Empty);
		this.loaderPKG.addEventListener (SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback (this.qonAllComplete), string.Empty);

		// Errors go through qonLoadError, which forwards to qonLoadError2 like the single-package
		// mode.
		this.loaderPKG.addEventListener (SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback (this.qonLoadError), string.Empty);
		
		if (SandyCore.clientVersion.res_v < 0) {
			SandyCore.clientVersion.res_v = 0;
		}
		
		this.currdownloadURL = SandyCore.clientVersion.res_v + 1;

		if (int.Parse(SandyCore.httpVersion.open_https) == 1) {
			this.https_str = "https://";
		} else {
			this.https_str = "http://";
		}
		if (!SandyCore.IsTest) {
			if (__downNewRes_total == 0) {
				this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + this.currdownloadURL + ".pkg?" + SandyCore.httpVersion.res_version;
			} else {
				this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + this.appVer + "/" + this.currdownloadURL + ".pkg?" + UnityEngine.Random.Range (1, 10000);
			}
		} else {
			this.currdownloadCacheURL = this.https_str + this.getCDN () + "/" + this.appVer + "/" + this.currdownloadURL + ".pkg?" + UnityEngine.Random.Range (1, 10000);
		}
	
		this.currdownloadName = this.currdownloadURL + ".pkg .. " + SandyCore.patches.getSize (this.currdownloadURL.ToString ()) + "K";
		this.loading.setLabelText (SandyLang.s7 + "...(" + this.currdownloadName + ")");
		this.loading.setBarValue (0.1f);
		if (SandyCore.isTest2) {
			if (ToolUtils.isAndroid ()) {
				this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + this.currdownloadURL + ".pkg";
            } else if (ToolUtils.isIphone ()) {
				this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + this.currdownloadURL + ".pkg";
            } else {
				this.currdownloadCacheURL = "http://192.168.0.96/APCG_cn_cn/S300019901/HttpRoot/9.9.8/" + this.currdownloadURL + ".pkg";
            }
        }
		GameReport.gameReportData (ElviLix.StartupContants.start_download_patches.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.start_download_patches);
		Services.clientUpdatePackURL = SandyServices.cacheFold + "/update/" + this.appVer + "/" + this.currdownloadURL + ".pkg";
		
		this.downAllRes_data = SandyUITools.createDeleteData ();
		this.downAllRes_data.dataStr = this.currdownloadURL.ToString ();
		this.downAllRes_data.url = this.currdownloadCacheURL;
		trace("downAllRes",this.downAllRes_data.url);
		this.downAllRes_data.clientURL = Services.clientUpdatePackURL;
		this.downAllRes_data.crc = SandyCore.patches.getCRC (this.currdownloadURL.ToString ());
		this.downAllRes_data.checkURLBool = false;
		SandyLuaIO.gameCustomBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, ElviLix.GameCustomBehaviourContants.beh_downPKG, this.currdownloadCacheURL, string.Empty, string.Empty);
		this.progressUploadSetp = 0;
		this.__downNewRes_total++;
		this.loaderPKG.load (this.downAllRes_data);
		GameuiPanel.addReportURL(this.currdownloadCacheURL);
		return true;
	}

	/// <summary>
	/// evt.data is cast to int, and a negative value skips the update. UI failures are swallowed so
	/// progress events never break the download.
	/// </summary>
	private void qonLoaderProgress(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.qonLoaderProgress", string.Empty, string.Empty);
		if ((int)evt.data >= 0) {
			try{
				this.loading.setLabelText (SandyLang.s7 + "...(" + this.currdownloadName + ")  / " + evt.data2 +" / "+ evt.data + "k/s");
				this.loading.setBarValue ((float)evt.data3);
				SandyUIRoot.root.getUILoading().showPicRound();
			}catch(System.Exception err){}

            this.progressUploadSetp++;
            // The counter resets after passing 5, so every sixth event sends a progress report.
            // For example, events 1 to 5 only update the UI and event 6 also reports.
            if (this.progressUploadSetp > 5) {
                try {
                    string url = (string)evt.data4;
                    long size = (long)evt.data5;
                    string msg = "speed : " + evt.data + "kb/s. progress : " + evt.data2;
                    ElviLix.CollectionManager.OnPatchDownloadProgress(url, size, msg);
                } catch (System.Exception err) { }

                this.progressUploadSetp = 0;
            }
		}
	}
	
	/// <summary>
	/// Download retry dialog with a single button. OK restarts the current package in the active
	/// mode.
	/// </summary>
	private void showErrorCon3(string url = "") {
		if (this.confirmWin_n5 >= 0) {
			return;
		}
		
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.showErrorCon3", string.Empty, string.Empty);
		SandyConfirmWinData c = new SandyConfirmWinData();
		
		if (this.downNewResBool) {
			c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(this.try_downNewRes);
		} else {
			c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(this.try_qonLoadError);
		}
		c.info = SandyLang.s8;
		c.okBtn_label = SandyLang.s2;
		c.btnType = 1;
		openConfirm(c);
		this.confirmWin_n5 = c.popId;
		
		SandyLuaIO.gameCustomBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, ElviLix.GameCustomBehaviourContants.beh_downPKG_error, url, string.Empty, string.Empty);
	}

	/// <summary>
	/// Retry for incremental mode. The count is set to 1 so the new URL gets a random query, and
	/// _downAllRes starts again at res_v + 1 regardless of its argument.
	/// </summary>
	private bool try_qonLoadError(object obj = null) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.try_qonLoadError", string.Empty, string.Empty);
		this.confirmWin_n5 = -1;
		this.__downNewRes_total = 1;
		this._downAllRes (this.downAllRes_data.dataStr);
		return true;
	}

	/// <summary>
	/// Retry for the base package, reusing the name stored in downNewRes_data.dataStr.
	/// </summary>
	private bool try_downNewRes(object obj = null) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.try_downNewRes", string.Empty, string.Empty);
		this.confirmWin_n5 = -1;
		this.__downNewRes_total = 1;
		this._downNewRes (this.downNewRes_data.dataStr);
		return true;
	}

	private void qonLoadError(SandyEvent evt) {
		this.qonLoadError2 (evt);
	}

	/// <summary>
	/// Package download failure. It also runs with a null event when qonAllComplete finds the file
	/// too small.
	/// </summary>
	private void qonLoadError2(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.qonLoadError2", string.Empty, string.Empty);
		

		if (evt != null && evt.target != null) {
			SandyLoader loader = evt.target as SandyLoader;
			if (loader != null) {
				trace("Loading1,qonLoadError2",loader.getError());

				if (loader.resData != null) {
					string type_id = StringUtils.getNameByURL(loader.resData.url);
					string url = loader.resData.url;
					string msg = loader.getError();
					ElviLix.CollectionManager.OnPatchDownloadError(type_id, url, msg);
				}
			}
		}

		// An error code of 12 in data3 ends with a quit-only dialog instead of a retry.
		if (evt != null && (int)evt.data3 == 12) {
			GameReport.gameReportData (ElviLix.StartupContants.download_fail_patches_1.ToString ());
			SandyLuaIO.gameStartReport (ElviLix.StartupContants.download_fail_patches_1);
			this.showErrorCon1233 ();
			return;
		}
		
		// A null event or a positive code moves cdn_index on, so the next URL getCDN builds uses
		// the next CDN entry, then offers a retry. Codes of 0 or below other than 12 end the
		// handler without a dialog.
		if (evt == null || (int)evt.data3 > 0) {
			string err = this.loaderPKG.getError();
			trace("download pkg err",__downNewRes_total,err);
			Loading1.cdn_index++;
			GameReport.gameReportData (ElviLix.StartupContants.download_fail_patches.ToString ());
			SandyLuaIO.gameStartReport (ElviLix.StartupContants.download_fail_patches);
			this.showErrorCon3 (this.loaderPKG.url);
		}
	}

	private void showErrorCon1233() {
		if (this.confirmWin_n6 >= 0) {
			return;
		}
		
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.showErrorCon1233", string.Empty, string.Empty);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame);
		c.info = SandyLang.s9;
		c.okBtn_label = SandyLang.s3;
		c.btnType = 1;
		openConfirm(c);
		this.confirmWin_n6 = c.popId;
	}

	/// <summary>
	/// A downloaded file under 5 bytes is treated as a failed download in the matching mode.
	/// </summary>
	private void qonAllComplete(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.qonAllComplete", string.Empty, string.Empty);

		long fsize = SandyIO.getFileSize (Services.clientUpdatePackURL);
		if (fsize < 5) {
			if (!this.downNewResBool) {
				this.qonLoadError (null);
			} else {
				this.qonLoadError2 (null);
			}
			return;
		}

        string type_id = (string)evt.data4;
        long size = fsize;
        string url = this.currdownloadCacheURL;
        ElviLix.CollectionManager.OnPatchDownloadFinish(type_id, size, url);

		// The base package completes the download step. An incremental package first records res_v
		// + 1 in the cache, then _startDownAllRes reads res_v again to pick the next package.
		if (this.downNewResBool) {
			this.onUnzipAllComplete ();
		} else {
			if (SandyCore.clientVersion.res_v < 0) {
				SandyCore.clientVersion.res_v = 0;
			}
			SandyCore.clientVersion.writeToCacheAfterUpdate (SandyCore.clientVersion.res_v + 1);
			SandyUIRoot.Instance ().getUILoading ().showBB ();
			this._startDownAllRes ();
		}
	}

	/// <summary>
	/// Also reached when there is nothing to download. It hides the line-switch button and calls
	/// writeToCacheAfterUpdate(0) before unpacking Lua.
	/// </summary>
	private void onUnzipAllComplete() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.onUnzipAllComplete", string.Empty, string.Empty);

		SandyUIRoot.Instance ().getUILoading ().m_btnXianLu.gameObject.SetActive (false);

		GameReport.gameReportData (ElviLix.StartupContants.download_succ_patches.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.download_succ_patches);
		SandyCore.clientVersion.writeToCacheAfterUpdate (0);
		this.cacheLuaZip ();
	}

    /// <summary>
    /// Copies lua.zip from SandyServices.lua into the cache folder. On success copyLuaZip_end calls
    /// cacheLuaZip again, which then checks for the file once more.
    /// </summary>
    private void copyLuaZip(params object[] args)
    {
        SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.copyLuaZip", string.Empty, string.Empty);

        if (this.loader != null)
        {
            this.loader.disposeAndDelCache(false);
        }
        this.loader = new SandyLoader();
        this.loader.removeAllEventListener();
        this.loader.addEventListener(SandyEventEnum.onCompleteEvent ,new SandyEvent.EventCallback(this.copyLuaZip_end), string.Empty);
		this.loader.addEventListener (SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback (this.cacheLuaZipError), string.Empty);
        ResTempData d = SandyUITools.createDeleteData();
        d.url = SandyServices.lua + "/lua.zip" ;
        d.clientURL = SandyServices.cacheFold + "/lua.zip" ;
        trace("解压luazip2222",d.url,d.clientURL);
        this.loader.load(d);
    }

    private void copyLuaZip_end(SandyEvent e)
    {
        SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.copyLuaZip_end", string.Empty, string.Empty);

        if (this.loader != null)
        {
            this.loader.disposeAndDelCache(false);
        }
	
		this.cacheLuaZip ();
    }

	/// <summary>
	/// Unpacks the cached lua.zip into memory. Non-release builds without testHotUpdate enter the
	/// game directly and skip every later step.
	/// </summary>
	public void cacheLuaZip() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.cacheLuaZip", string.Empty, string.Empty);
		if (SandyCore.httpVersion.isOpen (U3dObjectEnum.flag_67)) {
			BuglyAgent.appver = SandyCore.packclientVersion.APPVERSION + "." + SandyCore.clientVersion.res_v;
		}
		ThreadManager.checkTimeoutEnabled = true;
		if (!ToolUtils.isRelease() && !SandyCore.testHotUpdate) {
			this.loading.enterGame();
			return;
		}

        // A missing archive is copied in first through a timer, and the unpack runs on the second
        // pass.
        if (!SandyIO.exitFile(SandyServices.cacheFold + "/lua.zip"))
        {
            this.setTimeout(new TimerData.setFunction(this.copyLuaZip), 1, "cacheLuaZip");
            return;
        }

		SandyUIRoot.root.getUILoading().stopPicRound();
		if (this.downPitchBool) {
			GameMain.Instance ().setUILoadingProgress (0, false, 0.5f);
		}
		GameMain.Instance ().setUILoadingProgress (0.6f, true, 10f);
		this.loading.setLabelText (SandyLang.s18);
		
		GameReport.gameReportData (ElviLix.StartupContants.start_load_lua_code.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.start_load_lua_code);
		trace("loadLuaZip6666");
		if (this.loader != null) {
			this.loader.disposeAndDelCache (true);
		}
		this.loader = new SandyLoader ();
		this.loader.removeAllEventListener ();
		this.loader.addEventListener (SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback (this.onLoaderComplete4), string.Empty);
		this.loader.addEventListener (SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback (this.cacheLuaZipError), string.Empty);
		ResTempData d = SandyUITools.createDeleteData ();
		d.url = SandyServices.cacheFold + "/lua.zip";
		d.unziptoCache = true;
		// The archive password comes from the SandyComm instance created in the field initializer.
		d.Password = this.sandyComm.secretKey;
		this.loader.load (d);
	}
	/// <summary>
	/// Lua archive failure. Its only button runs quitGame2, which clears the caches before
	/// quitting.
	/// </summary>
	private void cacheLuaZipError(SandyEvent e) {
		if (this.confirmWin_n7 >= 0) {
			return;
		}
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.cacheLuaZipError", string.Empty, string.Empty);
		GameReport.gameReportData (ElviLix.StartupContants.load_fail_lua_code.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.load_fail_lua_code);
		SandyConfirmWinData c = new SandyConfirmWinData();
		c.okBtnClickCall = new SandyPopupwinData.ConfirmWinCallback(quitGame2);
		c.info = SandyLang.s10;
		c.okBtn_label = SandyLang.s3;
		c.btnType = 1;
		openConfirm(c);
		this.confirmWin_n7 = c.popId;
	}

	/// <summary>
	/// Stores the unpacked Lua table in the field that matches the loader mode, then applies the
	/// downloaded packages through cacheZip.
	/// </summary>
	private void onLoaderComplete4(SandyEvent evt) {
		trace("loadLuaZip222");
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.onLoaderComplete4", string.Empty, string.Empty);
		if (SandyCore.useNewLuaLoader) {
			SandyLuaInit.luacacheNew = (evt.data as ResTempData).data as Dictionary<string,LuaInterface.LuaFunction>;
		} else {
			SandyLuaInit.luacache = (evt.data as ResTempData).data as Dictionary<string,byte[]>;
		}
		
		if (!ToolUtils.isRelease() && !SandyCore.testHotUpdate) {
			this.loading.enterGame();
			return;
		}
		
		GameReport.gameReportData (ElviLix.StartupContants.load_succ_lua_code.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.load_succ_lua_code);
		trace("loadLuaZip222", SandyLuaInit.luacache.Count,SandyLuaInit.luacacheNew.Count);
		this.cacheZip ();
	}

	/// <summary>
	/// Makes the update folder consistent with res_v before packages are applied. It deletes
	/// packages newer than res_v, then requires a base "0_N" file plus every numbered file from N+1
	/// to res_v. With no folder, or res_v 0, it accepts at once.
	/// </summary>
	private bool checkPKG2() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.checkPKG2", string.Empty, string.Empty);
		string url = SandyServices.cacheFold + "/update/" + this.appVer;
		if (!SandyIO.exitDir (url)) {
			return true;
		}
		
		if (SandyCore.clientVersion.res_v == 0) {
			return true;
		}
		
		DirectoryInfo TheFolder = new DirectoryInfo (url);
		FileInfo[] filesInDir = TheFolder.GetFiles ();
		for (int i = 0; i < filesInDir.Length; i++) {
			FileInfo tmpPkg = filesInDir [i];
			if (tmpPkg.Extension == ".pkg") {
				// A name containing "0_" counts as the base package, and its version is the number
				// after the underscore. Names that do not parse as integers make int.Parse throw.
				if (tmpPkg.Name.IndexOf ("0_") != -1) {
					int na = int.Parse (tmpPkg.Name.Split ('.') [0].Split ('_') [1]);
					if (na > SandyCore.clientVersion.res_v) {
						SandyIO.DeleteFile (tmpPkg.FullName);
					}
				} else {
					int na = int.Parse (tmpPkg.Name.Split ('.') [0]);
					if (na > SandyCore.clientVersion.res_v) {
						SandyIO.DeleteFile (tmpPkg.FullName);
					}
				}
			}
		}
		
		TheFolder = new DirectoryInfo (url);
		filesInDir = TheFolder.GetFiles ();
		int maxVer = -1;
		FileInfo base_file = null;
		// If several base files exist, the last one listed decides maxVer.
		for (int i = 0; i < filesInDir.Length; i++) {
			FileInfo tmpPkg = filesInDir [i];
			if (tmpPkg.Extension == ".pkg") {
				if (tmpPkg.Name.IndexOf ("0_") != -1) {
					base_file = tmpPkg;
					string str = tmpPkg.Name.Split ('.') [0];
					maxVer = int.Parse (str.Split ('_') [1]);
				}
			}
		}
		
		if (base_file == null) {
			this.showErrorCon32 ();
			return false;
		}
		
		if (maxVer == SandyCore.clientVersion.res_v) {
			return true;
		}
		
		// Example: res_v 7 with base "0_4.pkg" requires 5.pkg, 6.pkg and 7.pkg. The first missing
		// file shows the quit dialog and returns false.
		for (int i = maxVer + 1; i <= SandyCore.clientVersion.res_v; i++) {
			string nm = url + "/" + i + ".pkg";
			if (!SandyIO.exitFile (nm)) {
				this.showErrorCon32 ();
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Applies downloaded packages: the base first, then the numbered ones in ascending order. Lua
	/// processing then continues on a worker thread.
	/// </summary>
	private void cacheZip() {
		if (this._cacheZip) {
			return;
		}
		this._cacheZip = true;
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.cacheZip", string.Empty, string.Empty);
		string url = SandyServices.cacheFold + "/update/" + this.appVer;
		// Without an update folder there is nothing to apply, so Lua functions are registered and
		// the game starts at once.
		if (!SandyIO.exitDir (url)) {
			GameMain.Instance ().setUILoadingProgress (0.7f, true, 0.5f);
			SandyLuaInit.Instance.RegisterFunc ();
			trace("lua register111,",SandyLuaInit.luacache.Count);
			this.loading.enterGame ();
			return;
		}

		GameMain.Instance().setUILoadingProgress(0.7f, true, 8f);

		// A false result means a dialog is already open, so the chain stops here.
		if (!this.checkPKG2()) {
			return;
		}
		
		GameReport.gameReportData (ElviLix.StartupContants.start_parse_patches.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.start_parse_patches);
		WatchFun.start ();
		this.loading.setLabelText (SandyLang.s19 + "...");
		
		DirectoryInfo TheFolder = new DirectoryInfo (url);
		FileInfo[] filesInDir = TheFolder.GetFiles ();
		List<FileInfo> pkgs = new List<FileInfo> ();
		FileInfo pkgBase = null;
		for (int i = 0; i < filesInDir.Length; i++) {
			FileInfo tmpPkg = filesInDir [i];
			if (tmpPkg.Extension == ".pkg") {
				if (tmpPkg.Name.IndexOf ("0_") != -1) {
					pkgBase = tmpPkg;
				} else {
					pkgs.Add (tmpPkg);
				}
			}
		}
		// Sorted numerically by Compare, so 10.pkg is applied after 9.pkg.
		pkgs.Sort (this.Compare);
		
		UpdateVerControl.parser (pkgBase);
		for (int i = 0; i < pkgs.Count; i++) {
			UpdateVerControl.parser (pkgs [i]);
		}
		
		WatchFun.stop("parser pkg");
		GameReport.gameReportData (ElviLix.StartupContants.parse_succ_patches.ToString ());
		SandyLuaIO.gameStartReport (ElviLix.StartupContants.parse_succ_patches);
		SandyLuaIO.gameCustomBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, ElviLix.GameCustomBehaviourContants.beh_start_parserPKG_finish, string.Empty, string.Empty, string.Empty);

		if (SandyCore.useNewLuaLoader) {
			this.addLuaCacheNew ();
		} else {
			this.addLuaCache ();
		}

		// Reported as soon as the worker thread has been started, before afterParserLua runs.
		ElviLix.CollectionManager.OnPatchInstallSuccess();
	}

	/// <summary>
	/// Completion callback from the worker thread through delDictQueue. It stops the thread and
	/// clears both references so later calls can create new ones, then registers Lua functions and
	/// enters the game.
	/// </summary>
	private void afterParserLua(IRequestMessage f,object d){
		if (this.unBytesTh != null) {
			this.unBytesTh.killThread();
		}
		this.unBytesTh = null;
		Loading1.delDictQueue = null;
		SandyLuaIO.gameCustomBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, ElviLix.GameCustomBehaviourContants.beh_parserPKG_finish, string.Empty, string.Empty, string.Empty);
		SandyLuaInit.Instance.RegisterFunc ();
		trace("lua register2222,",SandyLuaInit.luacache.Count);
		if (this.loader != null) {
			this.loader.unload ();
		}
		this.loading.enterGame ();
	}

	/// <summary>
	/// Creates the shared completion queue and the worker thread only when they are missing, so a
	/// repeated call does not start a second thread. This variant runs run1; addLuaCacheNew runs
	/// run2.
	/// </summary>
	private void addLuaCache(){
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.addLuaCache", string.Empty, string.Empty);
		
		if (Loading1.delDictQueue == null) {
			Loading1.delDictQueue = new RequestMessageQueue (this);
			Loading1.delDictQueue.name = "afterParserLua";
			Loading1.delDictQueue.queueFun = this.afterParserLua;
		}
		
		if (this.unBytesTh == null) {
			this.unBytesTh = new UnBytesThread();
			this.unBytesTh.completeCall = Loading1.delDictQueue;
			this.unBytesTh.run1();
		}
	}

	private void addLuaCacheNew(){
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.addLuaCacheNew", string.Empty, string.Empty);
		
		if (Loading1.delDictQueue == null) {
			Loading1.delDictQueue = new RequestMessageQueue (this);
			Loading1.delDictQueue.name = "afterParserLua";
			Loading1.delDictQueue.queueFun = this.afterParserLua;
		}
		
		if (this.unBytesTh == null) {
			this.unBytesTh = new UnBytesThread();
			this.unBytesTh.completeCall = Loading1.delDictQueue;
			this.unBytesTh.run2();
		}
	}

	/// <summary>
	/// Compares the integer before the first dot of each name, e.g. "9.pkg" before "10.pkg". A null
	/// on either side counts as equal.
	/// </summary>
	private int Compare(FileInfo a, FileInfo b) {
		if (a == b)
			return 0;
		if (a != null && b != null)
			return int.Parse (a.Name.Split ('.') [0]).CompareTo (int.Parse (b.Name.Split ('.') [0]));
		else {
			return 0;
		}
	}

	/// <summary>
	/// Gets the server list from the bundled resource, the cached JSON when server_list_version
	/// matches, or the network.
	/// </summary>
	public void loadServerList() {
        trace("loadServerList");
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadServerList", string.Empty, string.Empty);
		this.clearSetTimeout(this.serverlist_time_n);
		if (SandyCore.isTest3 || SandyCore.noNeedUpdate) {
			string tmpPatchesPath = "config/" + "server_list";
			UnityEngine.Object tmpObjPath = UnityEngine.Resources.Load (tmpPatchesPath, typeof(UnityEngine.TextAsset));
			string s = tmpObjPath.ToString ();
			SandyCore.clientVersion.writeToCacheAfterUpdate3 ();
			this.loadServerListEnd (s);
			return;
		}

		string cPath = SandyLuaUtil.getCachePath() + "/server_list.json";
		cPath = StringUtils.remove2Line (cPath);
		if (SandyCore.httpVersion.server_list_version == SandyCore.clientVersion.server_list_version) {
			string str = SandyIO.LoadFile (cPath);
			if (!string.IsNullOrEmpty (str)) {
				this.loadServerListEnd (str);
				return;
			}
		}

		// Both cached forms are deleted before a download, so only fresh data is read afterwards.
		string cPath2 = SandyLuaUtil.getCachePath() + "/server_list.zip";
		cPath2 = StringUtils.remove2Line (cPath2);
		SandyIO.DeleteFile (cPath2);
		cPath = SandyLuaUtil.getCachePath() + "/server_list.json";
		cPath = StringUtils.remove2Line (cPath);
		SandyIO.DeleteFile (cPath);

		SandyLuaIO.gameCustomBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_downloadServerList, ElviLix.GameCustomBehaviourContants.start_download_server_list, string.Empty, string.Empty, string.Empty);

		if (this.serverListLoader != null) {
			this.serverListLoader.disposeAndDelCache(false);
		}
		this.serverListLoader = new SandyLoader();
		this.serverListLoader.removeAllEventListener();
		this.serverListLoader.addEventListener(SandyEventEnum.onErrorEvent ,new SandyEvent.EventCallback(this.qonLoadError3), string.Empty);
		this.loadServerList_data = SandyUITools.createDeleteData();
		this.loadServerList_data.type = U3dObjectEnum.TextAsset_t;
		// After a failure the URL gets a random query. Attempts 1 to 3 use serverListURL and save
		// to the zip path; later ones use serverListURL2 and save to the JSON path. The completion
		// handler skips unzipping and checks for the JSON directly.
		if (this.force_loadserverList) {
			this.serverListLoader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this.loadServerListEnd22), string.Empty);
			if (this.serverlist_loadn <= 3) {
				this.loadServerList_data.url = SandyServices.serverListURL + "?" + UnityEngine.Random.Range(1, 10000);
				cPath = SandyLuaUtil.getCachePath() + "/server_list.zip";
				cPath = StringUtils.remove2Line (cPath);
			} else {
				this.loadServerList_data.url = SandyServices.serverListURL2 + "?" + UnityEngine.Random.Range(1, 10000);
				cPath = SandyLuaUtil.getCachePath() + "/server_list.json";
				cPath = StringUtils.remove2Line (cPath);
			}
			if (SandyCore.isTest2) {
				if (ToolUtils.isAndroid()) {
					this.loadServerList_data.url = "http://static.game-cdn.example/version/APCG_cn_cn/client/apcg_android/1/server_list.json?" + UnityEngine.Random.Range(1, 10000);
                } else if (ToolUtils.isIphone()) {
					this.loadServerList_data.url = "http://static.game-cdn.example/version/APCG_cn_cn/client/apcg_android/1/server_list.json?" + UnityEngine.Random.Range(1, 10000);
                }
            }
		} else {
			// The first attempt fetches the zip with server_list_version as the query and goes
			// through unzipServerList.
			this.serverListLoader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this.loadServerListEnd2), string.Empty);
			this.loadServerList_data.url = SandyServices.serverListURL + "?" + SandyCore.httpVersion.server_list_version;
			if (SandyCore.isTest2) {
				if (ToolUtils.isAndroid()) {
					this.loadServerList_data.url = "http://static.game-cdn.example/version/APCG_cn_cn/client/apcg_android/1/server_list.zip?" + UnityEngine.Random.Range(1, 10000);
                } else if (ToolUtils.isIphone()) {
					this.loadServerList_data.url = "http://static.game-cdn.example/version/APCG_cn_cn/client/apcg_android/1/server_list.zip?" + UnityEngine.Random.Range(1, 10000);
                }
            }
			cPath = SandyLuaUtil.getCachePath() + "/server_list.zip";
			cPath = StringUtils.remove2Line (cPath);
		}
		this.loadServerList_data.clientURL = cPath;
		// No completion within the timeout counts as a failure through qonLoadError3.
		this.serverlist_time_n = this.setTimeout(new TimerData.setFunction(this.later_loadServerList), 10f,"Loading1");
		trace("loadServerList222",this.force_loadserverList,this.loadServerList_data.url,cPath);
		this.serverListLoader.load(this.loadServerList_data);

		GameuiPanel.addReportURL(this.loadServerList_data.url);
	}
	
	private void later_loadServerList(params object[] args) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.later_loadServerList", string.Empty, string.Empty);
		this.qonLoadError3();
	}
	
	private void loadServerListEnd2(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadServerListEnd2", string.Empty, string.Empty);
		trace("loadServerList suc11");
		this.clearSetTimeout(this.serverlist_time_n);
		this.unzipServerList ();
	}

	/// <summary>
	/// Second stage: loads the cached zip with the cache folder as its output location, then checks
	/// for the JSON in loadServerListEnd3.
	/// </summary>
	private void unzipServerList() {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.unzipServerList", string.Empty, string.Empty);

		if (this.serverListLoader != null) {
			this.serverListLoader.disposeAndDelCache(false);
		}
		this.serverListLoader = new SandyLoader();
		this.serverListLoader.removeAllEventListener();
		this.serverListLoader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this.loadServerListEnd3), string.Empty);
		this.serverListLoader.addEventListener(SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback(this.qonLoadError3), string.Empty);
		this.loadServerList_data = SandyUITools.createDeleteData();
		this.loadServerList_data.type = U3dObjectEnum.TextAsset_t;
		string cPath = SandyLuaUtil.getCachePath() + "/server_list.zip";
		cPath = StringUtils.remove2Line (cPath);
		this.loadServerList_data.url = cPath;
		this.loadServerList_data.clientURL = SandyLuaUtil.getCachePath();
		this.serverListLoader.load(this.loadServerList_data);
	}
	
	/// <summary>
	/// Third stage: fails when server_list.json is missing from the cache; otherwise it reads the
	/// JSON as text.
	/// </summary>
	private void loadServerListEnd3(SandyEvent e) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadServerListEnd3", string.Empty, string.Empty);
		string cPath = SandyLuaUtil.getCachePath() + "/server_list.json";
		cPath = StringUtils.remove2Line (cPath);
		
		if (!SandyIO.exitFile(cPath)) {
			this.qonLoadError3(null);
			return;
		}

		if (this.serverListLoader != null) {
			this.serverListLoader.disposeAndDelCache(false);
		}
		this.serverListLoader = new SandyLoader();
		this.serverListLoader.removeAllEventListener();
		this.serverListLoader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this.loadServerListEnd4), string.Empty);
		this.serverListLoader.addEventListener(SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback(this.qonLoadError3), string.Empty);
		this.loadServerList_data = SandyUITools.createDeleteData();
		this.loadServerList_data.type = U3dObjectEnum.TextAsset_t;
		this.loadServerList_data.url = cPath;
		this.serverListLoader.load(this.loadServerList_data);
	}
	
	/// <summary>
	/// Empty text counts as a failure. Otherwise it records the version through
	/// writeToCacheAfterUpdate3 before handing the text on.
	/// </summary>
	private void loadServerListEnd4(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadServerListEnd4", string.Empty, string.Empty);
		string s = (evt.target as SandyLoader).getText();
		if (string.IsNullOrEmpty(s)) {
			this.qonLoadError3();
			return;
		}
		SandyLuaIO.gameCustomBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_downloadServerList, ElviLix.GameCustomBehaviourContants.download_succ_server_list, string.Empty, string.Empty, string.Empty);
		SandyCore.clientVersion.writeToCacheAfterUpdate3 ();
		this.loadServerListEnd(s);
	}
	
	/// <summary>
	/// Final step for every source. It stores the text for Lua, sets loadServerListError to 2, and
	/// tells Lua only if Lua is already initialised.
	/// </summary>
	private void loadServerListEnd(string s) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadServerListEnd", string.Empty, string.Empty);
		this.clearSetTimeout(this.serverlist_time_n);
		trace("serverlist");
		// Whitespace-only text is treated as a failure.
		if (string.IsNullOrEmpty(s.Trim())) {
			this.qonLoadError3();
			return;
		}
		SandyServices.serverListStr = s;
		SandyLuaIO.loadServerListError = 2;
		if (SandyEngConfig.luaInit) {
			SandyCallLuaTool.callLua("GameMMLua.loadServerListEnd", SceneEnum.scene0);
		}
	}

	private void loadServerListEnd22(SandyEvent evt) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.loadServerListEnd22", string.Empty, string.Empty);
		trace("loadServerList suc22");
		this.clearSetTimeout(this.serverlist_time_n);
		this.loadServerListEnd3(null);
	}

	/// <summary>
	/// Setting server_list_version to "-1" stops the cache shortcut on later attempts. Trace:
	/// failures raise the counter from 0 to 5 with a retry each time, and the sixth failure sets
	/// loadServerListError to 3 and sends loadServerListErrorEvent.
	/// </summary>
	private void qonLoadError3(SandyEvent evt = null) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.qonLoadError3", string.Empty, string.Empty);
		SandyDebug.Log("qonLoadError3,qonLoadError3");

		if (this.serverListLoader != null) {
			this.serverListLoader.disposeAndDelCache (true);
		}
		SandyLuaIO.gameCustomBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_downloadServerList, ElviLix.GameCustomBehaviourContants.download_fail_server_list, string.Empty, string.Empty, string.Empty);
		this.clearSetTimeout(this.serverlist_time_n);
		SandyCore.clientVersion.server_list_version = "-1";
		this.force_loadserverList = true;
		if (this.serverlist_loadn >= 5) {
			SandyLuaIO.loadServerListError = 3;
			this.sendAppEvent(SandyEventEnum.loadServerListErrorEvent);
		} else {
			this.serverlist_loadn++;
			this.loadServerList ();
		}
	}
	
	/// <summary>
	/// Dialog-style retry that zeroes the failure counter but keeps the forced URL mode.
	/// </summary>
	private bool try_loadServerList(object obj) {
		SandyLuaIO.gameFullBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading1.try_loadServerList", string.Empty, string.Empty);
		this.serverlist_loadn = 0;
		this.loadServerList();
		return true;
	}

	/// <summary>
	/// CDN index shared by all instances. -1 means not chosen yet, and a download error moves it
	/// on.
	/// </summary>
	public static int cdn_index = -1;
}
