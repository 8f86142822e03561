/*
 * Runs the startup version checks. Cached files decide whether this counts as a first install,
 * then the packaged version file is loaded, and control either passes to loading.ld2 or reads the
 * cached version XML. After that, clientConf.json is requested from every mirror at once. The
 * first non-empty response wins, fixes SandyServices.clientConfURL and is parsed; parse failures
 * retry up to a limit, and a timeout or spent retries open a retry-or-quit dialog. ParserXML2
 * compares the cached and packaged app versions and the hot-update package, restarting the whole
 * chain through _restartGame on a mismatch, and then starts the SDK or, in test builds,
 * loading.ld1.
 */
using UnityEngine;
using System.Collections.Generic;
using ElviLix;

public class Loading3 : RalreLinMonoBehaviour
{
	public Loading loading;
	private SandyLoader loader;//version.xml
	/// <summary>
	/// Overwritten for each mirror, so after a round it holds the last mirror's request data.
	/// </summary>
	private ResTempData loadHttpVersion_data;
	/// <summary>
	/// Handle of the 15-second timer, cancelled by the first non-empty response and before every
	/// new round.
	/// </summary>
	private int _loadHttpVersion_n = 0;
	/// <summary>
	/// Also overwritten per mirror, so only the scheme-prefixed host of the last request remains.
	/// </summary>
	private string clientConfURL = "";
	/// <summary>
	/// Counts parse-failure retries made by onLoadError; retry2 and resetValue reset it to zero.
	/// </summary>
	private int loadClientConf_loadn = 0;
	/// <summary>
	/// Static, so all Loading3 instances share it. It is true once a mirror's response has been
	/// accepted, and then later responses, the timer and retry2 do nothing.
	/// </summary>
	private static bool onLoaderComplete_bool = false;
	/// <summary>
	/// Holds one loader per mirror for the current round, and clearhttploaders disposes them
	/// together.
	/// </summary>
	private List<SandyLoader> httploaders = new List<SandyLoader>();
	/// <summary>
	/// popId of the open network dialog, or -1 when none is open; it blocks a second dialog.
	/// </summary>
	private int confirmWin_n = -1;

	/// <summary>
	/// Leaves confirmWin_n untouched, so a dialog opened before a restart still suppresses another.
	/// </summary>
	private void resetValue()
	{
		loader = null;
		loadHttpVersion_data = null;
		_loadHttpVersion_n = 0;
		
		
		clientConfURL = "";
		loadClientConf_loadn = 0;
		httploaders.Clear();
		onLoaderComplete_bool = false;
	}
	
	public void init()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.init", "", "");

        trace("isTest", SandyCore.IsTest);
		// Test builds always wipe the cache unless testHotUpdate is set, which forces the
		// first-install path.
		if(SandyCore.IsTest && !SandyCore.testHotUpdate){
			Loading.removeAllCache();
			Loading.isFirstInstall = true;
		}



		// If either the cached lua.zip or the cached version XML is missing, the run counts as a
		// first install and the rest of the cache is wiped.
		if(!SandyIO.exitFile(SandyServices.cacheFold+"/lua.zip") || !SandyIO.exitFile(VersionControl.getXMLPath())){
			SandyDebug.Log("loading3 init removeAll111");
			Loading.removeAllCache ();
			Loading.isFirstInstall = true;	
		}

		GameReport.gameReportDataByDefault(ElviLix.StartupContants.before_load_app_conf.ToString(), "");
		SandyLuaIO.gameStartReport(ElviLix.StartupContants.before_load_app_conf);

		trace ("1");
		loadPackageConfig();
	}


	
	private void loadPackageConfig()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.loadPackageConfig", "", "");

		trace ("2");
		if (loader != null)
			loader.disposeAndDelCache(false);
		
		loader = new SandyLoader();
		loader.removeAllEventListener();
		// Only a completion handler is registered, so a failure of this load calls nothing in this
		// class.
		loader.addEventListener(SandyEventEnum.onCompleteEvent, after_loadPackageConfig);
		ResTempData retData = SandyUITools.createDeleteData();
        retData.url = SandyServices.version;
        retData.userResourcesLoad = true;
        retData.forceUserResouces = true;
		retData.type = U3dObjectEnum.TextAsset_t;
		loader.load(retData);
	}
	
	private void after_loadPackageConfig(SandyEvent e)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.after_loadPackageConfig", "", "");

		trace ("3");
		SandyCore.packclientVersion = new VersionListVO();
		// The parser's result is ignored here, unlike the cached read in onLoaderComplete2, which
		// restarts on failure.
		SandyCore.packclientVersion.parser(loader.getText());

		GameReport.gameReportDataByDefault(ElviLix.StartupContants.after_load_app_conf.ToString(), "");
		SandyLuaIO.gameStartReport(ElviLix.StartupContants.after_load_app_conf);

		GameMain.Instance().setUILoadingProgress (0.1f, true, 0.5f);

		// The first-install branch goes through Loading2, which copies the version file and
		// returns here through loadHttpVersion.
		if (Loading.isFirstInstall) {//第一次启动读取 本地文件进度
			trace ("4");

			loading.ld2.init();
		} else {//读取rescb下的xml
			trace ("5");

			loadCacheVersion();
		}
	}
	
	public void loadCacheVersion()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.loadCacheVersion", "", "");

		trace("loadCacheVersion");


		if(loader != null)
			loader.disposeAndDelCache(false);
		
		loader = new SandyLoader();
		loader.removeAllEventListener();
		// No error handler is registered, so a failed read calls nothing here.
		loader.addEventListener(SandyEventEnum.onCompleteEvent, onLoaderComplete2);
		
		
		ResTempData retData = SandyUITools.createDeleteData();
		retData.url = VersionControl.getXMLPath();
		retData.type = U3dObjectEnum.TextAsset_t;
		loader.load(retData);
	}
	
	private void onLoaderComplete2(SandyEvent evt)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.onLoaderComplete2", "", "");

		// A parse exception or a parser returning false wipes the cache and restarts.
		try{
			trace("appConfig:",loader.getText());
			SandyCore.clientVersion = new VersionListVO();
			if(!SandyCore.clientVersion.parser(loader.getText())){
				_restartGame();
				return;
			}
		}catch(System.Exception){
			_restartGame();
			return;
		}
		GameMain.Instance().setUILoadingProgress(0.2f, true, 0.5f);
		loading.showBB();
		afterUluaZip();
	}
	
	public void afterUluaZip()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.afterUluaZip", "", "");

		if (!SandyCore.IsTest) {
			if (ToolUtils.isAndroid () || ToolUtils.isIphone ()) {
				SandyCore.packclientVersion.PC = SDKEventManager.GetChannelCode ();	
			}
		}
		loadHttpVersion ();
	}

	public void loadHttpVersion()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.loadHttpVersion", "", "");

		// isTest3 bypasses the network and parses a clientConf bundled under Resources.
		if (SandyCore.isTest3) {
			string file = "config/clientConf";
			TextAsset resData = Resources.Load (file, typeof(TextAsset)) as TextAsset;
			string s = resData.ToString();
			ParseXml (s);
			return;
		}
		// A non-empty app_version means clientConf.json was already parsed in this run, so no
		// request is made.
		if (!string.IsNullOrEmpty (SandyCore.httpVersion.app_version)) {
			ParserXML2 ();
			return;
		}
		// Disposing the previous round's loaders and cancelling its timer keeps only one timer
		// running for the new round.
		clearhttploaders ();
		
		clearSetTimeout (_loadHttpVersion_n);
		// With no mirror hosts nothing can be requested, so the cache is wiped and startup
		// restarts.
		if (SandyCore.packclientVersion.clientConf_a == null) {
			_restartGame ();
			return;
		}

		// Example: PRODUCTCODE p, PC c and SSF s give the key p_c_s. On devices outside test
		// builds, PC is the channel code set in afterUluaZip.
		SharedObject.sharedObjectKey = SandyCore.packclientVersion.PRODUCTCODE + "_" + SandyCore.packclientVersion.PC + "_" + SandyCore.packclientVersion.SSF;

		for (int i=0; i<SandyCore.packclientVersion.clientConf_a.Length; i++) {
			_loadHttpVersion(SandyCore.packclientVersion.clientConf_a[i]);
		}

		// All mirrors are requested at once; if none answers with text within 15 seconds the
		// network dialog opens. The timeout is cancelled by the first completion that has text.
		_loadHttpVersion_n = setTimeout(_checkLoadComplete, 15, "Loading3");
	}

	private void clearhttploaders()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.clearhttploaders", "", "");

		for(int i = 0; i < httploaders.Count; i++){
			httploaders[i].disposeAndDelCache(true);
		}
		httploaders.Clear();
	}
	
	private void _loadHttpVersion(string url)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3._loadHttpVersion", "", "");

		SandyLoader loader2 = new SandyLoader();
		httploaders.Add(loader2);
		loader2.addEventListener(SandyEventEnum.onCompleteEvent, onLoaderComplete);
		loader2.addEventListener(SandyEventEnum.onErrorEvent, onLoadError2);
		// isTest2 switches every mirror to plain http, and onLoaderComplete later reads the scheme
		// back from the winning URL.
		if (!SandyCore.isTest2) {
			clientConfURL = "https://" + url;
		}
		else{
			clientConfURL = "http://" + url;
		}

		GameReport.gameReportDataByDefault(ElviLix.StartupContants.request_client_conf_json.ToString(), "");
		SandyLuaIO.gameStartReport(ElviLix.StartupContants.request_client_conf_json);
		
		loadHttpVersion_data = SandyUITools.createDeleteData();
        loadHttpVersion_data.type = U3dObjectEnum.TextAsset_t;
        // For mirror m, PRODUCTCODE p, PC c and SSF s, the part after the scheme is
        // m/version/p/client/c/s/clientConf.json.
        string urlCDN = clientConfURL + "/version/" + SandyCore.packclientVersion.PRODUCTCODE + "/client/" + SandyCore.packclientVersion.PC + "/" + SandyCore.packclientVersion.SSF +"/clientConf.json";
        // UnityEngine.Random.Range with ints excludes its upper bound, so the query is a number
        // from 1 to 9999 and repeated requests usually differ in URL.
        loadHttpVersion_data.url = urlCDN + "?" + UnityEngine.Random.Range(1,10000);
        loadHttpVersion_data.checkURLBool = false;
        trace("loadHttpVersion", loadHttpVersion_data.url);
        loader2.load(loadHttpVersion_data);

        // The reported URL leaves out the random query.
        GameuiPanel.addReportURL(urlCDN);
    }
	
	private void _checkLoadComplete(params object[] args)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3._checkLoadComplete", "", "");

		// Runs only when the timer was not cancelled, meaning no mirror returned text within 15
		// seconds.
		SandyLuaIO.gameNetworkExceptionReport(NetBehaviourExceptionContants.net_first_request, "clientConf.json timeout", "");

		enterGameCheckNet();
	}

	
	
	private bool quitGame(object obj)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.quitGame", "", "");

		confirmWin_n = -1;
		Application.Quit();
		return true;
	}

	private void enterGameCheckNet()
	{
		//检查目前是否已经加载到
		if(onLoaderComplete_bool){
			return;
		}
		// A dialog already open suppresses a second one from a later timeout or error.
		if(confirmWin_n >= 0){
			return;
		}
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.enterGameCheckNet", "", "");

		SandyConfirmWinData cwinData = new SandyConfirmWinData();
        cwinData.okBtnClickCall = retry2;
        cwinData.noBtnClickCall = quitGame;
        cwinData.info = SandyLang.s1;
        cwinData.okBtn_label = SandyLang.s2;
		cwinData.noBtn_label = SandyLang.s3;
		openConfirm(cwinData);
		confirmWin_n = cwinData.popId;
	}

	private bool retry2(object obj)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.retry2", "", "");

		confirmWin_n = -1;
		if(onLoaderComplete_bool){
			return true;
		}
		onLoaderComplete_bool = false;
		// A retry from the dialog restores the full budget of parse retries before a new round
		// starts.
		loadClientConf_loadn = 0;
		loadHttpVersion();

		return true;
	}

	private void onLoadError2(SandyEvent evt = null)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.onLoadError2", "", "");

		// A failure on one mirror is only reported; it neither retries nor opens the dialog, which
		// is left to the timer.
		if (evt != null) {
			if(evt.target != null){
				SandyLoader _loader = evt.target as SandyLoader;
				if (_loader != null) {
					trace("Loading3,onLoadError", _loader.getError());
					if(_loader.resData != null){
						SandyLuaIO.gameNetworkExceptionReport(NetBehaviourExceptionContants.net_first_request, _loader.getError(), _loader.url);
					}
				}
			}
		}
	}

	private void onLoadError(SandyEvent evt = null)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.onLoadError", "", "");

		GameReport.gameReportDataByDefault(ElviLix.StartupContants.load_fail_client_conf_json.ToString(), "");
		SandyLuaIO.gameStartReport(ElviLix.StartupContants.load_fail_client_conf_json);

		// Trace: failures with the counter at 0, 1 and 2 each start a new round, and the fourth
		// failure, with the counter at 3, opens the dialog instead.
		if (loadClientConf_loadn >= 3) {
			enterGameCheckNet ();
		} else {
			loadClientConf_loadn++;
			onLoaderComplete_bool = false;
			loadHttpVersion();
		}
	}
	
	private void onLoaderComplete(SandyEvent evt)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.onLoaderComplete", "", "");

		SandyLoader loader = evt.target as SandyLoader;
		// An empty body is ignored so another mirror can still win, and the shared timeout keeps
		// running.
		if(string.IsNullOrEmpty(loader.getText()))
			return;
		// The timer is cancelled before the winner check, so later non-empty responses cancel the
		// same handle again.
		clearSetTimeout (_loadHttpVersion_n);
		if(onLoaderComplete_bool){//只响应第一个返回的
			return;
		}
		onLoaderComplete_bool = true;

		GameReport.gameReportDataByDefault(ElviLix.StartupContants.load_succ_client_conf_json.ToString(), "");
		SandyLuaIO.gameStartReport(ElviLix.StartupContants.load_succ_client_conf_json);

		trace("load version ");
		// The first entry of clientConf_a found inside the response URL is taken as the winning
		// mirror; if one host is a substring of another, array order decides.
		for (int i=0; i<SandyCore.packclientVersion.clientConf_a.Length; i++) {
			if (loader.resData.url.IndexOf (SandyCore.packclientVersion.clientConf_a [i]) != -1) {
				// The scheme is read from the response URL rather than worked out again from
				// isTest2.
				string scheme = loader.resData.url.StartsWith ("https://") ? "https://" : "http://";
				SandyServices.clientConfURL = scheme + SandyCore.packclientVersion.clientConf_a [i];
				trace ("get best speed url", SandyServices.clientConfURL);
				break;
			}
		}

		GameMain.Instance().setUILoadingProgress (0.3f, true, 0.5f);
		ParseXml(loader.getText());
	}

	private void ParseXml(string s)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.ParseXml", "", "");

		SandyCore.httpVersion = new VersionListVO();
		try
		{
			// A false result from parserJson and any exception both clear the winner flag and go
			// through onLoadError, so a later round can be accepted.
			if(!SandyCore.httpVersion.parserJson(s)){
				onLoaderComplete_bool = false;
				onLoadError();
				return;
			}
            
            // This call sits inside the try, so an exception from onCDNsParserOK also counts as a
            // parse failure.
            Loading.Instance().onCDNsParserOK();

		}
		catch(System.Exception e)
		{
				if(ToolUtils.isEditor()){
					// In the editor the exception is rethrown instead of retried.
					throw e;
				}
				trace(e.ToString());
				onLoaderComplete_bool = false;
				onLoadError();
				return;
		}
		GameReport.gameReportData(ElviLix.StartupContants.parse_succ_client_conf_json.ToString());
		SandyLuaIO.gameStartReport(ElviLix.StartupContants.parse_succ_client_conf_json);
		trace("get best speed url222", SandyServices.clientConfURL);
		// A parsed config without app_version is handled like a network failure: the flag is
		// cleared and the dialog is offered.
		if (string.IsNullOrEmpty(SandyCore.httpVersion.app_version))
		{
			onLoaderComplete_bool = false;
			enterGameCheckNet ();
			return;
		}
		ParserXML2 ();
	}

	private void ParserXML2()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3.ParserXML2", "", "");

		if (!SandyCore.IsTest)
		{
			// Outside test builds, res_url is rebuilt from the winning mirror and the config's
			// cache_res_url.
			SandyCore.httpVersion.res_url = SandyServices.clientConfURL + "/" + SandyCore.httpVersion.cache_res_url;
			SandyCore.httpVersion.res_url = StringUtils.remove2Line(SandyCore.httpVersion.res_url);
		}
		string c_appversion = SandyCore.packclientVersion.APPVERSION;
		SandyDebug.Log("load clientconfig end", SandyCore.httpVersion.res_url, SandyCore.clientVersion.APPVERSION, SandyCore.packclientVersion.APPVERSION);
		
		bool deletezip = false;
		
		// Example: with res_v 12 and packaged APPVERSION v, this looks for update/v/12.pkg and
		// then update/v/0_12.pkg under the cache folder, and sets deletezip if neither exists. A
		// res_v of 0 or less skips the check.
		if (SandyCore.clientVersion.res_v > 0)
		{
			string hotupdatefilezip = SandyServices.cacheFold + "/update/" + c_appversion + "/" + SandyCore.clientVersion.res_v + ".pkg";
			if (!SandyIO.exitFile(hotupdatefilezip))
			{
				hotupdatefilezip = SandyServices.cacheFold + "/update/" + c_appversion + "/0_" + SandyCore.clientVersion.res_v + ".pkg";
				if (!SandyIO.exitFile(hotupdatefilezip))
				{
					deletezip = true;
				}
			}
		}
		
		//热更版本和客户端不一致
		if ((SandyCore.clientVersion.APPVERSION != SandyCore.packclientVersion.APPVERSION && !string.IsNullOrEmpty(SandyCore.clientVersion.APPVERSION) &&  !string.IsNullOrEmpty(SandyCore.packclientVersion.APPVERSION)) || deletezip) {
			SandyDebug.Log("delfile luazip", deletezip);
			
			GameMain.Instance().setUILoadingProgress(0, true, 0.5f);
			_restartGame ();
			return;
		}	
		
		
		if(string.IsNullOrEmpty(SandyCore.httpVersion.app_version)){
			loading.setLabelText(SandyLang.s4, true);
			return;
		}
        
        GameMain.Instance().initBugly();

		if (!SandyCore.IsTest)
		{
			trace("ProxyInit");
			
			GameLoading.sdk.SetLanguage(SandyVer.getSDKLanguage());
			
			if(SandyCore.httpVersion != null){
				GameReport.gameReportDataByDefault(ElviLix.StartupContants.sdk_init.ToString(), "");
				SandyLuaIO.gameStartReport(ElviLix.StartupContants.sdk_init);

			}
			GameMain.Instance().getSDK().ProxySetDebug("1");
            
			string iosReviewfree = "0";
			
			// iosReviewfree becomes 1 only on iPhone when review_status is 1 and check_app_version
			// returns false; otherwise it stays 0.
			if(ToolUtils.isIphone() && SandyCore.httpVersion.review_status == "1" && !SandyCore.clientVersion.check_app_version(SandyCore.httpVersion, true)){
				iosReviewfree = "1";
			}


			GameMain.Instance().getSDK().ProxyInit(iosReviewfree,  SandyCore.httpVersion.open_https, SandyCore.httpVersion.review_open_state, SandyCore.httpVersion.toolbar_type.ToString());
		}
		else
		{
			// Test builds skip SDK setup and continue straight to loading.ld1.
			loading.ld1.init();
		}

	}


    /// <summary>
    /// Timer callback target; the arguments are ignored.
    /// </summary>
    void later_init(params object[] args)
    {
        init();
    }

	/// <summary>
	/// Clears the cache files, the fields, all three shared VersionListVO objects and the cached
	/// TextAssets, so the next run of init behaves like a first install. init is scheduled one
	/// second later rather than called directly.
	/// </summary>
	private void _restartGame()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading3._restartGame", "", "");

		Loading.removeAllCache ();
		Loading.isFirstInstall = true;
		resetValue ();
		GameMain.Instance().setUILoadingProgress(0.01f, false, 0.5f);
        
        SandyCore.clientVersion = new VersionListVO();
        SandyCore.packclientVersion = new VersionListVO();
        SandyCore.httpVersion = new VersionListVO();
		
		ResManager.removeByType(U3dObjectEnum.TextAsset_t);
        //可能解压有问题
        setTimeout(later_init, 1, SceneEnum.scene0);
        
		SharedObject.remove("createRoleScene");
	}
}
