/*
 * Drives the startup loading sequence and connects loading stages to the loading UI owned by
 * GameMain. Start records the running instance for the static accessor. startGame runs once per
 * process: it clears the cached client config, then builds four stage objects that each point back
 * to this instance, and starts the third stage. The stages report back through the label,
 * progress-bar, domain and CDN callbacks. enterGame hands off to Lua loading.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ElviLix;

/**
 * 加载逻辑
 * 
 * */
public class Loading:SandyMonoBehaviour
{
	private static Loading s_Loading = null;

	public Loading2 ld2;
	public Loading1 ld1;
	public Loading3 ld3;
	public Loading4 ld4;

	public static Loading Instance()
	{
		return s_Loading;
	}
	
	private static bool _isFirstInstall = false;
	/// <summary>
	/// The setter copies the value to SandyLuaIO, so both classes always read the same
	/// first-install flag.
	/// </summary>
	public static bool isFirstInstall
	{
		set
		{
			Loading._isFirstInstall = value;
			SandyLuaIO.isFirstInstall = value;
		}
		get
		{
			return Loading._isFirstInstall;
		}
	}
	
	public virtual  void  Start()
	{
		// This is assigned before the started check, so Instance() returns the most recent
		// instance to run Start.
		s_Loading = this;
		if(started)
		{
			return;
		}
		trace("Loading start");
		startMono();
		GameMain.s_StartupManagerStart = true;
	}
	/// <summary>
	/// This flag is static, so a second Loading instance cannot restart the sequence.
	/// </summary>
	private static bool inited = false;
	private bool m_cdnOK = false;
	private bool m_loginUIOK = false;
	public  void  startGame()
	{
		if(inited)
		{
			return;
		}
		inited = true;
		SandyIO.DeleteFile(SandyLuaUtil.getCachePath() + "/clientConf.json");
		trace(Time.time,"--startGame---");
		trace("SandyCore",SandyCore.forcePC);
		startLoading();
	}

	private void startLoading()
	{
		// If the stages already exist, nothing is created and ld3.init() is not called a second
		// time.
		if(ld1 != null){
			return;
		}
		if(ld1==null){
			ld1 = new Loading1();
			ld1.loading =this;
		}
		
		if(ld2 == null){
			ld2 = new Loading2();
			ld2.loading =this;
		}
		if(ld3 == null){
			ld3 = new Loading3();
			ld3.loading = this;
		}
		if(ld4 == null){
			ld4 = new Loading4();
			ld4.loading = this;
		}
		// Loading starts from the third stage, not the first.
		ld3.init();
	}

	public void Update()
	{
	}
	public int getSelectXianLuIndex()
	{
		return GameMain.Instance().getSelectXianLuIndex();
	}
	
	public void setLabelText(string s,bool stopTweenBool=false)
	{
		GameMain.Instance().addUILoadingInfo(s,stopTweenBool);
	}
		
	public void setBarValue(float n,bool tween = true)
	{
		// Values are clamped to the 0 to 1 range before tweening over 0.5 seconds, so 1.3 becomes
		// 1 and -0.2 becomes 0.
		if(n<0)
		{
			n=0;
		}else if(n>1)
		{
			n=1;
		}
		GameMain.Instance().setUILoadingProgress(n,tween,0.5f);
	}
		
	public  static void  removeAllCache()
	{
		trace("removeAllCache");
		//删老的缓存
		SandyIO.DeleteDir(SandyLuaUtil.getCachePath() + "/config",false);
		SandyIO.DeleteDir(SandyLuaUtil.getCachePath() + "/update",false);
		SandyIO.DeleteFile(SandyLuaUtil.getCachePath()+"/lua.zip");
	}
	
	private static float barValue_n=-1;
	
	/**
	 * 进入游戏啦!!
	 * */
	public void enterGame()
	{
		GameMain.Instance().StartLuaLoading();
		
		ThreadManager.checkTimeoutEnabled = true;
		if(SandyCore.httpVersion.isOpen(U3dObjectEnum.flag_70)){
			ThreadManager.Instance().startDelDict();
		}

		barValue_n = -1;
		GameReport.gameReportData(StartupContants.before_switch_login_ui.ToString());
		SandyLuaIO.gameStartReport(StartupContants.before_switch_login_ui);
		
		SharedObject.setValue("version",SandyCore.clientVersion.APPVERSION);
		ResManager.laterDisposeResBool = true;

		//把点击标记设置为true
		if(SandyClickUI.instance != null)SandyClickUI.instance.startLoad();
		
		// If the scene object is not ready yet, the main Lua load is deferred by setting a flag
		// instead of being run now.
		if(GameMain.Instance().m_sceneGO == null)
		{
			GameMain.Instance().enterGameAfterLoadDenglu = true;
		}else{
			GameMain.Instance().loadMainLua();		
		}
	}
	
	public void changeDomain(string s)
	{
		// ld1 must already exist, so this should only be called after startGame.
		if(string.IsNullOrEmpty(s)){
			return;
		}
		
		trace("changeDomain",s);
		SandyCore.httpVersion.setCDN_url = s;
		ld1.changeDomain();
	}

	public void onCDNsParserOK()
	{
		m_cdnOK = true;
		checkShowCBByCDN();
	}

	public void onLoginUIOK()
	{
		m_loginUIOK = true;
		checkShowCBByCDN();
	}

	public void checkShowCBByCDN()
	{
		// Both callbacks must have fired, in either order, before the buttons are shown.
		if(!m_cdnOK || !m_loginUIOK)
		{
			return;
		}
		var loadingUI = SandyUIRoot.Instance().getUILoading();
		loadingUI.hideAllCB();
		// The code shows one button per CDN; for example, three CDNs give showCB(0), showCB(1) and
		// showCB(2).
		for (int i = 0; i < SandyCore.httpVersion.cdns.Length; i++)
		{
			loadingUI.showCB(i);
		}
	}

	public void showBB()
	{
		SandyUIRoot.Instance().getUILoading().showBB();
	}
	
}
