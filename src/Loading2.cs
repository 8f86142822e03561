/*
 * Copies the packaged version file to the cache path and parses it into SandyCore.clientVersion.
 * In release builds it then empties the cached Lua folder and zip, and either downloads a fresh
 * lua.zip or skips the download when luaFromEXP is set, before calling
 * loading.ld3.loadHttpVersion. One SandyLoader serves both loads, so its listeners are cleared and
 * registered again before each step. An error on either load opens a dialog whose only action
 * wipes the cache and quits. unziplua2 is a separate entry point that routes to one of three
 * continuations on loading.ld3 or loading.ld1.
 */
using UnityEngine;
using ElviLix;

public class Loading2 : RalreLinMonoBehaviour
{
	public Loading loading;
	/// <summary>
	/// Shared by the version copy and the lua.zip download, and disposed in onLoaderComplete3 once
	/// both steps are done.
	/// </summary>
	private SandyLoader loader = new SandyLoader();

	public void init()
	{
		writeApkVersionToCache();

	}

	private void writeApkVersionToCache()
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.writeApkVersionToCache", "", "");

		trace("version写入cache");
		// Clears handlers left from earlier use, so only this step's completion and error
		// callbacks respond.
		loader.removeAllEventListener();
		loader.addEventListener(SandyEventEnum.onCompleteEvent, unziplua);
		loader.addEventListener(SandyEventEnum.onErrorEvent, cacheLuaZipError);
		ResTempData retData = SandyUITools.createDeleteData();
		retData.url = SandyServices.version;
		retData.userResourcesLoad = true;
		retData.type = U3dObjectEnum.TextAsset_t;
		retData.forceUserResouces = true;
		// Loading3.init checks for this same path and loadCacheVersion reads it.
		retData.clientURL = VersionControl.getXMLPath();
		loader.load(retData);

	}

	private void unziplua(SandyEvent evt)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.unziplua", "", "");

		GameReport.gameReportDataByDefault(ElviLix.StartupContants.start_unzip_lua.ToString(), "");
		SandyLuaIO.gameStartReport(ElviLix.StartupContants.start_unzip_lua);

		SandyCore.clientVersion = new VersionListVO();
		// A parse failure ends the chain here, with no dialog and no further load.
		if (!SandyCore.clientVersion.parser(loader.getText()))
			return;
		loading.showBB();

		if (!SandyCore.IsTest) {
			if (ToolUtils.isAndroid () || ToolUtils.isIphone ()) {
				SandyCore.packclientVersion.PC = SDKEventManager.GetChannelCode ();	
			}
        }
		// Non-release builds skip the cache wipe and the zip download and go straight to the HTTP
		// version step.
		if (!ToolUtils.isRelease()) {
			onLoaderComplete3 ();
			return;
		}
		//解压前先删除旧缓存
		SandyIO.DeleteDir(SandyServices.cacheFold + "/lua", false);
		SandyIO.DeleteFile(SandyServices.cacheFold + "/lua.zip");
		// When luaFromEXP is set nothing is downloaded; otherwise lua.zip is fetched from
		// SandyServices.lua into the cache folder that was just emptied.
		if (!SandyVer.luaFromEXP) {
			loader.removeAllEventListener();
			loader.addEventListener (SandyEventEnum.onCompleteEvent, onLoaderComplete3);
			loader.addEventListener (SandyEventEnum.onErrorEvent, cacheLuaZipError);
			ResTempData retData = SandyUITools.createDeleteData ();
			retData.url = SandyServices.lua + "/lua.zip";

            retData.clientURL = SandyServices.cacheFold + "/lua.zip";
			trace ("解压luazip -- ", retData.url, retData.clientURL);
			loader.load (retData);
		} else {
			onLoaderComplete3 ();
		}
	}

	private bool quitGame(object obj)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.quitGame", "", "");

		Loading.removeAllCache();
		Application.Quit();
		return true;
	}

	private void cacheLuaZipError(SandyEvent e)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.cacheLuaZipError", "", "");

		SandyConfirmWinData cwinData = new SandyConfirmWinData();
		// The dialog offers no retry; its one button wipes the cache and quits.
		cwinData.okBtnClickCall = quitGame;
		cwinData.info = SandyLang.s10;
		cwinData.okBtn_label = SandyLang.s3;
		cwinData.btnType = 1;
		openConfirm(cwinData);
	}

	private void onLoaderComplete3(SandyEvent evt = null)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.onLoaderComplete3", "", "");

		// Reached both as the zip download's completion handler and as a direct call with evt
		// null, and both paths dispose the loader before the HTTP step.
		if (loader != null)
			loader.disposeAndDelCache(false);
		//解压完成后再读缓存
		loading.ld3.loadHttpVersion();
	}

	//解压调用
	public void unziplua2(int t = 0)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.unziplua2", "", "");

		trace("解压luazip");

		loader.removeAllEventListener();
		// Values other than 0, 1 or 2 only clear the listeners and continue nowhere.
		if (t == 0){
			onLoaderComplete33();//loading3 其他版本
		}else if (t == 1){
			onLoaderComplete44();//after exe httpversion
			
		}else if (t == 2){
			onLoaderComplete55();//loading1
			
		}
		
	}
	private void onLoaderComplete33(SandyEvent evt = null)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.onLoaderComplete33", "", "");

		loading.ld3.loadCacheVersion();
	}
	
	private void onLoaderComplete44(SandyEvent evt = null)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.onLoaderComplete44", "", "");

		loading.ld3.afterUluaZip();
	}
	
	private void onLoaderComplete55(SandyEvent evt = null)
	{
		SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "Loading2.onLoaderComplete55", "", "");

		loading.ld1.cacheLuaZip();
	}
}
