/*
 * Downloads one package through the static UpdateManager, with this object as its update listener.
 * load cleans url and clientURL, sets the remote url, local path, file name, listener and crc on
 * UpdateManager.instan, then starts the download. Progress, finish, error and CRC callbacks become
 * SandyEvents, dispatched on manager when one is set and otherwise on this component. pause,
 * resume, Reset and isDownloading all check for a live instan first. stop and a finished download
 * both deinitialize the manager.
 */
using UnityEngine;
using ElviLix;


public class SandyLoaderPKG : RalreLinComponent, ElviLix.IUpdateListener
{
	public SandyLoadPKGManager manager;
	public SandyLoaderPKG()
	{
	}
	/// <summary>
	/// Empty until load has set resData.
	/// </summary>
	public string url {
		get {
			if (resData != null) {
				return resData.url;
			}
			return string.Empty;
		}
	}
	public void load(ResTempData _resData)
	{
		resData = _resData;
		resData.url = StringUtils.remove2Line (resData.url);
		resData.clientURL = StringUtils.remove2Line (resData.clientURL);
		string type = StringUtils.getTypeByURL (resData.url);
		string fileName = StringUtils.getNameByURL (resData.url);
		// Initialize comes before any use of UpdateManager.instan, and every setting is made
		// before StartDownload.
		UpdateManager.Initialize ();
		UpdateManager.instan.RemoteUrl = resData.url;
		UpdateManager.instan.LocalPath = resData.clientURL;
		UpdateManager.instan.FileName = fileName;
		UpdateManager.instan.UpdateListener = this;
		UpdateManager.instan.Crc = resData.crc;
		UpdateManager.instan.StartDownload ();
	}
	public void stop()
	{
		UpdateManager.Deinitialize ();
	}
	public void resume()
	{
		if (UpdateManager.instan != null) {
			UpdateManager.instan.resume();
		}
	}
	public void pause()
	{
		if (UpdateManager.instan != null) {
			UpdateManager.instan.pause();
		}
	}
	/// <summary>
	/// Resets the instance and starts the download again right away, but only when an instance
	/// exists.
	/// </summary>
	public void Reset()
	{
		if (UpdateManager.instan != null) {
			UpdateManager.instan.Reset();
			UpdateManager.instan.StartDownload ();
		}
	}
	public bool isDownloading(){
		// After stop or finish UpdateManager.instan may not exist; then nothing is downloading.
		if (UpdateManager.instan == null) {
			return false;
		}
		return UpdateManager.instan.isDownloading ();
	}
	
	#region IUpdateListener

	public void OnUpdatePatchBreakPointDownload(string patch)
	{
	}
	
	/// <summary>
	/// The event carries speed in KB in data (3072 bytes/s gives 3), the percent string in data2,
	/// the fraction in data3, patch in data4 and totalBytes in data5. Zero or negative speed gives
	/// 0.
	/// </summary>
	public void OnDownloadProgress(string patch, long curBytes,  long totalBytes, long speed)
	{
		SandyEvent evt = new SandyEvent(SandyEventEnum.onProgressEvent);
		if (speed > 0) {
			evt.data = (int)(System.Math.Round(System.Convert.ToDouble(speed) / 1024.0));
		} else {
			evt.data = 0;
		}
		if (curBytes > 0 && totalBytes > 0) {
			// The ratio is rounded to two places, so 750 of 1000 gives 0.75, shown as "75%". Above
			// 1.5 the callback is dropped with no event. Between 1 and 1.5 it is clamped to 1.
			double p = System.Math.Round (System.Convert.ToDouble(curBytes) / System.Convert.ToDouble(totalBytes), 2);
			if(p > 1.5){
				return;
			}
			if(p > 1){
				p = 1;
			}
			evt.data2 = ((int)(p * 100)) +"%";
			evt.data3 = System.Convert.ToSingle(p);
		} else {
			evt.data2 = "0%";
			evt.data3 = 0;
		}
		evt.data4 = patch;
		evt.data5 = totalBytes;
		if(manager != null){
			manager.dispatchEvent(evt);
		}else{
			dispatchEvent(evt);
		}
	}
	/// <summary>
	/// Tears down the UpdateManager before sending onCompleteEvent. data3 is 0 and data4 is the
	/// finished patch.
	/// </summary>
	public void OnDownloadFinish(string patch)
	{
		UpdateManager.Deinitialize ();
		SandyEvent evt = new SandyEvent (SandyEventEnum.onCompleteEvent);
		evt.data3 = 0;
		evt.data4 = patch;
		if(manager != null){
			manager.dispatchEvent(evt);
		}else{
			dispatchEvent(evt);
		}
	}
	
	/// <summary>
	/// The error code is passed through unchanged in data3.
	/// </summary>
	public void OnDownloadError(int et)
	{
		SandyEvent evt = new SandyEvent (SandyEventEnum.onErrorEvent);
		evt.data3 = et;
		if(manager != null){
			manager.dispatchEvent(evt);
		}else{
			dispatchEvent(evt);
		}
	}
	public string getError()
	{
		return string.Empty;
	}
	
	public void OnUpdateStop()
	{
	}
	
	/// <summary>
	/// A CRC mismatch goes out as onErrorEvent with data3 set to 1, the same field OnDownloadError
	/// fills with its code.
	/// </summary>
	public void OnPatchCrcInvalid(string patch)
	{
		SandyEvent evt = new SandyEvent (SandyEventEnum.onErrorEvent);
		evt.data3 = 1;
		if(manager != null){
			manager.dispatchEvent(evt);
		}else{
			dispatchEvent(evt);
		}
	}
	#endregion
}
