/*
 * Sends a one-step install or startup progress report to a reporting server over HTTP POST. A
 * report is sent only on a device build with the toggle on, an SDK present, no test mode and no
 * role yet. Separate step counters are kept for a first install and for later launches. A session
 * timestamp is loaded from save data or generated once, then reused to sign every later report.
 */
using UnityEngine;

public class GameReport
{
	public static bool  toggle_1 = true;
	private static string timerNum;
	
	/// <summary>
	/// Keeps only the text before the first '/', so "A/B" becomes "A". A string with no slash is
	/// returned unchanged.
	/// </summary>
	public static string getoperatingSystem(){
		string system = SystemInfo.operatingSystem;
		if (system.IndexOf('/') != -1) {
			return system.Split('/')[0];
		}
		return system;
	}
	
	public static void gameReportData(string id){
		gameReportDataByDefault(id,string.Empty); 
	}

	/// <summary>
	/// The guards run in this order and return silently, except when the SDK is missing, which logs
	/// a warning first.
	/// </summary>
	public static void gameReportDataByDefault(string id,string exp="")
	{
		if(ToolUtils.isEditor() || !toggle_1)
		{
			return;
		}
		
		if(GameLoading.sdk == null )
		{
			SandyDebug.LogWarning(new object[] { "sdk is null" });
			
			return;
		}

		if (SandyCore.IsTest) {
			return;
		}
		if (SandyCore.haveRoled) {
			return;
		}
		// id must parse as an integer, or int.Parse throws. A step lower than the last recorded
		// one is dropped, while an equal step is sent again. The recorded step is advanced and
		// saved to PlayerPrefs before the post, even if the post later fails.
		if (SandyLuaIO.isFirstInstall) {
			if (int.Parse(id)<SandyCore.reportId1) {
				return;
			}
			SandyCore.reportId1=int.Parse(id);
			PlayerPrefs.SetInt("reportId1",int.Parse(id));
		} else {
			if (int.Parse(id)<SandyCore.reportId2) {
				return;
			}
			SandyCore.reportId2=int.Parse(id);
			PlayerPrefs.SetInt("reportId2",int.Parse(id));
		}


		// timerNum is static, so once it is set it is reused for every later report in this
		// process. It is read from save data only while still empty.
		if(string.IsNullOrEmpty(timerNum)){
			string string_writetime_1=string.Empty;
			if(SandyLuaIO.isFirstInstall){
				string_writetime_1=GameSaveData.report_time1;
			}else{
				string_writetime_1=GameSaveData.report_time2;
			}
			
			if(!string.IsNullOrEmpty(string_writetime_1)){
				timerNum=string_writetime_1;
			}
		}
		
		// This branch runs only if no timestamp was saved. It creates one and persists it, so
		// later launches sign their reports with the same time.
		if(string.IsNullOrEmpty(timerNum))
		{
			timerNum = SandyTimeUtils.xDateSeconds();
			if (SandyLuaIO.isFirstInstall) {
				SandyCore.timerNum1=timerNum;
				GameSaveData.report_time1=SandyCore.timerNum1;
				GameSaveData.save();
			}else{
				SandyCore.timerNum2=timerNum;
				GameSaveData.report_time2=SandyCore.timerNum2;
				GameSaveData.save();
			}
		}

		SandyHttp http = new SandyHttp();
		
		http.AddField("time",timerNum.ToString());
		
		http.AddField("productid",SandyVer.productid);
		http.AddField("mac",GameLoading.sdk.GetMac());
		http.AddField("pfcode",GameLoading.sdk.GetChannelCode());
		http.AddField("device",GameLoading.sdk.GetImei());
		http.AddField("model",GameLoading.sdk.GetModel());
		http.AddField("resolution",Screen.width.ToString()+","+Screen.height.ToString());
		http.AddField("os",getoperatingSystem());
				

		
		http.AddField("number",string.Empty);
		
		// With isInter above 0, exp is appended after '#'; for example, a first install with exp
		// "abc" sends "1#abc". Otherwise exp is ignored and only "1" or "0" is sent.
		if(SandyVer.isInter>0)
		{
			if(SandyLuaIO.isFirstInstall){
				http.AddField("first","1#"+exp);
			}else{
				http.AddField("first","0#"+exp);
			}
		}
		else{
			if (SandyLuaIO.isFirstInstall) {
				http.AddField("first","1");
			} else {
				http.AddField("first","0");
			}
		}
		
		
		http.AddField("state",id.ToString());
		http.AddField("updateTime",string.Empty);
		http.AddField("appversion",SandyVer.reportVersion);
		// verifyKey is the MD5 of timestamp, product id, MAC and a fixed suffix concatenated in
		// that order, so a change to any of these fields changes the key.
		string timestamp = timerNum+SandyVer.productid+GameLoading.sdk.GetMac() + "REPORT_SIGN_SALT_PLACEHOLDER";
		timestamp = SandyLuaUtil.md5(timestamp);

		http.AddField("verifyKey",timestamp);

		string report_url=SandyVer.report_url;
		// A non-empty domain_gam from the HTTP version data overrides the built-in report URL.
		if (SandyCore.httpVersion!=null && !string.IsNullOrEmpty(SandyCore.httpVersion.domain_gam)) {
			report_url=SandyCore.httpVersion.domain_gam;
		}
		http.post(report_url);
		http.addEventListener(
			SandyEventEnum.onErrorEvent,
			onErrorEventFun,
			string.Empty
		);
		http.addEventListener(
			SandyEventEnum.onCompleteEvent,
			onCompleteEventFun,
			string.Empty
		);
		SandyDebug.Log(new object[] { "gameReportData post", id});
	}
	
	private static void onErrorEventFun(SandyEvent ob)
	{

	}
	
	private static void onCompleteEventFun(SandyEvent ob)
	{
		
	}
}
