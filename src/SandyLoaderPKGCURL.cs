/*
 * Downloads one file with an XCurlDownloader. The downloader lives on a static GameObject that is
 * kept across scene loads and shared by every instance. m_TaskId holds the running task. It is set
 * by load and cleared by stop, by OnFinish and by OnCancelled. Callbacks become SandyEvents with
 * the same layout as SandyLoaderPKG's, sent to manager if set and otherwise to this component.
 */
using UnityEngine;
using ElviLix;
using System.Collections.Generic;

public class SandyLoaderPKGCURL : RalreLinComponent, XCurlDownloader.IListener
{
	public SandyLoadPKGManager manager;
	/// <summary>
	/// 0 means no task. load starts a download only while it is 0.
	/// </summary>
	private uint m_TaskId = 0;
	public string url {
		get {
			if (resData != null) {
				return resData.url;
			}
			return string.Empty;
		}
	}
	/// <summary>
	/// Static, so the Listener on it belongs to whichever instance called load last.
	/// </summary>
	public static XCurlDownloader downloader = null;
	static GameObject m_GameObject;
	/// <summary>
	/// XCurlDownloader is added when the GameObject is built. Calling again does nothing while the
	/// GameObject exists.
	/// </summary>
	public static void Initialize()
	{
		if (m_GameObject == null)
		{
			m_GameObject = new GameObject("XCurlDownloader", new System.Type[] { typeof(XCurlDownloader) });
			downloader = m_GameObject.GetComponent<XCurlDownloader>();
			GameObject.DontDestroyOnLoad(m_GameObject);
		}
	}

	/// <summary>
	/// Only the GameObject reference is cleared here. The static downloader field keeps its value.
	/// </summary>
	public static void Deinitialize()
	{
		if (m_GameObject != null)
		{
			GameObject.Destroy(m_GameObject);
		}
		m_GameObject = null;
	}

	public void load(ResTempData _resData)
	{
		// stop cancels any task of this instance and zeroes m_TaskId, so the m_TaskId == 0 check
		// below passes.
		stop ();
		Initialize ();
		downloader.Listener = this;
		resData = _resData;
		resData.url = StringUtils.remove2Line (resData.url);
		resData.clientURL = StringUtils.remove2Line (resData.clientURL);
		string type = StringUtils.getTypeByURL (resData.url);
		string fileName = StringUtils.getNameByURL (resData.url);
		if (m_TaskId == 0)
		{
			List<string> headers = new List<string>();
			headers.Add("Accept-Encoding;");
			downloader.Crc = resData.crc; 
			// The crc is set on the shared downloader before the start. The returned id is kept so
			// stop can cancel it.
			m_TaskId = downloader.StartDownload(resData.url,string.Empty,10, headers,resData.clientURL);
		}
	}
	public void stop()
	{
		if (downloader == null) {
			return;
		}
		// m_TaskId is zeroed right after the cancel request. OnCancelled zeroes it too when the
		// downloader reports back.
		if (m_TaskId != 0)
		{
			downloader.CancelDownload(m_TaskId);
		}
		m_TaskId = 0;
	}
	/// <summary>
	/// pause, resume and Reset do nothing in this loader.
	/// </summary>
	public void resume()
	{
		
	}
	public void pause()
	{
		
	}
	public void Reset()
	{

	}

	public string getError()
	{
		return string.Empty;
	}
	public bool isDownloading(){
		// Returns false if the downloader has never been created.
		if (downloader == null) {
			return false;
		}
		return downloader.isDownloading();
	}

	#region IListener
	public void OnStart(uint taskId)
	{
		SandyDebug.Log (new object[]{"Download task started, taskId: " + taskId});
	}
	
	/// <summary>
	/// Clears the task and destroys the shared downloader GameObject before sending
	/// onCompleteEvent. data4 holds resData.url because this callback only gets a task id.
	/// </summary>
	public void OnFinish(uint taskId)
	{
		SandyDebug.Log (new object[]{"Download task finished, taskId: " + taskId});
		m_TaskId = 0;
		Deinitialize ();
		SandyEvent evt = new SandyEvent (SandyEventEnum.onCompleteEvent);
		evt.data3 = 0;
		evt.data4 = resData.url;
		if(manager != null){
			manager.dispatchEvent(evt);
		}else{
			dispatchEvent(evt);
		}
	}
	
	public void OnCancelled(uint taskId)
	{
		SandyDebug.Log (new object[]{"Download task cancelled, taskId: " + taskId});
		m_TaskId = 0;
	}

	/// <summary>
	/// Dispatches onErrorEvent with httpCode in data2 and curlCode in data3. m_TaskId is left
	/// unchanged here.
	/// </summary>
	public void OnError(uint taskId, int curlCode, int httpCode)
	{
		SandyDebug.LogError (new object[]{"Download task error, taskId: " + taskId
			+ " curl code: " + curlCode + " http code: " + httpCode});
		SandyDebug.LogError (new object[]{"Will auto retry after 1s..."});

		SandyEvent evt = new SandyEvent (SandyEventEnum.onErrorEvent);
		evt.data2 = httpCode;
		evt.data3 = curlCode;
		if(manager != null){
			manager.dispatchEvent(evt);
		}else{
			dispatchEvent(evt);
		}
	}
		
	/// <summary>
	/// Same speed and percent math as SandyLoaderPKG.OnDownloadProgress: speed in KB, ratio rounded
	/// to two places, dropped above 1.5 and clamped to 1. data4 is resData.url.
	/// </summary>
	public void OnProgress(uint taskId, long curBytes, long totalBytes, long speed)
	{
		SandyEvent evt = new SandyEvent(SandyEventEnum.onProgressEvent);
		if (speed > 0) {
			evt.data = (int)(System.Math.Round(System.Convert.ToDouble(speed) / 1024.0));
		} else {
			evt.data = 0;
		}
		if (curBytes > 0 && totalBytes > 0) {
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
		evt.data4 = resData.url;
		evt.data5 = totalBytes;
		if(manager != null){
			manager.dispatchEvent(evt);
		}else{
			dispatchEvent(evt);
		}
	}

	#endregion

	/// <summary>
	/// Sits outside the IListener region. It reports a CRC failure as onErrorEvent with data3 set
	/// to 1.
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
}
