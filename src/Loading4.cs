/*
 * Makes sure the patch package exp.pkg in the cache matches the expected CRC, downloads it again
 * when it does not, and then hands it on to patch loading. init resets the CDN index and starts
 * the check, done in one pass when flag_71 is open or otherwise in a coroutine that reads the file
 * in chunks. A match leads to endCheck2, which parses the package and loads patches; a missing or
 * mismatched file leads to endCheck1 and the download flow. Downloads go through a confirm dialog
 * and then SandyLoadPKGManager, whose progress, error and completion events drive the loading bar,
 * retry and quit dialogs, and the same final patch load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CRC;

public class Loading4 : RalreLinMonoBehaviour
{

	public Loading loading;

	private SandyLoader loader;

	private SandyLoadPKGManager loaderPKG;

	private int __downNewRes_total;

	/// <summary>
	/// Package URL for the current attempt, and the name with size shown in the loading text.
	/// </summary>
	private string currdownloadCacheURL;
	private string currdownloadName;

	private ResTempData downNewRes_data;

	/// <summary>
	/// Counts progress events so detailed progress is forwarded only on every sixth one.
	/// </summary>
	private int progressUploadSetp = 0;

	/// <summary>
	/// popId of the open retry (n5) or quit (n6) dialog, -1 when none; used to keep a second copy
	/// from opening.
	/// </summary>
	private int confirmWin_n5 = -1;
	private int confirmWin_n6 = -1;

	/// <summary>
	/// Coroutine wrapper around CheckCrc; endCheck1 and endCheck2 stop and drop it.
	/// </summary>
	private Task task;

	private FileStream m_CurrentStream = null;

	private string crcInMease = "";

	public void init()
	{
		// The CDN index is reset before checking; download errors move it forward.
		Loading1.cdn_index = -1;
		start_checkCrc ();
	}
	
	private string getCDN(){
		return loading.ld1.getCDN ();
	}
	
	public void downNewRes()
	{
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.downNewRes", string.Empty, string.Empty);
		// Without a CDN address no download URL can be built, so the Loading1 error dialog is
		// shown instead.
		string _cdn = getCDN ();
		if (string.IsNullOrEmpty (_cdn)) {
			loading.ld1.showErrorCon2 ();
			return;
		}
		
		openDownloadConfirm ();
	}
	
	
	private void openDownloadConfirm(){
		// Empties and recreates the exp folder so no older package remains before the new
		// download.
		SandyIO.DeleteDir (SandyServices.cacheFold+ "/exp/", false);
		SandyIO.createDirectory (SandyServices.cacheFold+ "/exp/");
		
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.openDownloadConfirm", string.Empty, string.Empty);
		
		SandyConfirmWinData _confirmWinData = new SandyConfirmWinData ();
		_confirmWinData.okBtnClickCall = _downNewRes;
		// pkgSize is parsed as an integer and divided by 1024 to two decimals, e.g. 51200 gives
		// 50; int.Parse throws if it is not a whole number.
		_confirmWinData.info = SandyLang.s5+ Math.Round((int.Parse(SandyCore.packclientVersion.pkgSize)/1024.0f),2) + SandyLang.s6;
		_confirmWinData.okBtn_label = SandyLang.s39;
		_confirmWinData.noBtn_label = SandyLang.s3;
		_confirmWinData.noBtnClickCall = loading.ld1.quitGame;
		openConfirm (_confirmWinData);
	}
	
	
	/// <summary>
	/// Starts one download attempt; called by the confirm dialog and by try_downNewRes for retries.
	/// </summary>
	private bool _downNewRes(object nm)
	{
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4._downNewRes", string.Empty, string.Empty);

		SandyUIRoot.Instance ().getUILoading ().m_btnXianLu.gameObject.SetActive (true);
		
		SandyIO.createDirectory (SandyServices.cacheFold + "/exp");
		progressUploadSetp = 0;
		
		loading.setLabelText (SandyLang.s7+"...", true);
		// An earlier loader is stopped before the new one is created and wired.
		if (loaderPKG != null) {
			loaderPKG.stop();		
		}
		loaderPKG = new SandyLoadPKGManager ();
		loaderPKG.removeAllEventListener ();
		loaderPKG.addEventListener (SandyEventEnum.onProgressEvent, qonLoaderProgress);
		loaderPKG.addEventListener (SandyEventEnum.onCompleteEvent, qonAllComplete);
		loaderPKG.addEventListener (SandyEventEnum.onErrorEvent, qonLoadError2);
		
		string _httpsStr = string.Empty;
		// open_https equal to 1 selects https, any other value http.
		if(int.Parse(SandyCore.httpVersion.open_https)==1){
			
			_httpsStr = "https://";
		}else{
			_httpsStr = "http://";
		}
		if (!SandyCore.IsTest) {
			// The random query value from 1 to 9999 makes each attempt's URL differ.
			currdownloadCacheURL = _httpsStr + getCDN () + "/" + SandyCore.httpVersion.cache_res_url + "/" + SandyCore.packclientVersion.APPVERSION + "/exp.pkg?" + UnityEngine.Random.Range (1, 10000);
		}
		
		currdownloadName = "exp.pkg .. " + Math.Round ((int.Parse (SandyCore.packclientVersion.pkgSize) / 1024.0f), 2) + "M";
		
		loading.setLabelText (SandyLang.s7 + "...(" + currdownloadName + ")");
		loading.setBarValue (0.1f);
		
		if (SandyCore.isTest2) {
			if (ToolUtils.isAndroid ()) {				
				currdownloadCacheURL = "http://203.0.113.10/patch/9.9.8/exp.pkg";
			} else if (ToolUtils.isIphone ()) {				
				currdownloadCacheURL = "http://203.0.113.10/patch/9.9.8/exp.pkg";
			} else {				
				currdownloadCacheURL = "http://203.0.113.10/patch/9.9.8/exp.pkg";		
			}
		}
		
		// The package is saved to the versioned path that the CRC check and qonAllComplete read,
		// with the expected crc passed along.
		Services.clientUpdatePackURL = getLocalPath ();
		downNewRes_data = SandyUITools.createDeleteData ();
		downNewRes_data.url = currdownloadCacheURL;
		RalreLinMonoBehaviour.trace ("downNewRes", __downNewRes_total, downNewRes_data.url);
		downNewRes_data.clientURL = Services.clientUpdatePackURL;		
		downNewRes_data.crc = SandyCore.packclientVersion.pkgCrc;
		downNewRes_data.checkURLBool = false;		
		
		GameReport.gameReportDataByDefault ("4", "");
		SandyLuaIO.gameCustomBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, ElviLix.GameCustomBehaviourContants.beh_downPKG, currdownloadCacheURL);
		__downNewRes_total++;
		loaderPKG.load (downNewRes_data);
		return true;
	}
	private void qonLoaderProgress (SandyEvent evt)
	{
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.qonLoaderProgress", string.Empty, string.Empty);
		// Negative data values are ignored; data carries the speed, data2 the progress text and
		// data3 the bar value.
		if ((int)evt.data >= 0) {


			try {
				loading.setLabelText (SandyLang.s7 + "...(" + currdownloadName + ")  / "+ evt.data2+" / " + evt.data + "k/s");
				loading.setBarValue ((float)evt.data3);
				GameReport.gameReportDataByDefault ("5", evt.data2.ToString());
				SandyUIRoot.root.getUILoading().showPicRound();
			} catch (System.Exception) {
			} finally {
				// In finally so the counter advances even when the UI update throws; e.g. the
				// sixth event takes it to 6, sends url, total and speed to CollectionManager and
				// resets it to 0.
				progressUploadSetp++;
				if(progressUploadSetp > 5){
					try{
						string url = (string)evt.data4;
						long total = (long)evt.data5;
						string msg = "speed : " + evt.data +"kb/s" + ". progress : " + evt.data2;
						ElviLix.CollectionManager.OnPatchDownloadProgress(url, total, msg);
					}catch(Exception) {
					}
					progressUploadSetp = 0;
				}
			}
		}
	}
	
	
	private void qonLoadError2 (SandyEvent evt)
	{
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.qonLoadError2", string.Empty, string.Empty);
		
		if (evt != null) {
			if (evt.target != null) {
				SandyLoader loader = evt.target as SandyLoader;
				if (loader != null) {
					RalreLinMonoBehaviour.trace ("Loading4,qonLoadError2",loader.getError());	
					if(loader.resData!=null){						
						SandyLuaIO.gameNetworkExceptionReport (ElviLix.NetBehaviourExceptionContants.net_cdn_request, loader.getError(), loader.url);
					}
				}
			}
		}
		// Code 12 opens the quit dialog; any other positive code moves to the next CDN index and
		// offers a retry, while zero or negative codes do nothing.
		if ((int)evt.data3 == 12) {
			GameReport.gameReportDataByDefault ("6", "");
			showErrorCon1233 ();
		} else if ((int)evt.data3 > 0) {			


			string _err = loaderPKG.getError();
			RalreLinMonoBehaviour.trace ("download44 pkg err", __downNewRes_total, _err);
			
			Loading1.cdn_index ++;
			showErrorCon3 (loaderPKG.url);
			GameReport.gameReportDataByDefault ("6", "");
		}
	}
	
	private void showErrorCon3 (string url = ""){
		// Only one retry dialog at a time; try_downNewRes clears confirmWin_n5 again.
		if (confirmWin_n5 >= 0)
			return;
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.showErrorCon3", string.Empty, string.Empty);
		SandyConfirmWinData _confirmWinData = new SandyConfirmWinData ();
		_confirmWinData.okBtnClickCall = try_downNewRes;
		_confirmWinData.info = SandyLang.s8;
		_confirmWinData.okBtn_label = SandyLang.s2;
		_confirmWinData.btnType = 1;
		openConfirm (_confirmWinData);
		confirmWin_n5 = _confirmWinData.popId;
		SandyLuaIO.gameCustomBehaviourReport (ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, ElviLix.GameCustomBehaviourContants.beh_downPKG_error, url);
	}
	
	private bool try_downNewRes (object obj = null)
	{
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.try_downNewRes", string.Empty, string.Empty);
		confirmWin_n5 = -1;
		// Restarts the attempt counter, then starts a new download through _downNewRes.
		__downNewRes_total = 1;
		_downNewRes ("");
		return true;
	}
	
	private void showErrorCon1233 ()
	{
		// confirmWin_n6 is set only here, so once it holds a popId of 0 or more the quit dialog is
		// not opened again.
		if (confirmWin_n6 >= 0)
			return;
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.showErrorCon1233", string.Empty, string.Empty);
		SandyConfirmWinData _confirmWinData = new SandyConfirmWinData ();
		_confirmWinData.okBtnClickCall = loading.ld1.quitGame;		
		_confirmWinData.info = SandyLang.s9;
		_confirmWinData.okBtn_label = SandyLang.s3;
		_confirmWinData.btnType = 1;
		openConfirm (_confirmWinData);
		confirmWin_n6 = _confirmWinData.popId;
	}


	private void qonAllComplete(SandyEvent evt){
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.qonAllComplete", string.Empty, string.Empty);
		
		// Files under 5 bytes count as a failed download and go to the retry dialog.
		long _fileSize = SandyIO.getFileSize (Services.clientUpdatePackURL);		
		
		if (_fileSize < 5) {			
			showErrorCon3 ("file down size not correct");
			return;
		}
		
		GameReport.gameReportDataByDefault ("7", "");
		SandyUIRoot.root.getUILoading ().stopPicRound ();
		// Same finish as endCheck2: parse the downloaded package and load patches.
		UpdateVerControl.parserPath (getLocalPath (), true);
		loading.ld1.loadPatches (true);
	}


	private void start_checkCrc(){
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.start_checkCrc", string.Empty, string.Empty);

		if (!File.Exists (getLocalPath ())) {	
			
			endCheck1 ();
			return;
		}


	// With flag_71 open the CRC is computed at once with CRC.Crc32; otherwise CheckCrc spreads the
	// work over frames.
	if (SandyCore.httpVersion.isOpen(U3dObjectEnum.flag_71)) {
		CRC.Crc32 aCRC = new CRC.Crc32 ();
		string _str = aCRC.createCRC (getLocalPath ());
		if (_str != SandyCore.packclientVersion.pkgCrc) {
			GameReport.gameReportDataByDefault ("8", "");
			RalreLinMonoBehaviour.trace ("55>>loading4>>", getLocalPath (), _str, SandyCore.packclientVersion.pkgCrc);
			// A mismatched package is deleted before the download flow starts again.
			SandyIO.DeleteFile (getLocalPath ());
			endCheck1 ();
		} else {
			GameReport.gameReportDataByDefault ("9", "");
			endCheck2 ();
		}
		return;
	} else {
		task = new Task(CheckCrc(getLocalPath()), true);
	}
	}

	/// <summary>
	/// e.g. APPVERSION 1.2 gives cacheFold/exp/1.2/exp.pkg; download, check and parse all use this
	/// path.
	/// </summary>
	private string getLocalPath(){
		return SandyServices.cacheFold+ "/exp/" + SandyCore.packclientVersion.APPVERSION +"/exp.pkg";
	}

	private IEnumerator CheckCrc(string patch){
		if (!File.Exists (patch)) {	
			
			endCheck1 ();
			yield break;
		}
		
		// Reads in 10 MB (10485760 byte) chunks and yields after each, so e.g. a 25 MB file is
		// hashed over three frames before the result.
		int size = 10 * 1024 * 1024;
		var bytes = new byte [size];		
		// Held in a field while reading; closed and cleared once the loop ends.
		m_CurrentStream = new FileStream (patch, FileMode.Open, FileAccess.Read);		
		ElviLix.CRC32 crc32 = new ElviLix.CRC32 ();		
		int bytesRead;
		while ((bytesRead = m_CurrentStream.Read (bytes, 0, size)) > 0) {
			crc32.Update (bytes, bytesRead);
			yield return null;
		}
		m_CurrentStream.Close ();
		m_CurrentStream = null;

		crcInMease = crc32.Final ();
		
		// Same comparison and outcomes as the flag_71 path in start_checkCrc.
		if (crcInMease != SandyCore.packclientVersion.pkgCrc) {
			
			GameReport.gameReportDataByDefault ("8", "");
			RalreLinMonoBehaviour.trace ("5>>loading4>>", getLocalPath (), crcInMease, SandyCore.packclientVersion.pkgCrc);
			SandyIO.DeleteFile (getLocalPath ());
			
			endCheck1 ();
		} else {
			GameReport.gameReportDataByDefault ("9", "");
			endCheck2 ();
		}	
	}
	
	private void endCheck1(){
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.endCheck1", string.Empty, string.Empty);
		// Stops the check coroutine if it is running, then starts the download flow through
		// downNewRes.
		if (task != null) {
			task.Stop ();
		}
		
		task = null;
		
		downNewRes ();	
	}
	
	private void endCheck2(){
		// Stops the check coroutine, then parses the verified package and loads patches.
		if (task != null) {
			task.Stop ();
		}
		
		task = null;
		SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "Loading4.endCheck2", string.Empty, string.Empty);
		UpdateVerControl.parserPath (getLocalPath (), true);
		loading.ld1.loadPatches (true);	
	}
}
