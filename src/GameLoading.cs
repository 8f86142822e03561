/*
 * Boots the game through an optional expansion-file download and then into the "main" scene, while
 * keeping the UI letterboxed around a 640x1136 design area. On Android international builds with
 * checkOBB 2, loading waits for SDKEventManager.DoCheckObb. Progress then arrives as strings in
 * reflashObbDownProgress, which drives a popup and a background slideshow. In every other case,
 * and once the download reaches 100 percent, StartScene runs. It does this only once: it loads the
 * shared bundle for the platform, then loaddenglu loads the login bundle, and LoadScene loads
 * "main". Once StartScene has run initScreen, Update watches the root rect's size and places side
 * bars or top and bottom bars, switching the CanvasScaler's match value between them.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/////////////////////////////
// 分辨率层,接入登录界面,如果更换登录换一个名字吧

/////////////////////////////

public class GameLoading : MonoBehaviour
{
	/// <summary>
	/// Design resolution the letterbox math centres on; bars fill whatever the root rect exceeds
	/// this size by, split evenly on both sides.
	/// </summary>
	public static int c_DesignScreenWidth = 640;
	public static int c_DesignScreenHeight = 1136;
	/// <summary>
	/// Last root rect size Update acted on; setting these to 0 forces a recompute on the next
	/// frame.
	/// </summary>
	private float lastwidth = 0;
	private float lastheight = 0;

	/// <summary>
	/// Width of each side bar from resetWidthScale; a negative value means the root is narrower
	/// than the design width, which makes Update switch to height mode.
	/// </summary>
	public float screenLeftWidth = 0;
	/// <summary>
	/// Height of each top and bottom bar from resetHeightScale; a negative value makes Update
	/// switch back to width mode.
	/// </summary>
	public float screenTopHeight = 0f;

	/// <summary>
	/// Set only by initScreen; while null, Update does nothing, so letterboxing starts with
	/// StartScene.
	/// </summary>
	public RectTransform m_rootRT = null;

	public CanvasScaler scaler;
	protected Transform leftBlock = null;
	protected Transform rightBlock = null;
	protected Transform topBlock = null;
	protected Transform bottomBlock = null;

	protected Transform topBlockImg = null;
	protected Transform bottomBlockImg = null;

	/// <summary>
	/// Static, and DontDestroyOnLoad is called on each loaded bundle, so they stay reachable after
	/// the scene changes.
	/// </summary>
	public static AssetBundle dengluAB;
	public static AssetBundle resshared;
	
	/// <summary>
	/// Non-null once loaddenglu starts; from then on Update adds 0.01 to the progress bar every
	/// frame.
	/// </summary>
	AssetBundleCreateRequest assetBundleCreateRequest;
	AsyncOperation async_operation;
	private SandyProgressBar m_progressBar;

	/// <summary>
	/// Holds the shared bundle path first, then the login bundle URL that loaddenglu reads.
	/// </summary>
	private string path = string.Empty;

	/// <summary>
	/// True: matchWidthOrHeight 1 with side bars; false: matchWidthOrHeight 0 with top and bottom
	/// bars.
	/// </summary>
	public bool bCanvasScalerWidth = true;

	public static SDK sdk;
	public static ShakePhone shake;
	public static GameLoading instance;

	private bool downOBBerror=false;

	void Awake()
	{
		// A second instance only logs and returns, leaving the first as the singleton and skipping
		// SDK setup.
		if (GameLoading.instance != null)
		{
			SandyDebug.LogError("instance not is null222");
			return;
		}
		
		GameLoading.instance = this;
		SandyDebug.isEditor = Application.isEditor;
		// Builds the popup before any progress callback can need its widgets; it returns at once
		// unless checkOBB is 2.
		showObbDownUI ();
		ElviLix.SDKProxyManager.Initialize();
		var go = new GameObject ();
		go.name = "sdk";
		GameLoading.sdk = go.gameObject.AddComponent<SDK>();

		var go1 = new GameObject ();
		go1.name = "shake";
		GameLoading.shake = go1.gameObject.AddComponent<ShakePhone>();
		GameLoading.shake.enabled = false;
	}
	
	void Start()
	{
		// Only Android builds with isInter above 0 and checkOBB 2 wait on the expansion check;
		// StartScene then comes from reflashObbDownProgress. All other builds load at once.
		if(SandyVer.isInter>0 && ToolUtils.isAndroid()){
			SandyVer.pfcode="mys_googleplay";
			if(SandyVer.checkOBB==2){//apk 模式
				SDKEventManager.DoCheckObb ();
			}else{
				StartScene();
			}
		}else{
			StartScene();
		}
		
		// Direct call applies the letterbox in this frame if StartScene already ran initScreen;
		// otherwise m_rootRT is still null and it returns.
		this.Update();
		SDKEventManager.CloseSplash();
	}

	GameObject downUI;
	SandyButton btnui;
	SandyButton btnui2;
	SandyButton btnui3;
	Text pretxt = null;
	SandyProgressBar progressBar;
	Text txtprogress = null;
	bool reportBool = false;
	int report_n=0;

	/// <summary>
	/// Caches the popup widgets by scene path and hides the popup until progress arrives; btnMin
	/// and btnCancel both quit, and btnMin2 reruns the check.
	/// </summary>
	void showObbDownUI(){
		if(downUI!=null){
			return;
		}
		if(SandyVer.checkOBB!=2){
			return;
		}
		downUI = GameObject.Find ("UI Root/obbdownloadPopWin").gameObject;
		pretxt = downUI.transform.Find ("txtinfo").gameObject.GetComponent<Text> ();
		progressBar = downUI.transform.Find("progressBar").gameObject.GetComponent<SandyProgressBar>();
		txtprogress =downUI. transform.Find("txtprogress").gameObject.GetComponent<Text>();
		btnui = downUI.transform.Find("btnMin").gameObject.GetComponent<SandyButton>();
		btnui.addEventListener(SandyEventEnum.onClickEvent, new SandyEvent.EventCallback(btnui_clickHandle), "");
		btnui.raycastTarget = true;
		btnui2=downUI.transform.Find("btnMin2").gameObject.GetComponent<SandyButton>();
		btnui2.addEventListener(SandyEventEnum.onClickEvent, new SandyEvent.EventCallback(btnui2_clickHandle), "");
		btnui2.raycastTarget = true;
		btnui3=downUI.transform.Find("btnCancel").gameObject.GetComponent<SandyButton>();
		btnui3.addEventListener(SandyEventEnum.onClickEvent, new SandyEvent.EventCallback(btnui_clickHandle), "");
		btnui3.raycastTarget = true;
		downUI.SetActive(false);
	}
	private void btnui2_clickHandle(SandyEvent e){
		SDKEventManager.DoCheckObb ();
	}
	private void btnui_clickHandle(SandyEvent e){
		Debug.Log ("qqqqqqqqqqqq");
		Application.Quit();
	}
	/// <summary>
	/// Splits the status on '|': field 3 is a percent or a negative status code, field 2 the speed,
	/// field 4 a message. For example, with field 2 "120" and field 3 "45", the bar becomes 0.45,
	/// the label "45%" and the text "downloading ... 120k/s".
	/// </summary>
	public void reflashObbDownProgress(string s) {
		// With checkOBB 0, updates are ignored entirely.
		if (SandyVer.checkOBB == 0) {
			return;
		}
		if (downUI != null) {
			downUI.SetActive (true);
		}
		var states = s.Split('|');
		Debug.Log ("reflashObbDownProgress -- "+s);
		// -1 marks a download error: shows the localized error text and the quit button, and sets
		// downOBBerror.
		if (float.Parse (states [3]) == -1) {
			downOBBerror=true;
			if (pretxt != null) {
				pretxt.text = SandyLang.s4;
			}
			if (btnui != null) {
				btnui.gameObject.SetActive (true);
			}
			return;
		}
		// Codes -19, -16 and -15 show the message with the cancel and retry buttons and hide
		// btnMin.
		if (int.Parse (states [3]) == -19) {//安装
			if (pretxt != null) {
				pretxt.text = states[4];
			}
			if (btnui3 != null) {
				btnui3.gameObject.SetActive (true);
			}
			if (btnui2 != null) {
				btnui2.gameObject.SetActive (true);
			}
			if (btnui != null) {
				btnui.gameObject.SetActive (false);
			}
			return;
		}
		if (int.Parse (states [3]) == -16) {//下载
			if (pretxt != null) {
				pretxt.text = states[4];
			}
			if (btnui3 != null) {
				btnui3.gameObject.SetActive (true);
			}
			if (btnui2 != null) {
				btnui2.gameObject.SetActive (true);
			}
			if (btnui != null) {
				btnui.gameObject.SetActive (false);
			}
			return;
		}
		if (int.Parse (states [3]) == -15) {//继续
			if (pretxt != null) {
				pretxt.text = states[4];
			}
			if (btnui3 != null) {
				btnui3.gameObject.SetActive (true);
			}
			if (btnui2 != null) {
				btnui2.gameObject.SetActive (true);
			}
			if (btnui != null) {
				btnui.gameObject.SetActive (false);
			}
			return;
		}
		// Codes -17, -18 and -100 show the message with only btnMin, which quits.
		if (int.Parse (states [3]) == -17) {
			if (pretxt != null) {
				pretxt.text = states[4];
			}
			if (btnui3 != null) {
				btnui3.gameObject.SetActive (false);
			}
			if (btnui2 != null) {
				btnui2.gameObject.SetActive (false);
			}
			if (btnui != null) {
				btnui.gameObject.SetActive (true);
			}
			return;
		}
		if (int.Parse (states [3]) == -18) {//开始游戏
			if (pretxt != null) {
				pretxt.text = states[4];
			}
			if (btnui3 != null) {
				btnui3.gameObject.SetActive (false);
			}
			if (btnui2 != null) {
				btnui2.gameObject.SetActive (false);
			}
			if (btnui != null) {
				btnui.gameObject.SetActive (true);
			}
			return;
		}
		if (int.Parse (states [3]) == -100) {
			if (pretxt != null) {
				pretxt.text = states[4];
			}
			if (btnui3 != null) {
				btnui3.gameObject.SetActive (false);
			}
			if (btnui2 != null) {
				btnui2.gameObject.SetActive (false);
			}
			if (btnui != null) {
				btnui.gameObject.SetActive (true);
			}
			return;
		}


		// Any non-negative percent hides all three buttons.
		if (btnui3 != null) {
			btnui3.gameObject.SetActive (false);
		}
		if (btnui2 != null) {
			btnui2.gameObject.SetActive (false);
		}
		if (btnui != null) {
			btnui.gameObject.SetActive (false);
		}

		// Below 100 the popup and slideshow are shown; the first update reports "1", and after
		// that every sixth update reports "2" with percent#speed.
		if (float.Parse (states [3]) < 100) {
			if (downUI != null) {
				downUI.SetActive (true);
			}
			showObbDownUI ();
			showPicRound ();
			if (reportBool == false) {
				reportBool=true;
				GameReport.gameReportDataByDefault("1","");
			}
			report_n++;
			if(report_n>5){
				report_n=0;
				GameReport.gameReportDataByDefault("2",states[3]+"#"+states[2]+"#exp_a");
			}
		}
		// At exactly 0 the SDK's message is shown; any other percent shows the speed instead.
		if (float.Parse (states [3]) == 0) {
			if (pretxt != null) {
				pretxt.text = states[4];
			}
		} else {
			if (pretxt != null) {
				pretxt.text = "downloading ... "+states[2]+"k/s";
			}
		}
		if (progressBar != null) {
			progressBar.value = float.Parse (states [3])/100;
		}
		if (txtprogress != null) {
			txtprogress.text = states [3]+"%";
		}

		// At 100 or more, reports "3", hides the popup and starts loading; StartScene's guard
		// ignores any repeat calls.
		if (float.Parse (states [3]) >= 100) {
			GameReport.gameReportDataByDefault("3","");
			if (downUI != null) {
				downUI.SetActive (false);
			}
			StartScene();
		}
		return;
	}

	private bool _startScene_bool = false;

	public void StartScene()
	{
		// Guard so that the Start path and the download-complete path can't load the bundles
		// twice.
		if (_startScene_bool) {return;}
		_startScene_bool = true;
		
		// Stops the slideshow before the background hosts the progress bar; initScreen then sets
		// m_rootRT, which enables Update.
		stopPicRound ();
		initScreen();
		Transform trans = this.transform.Find("bg");
		bgImage= trans.gameObject.GetComponent<RawImage>();
		m_progressBar = trans.Find("progressBar").GetComponent<SandyProgressBar>();
		m_progressBar.value = 0;

		// Mac editor and iPhone load resshared; PC and Windows player load sceneasset unless
		// forcePC is set; all others load resshared. Each load is synchronous.
		if(ToolUtils.isMacEditor() || ToolUtils.isIphone()) {
			path = SandyServices.getGamePathURL() + "/res/bundle/resshared.assetbundle";
			resshared = AssetBundle.LoadFromFile(SandyServices.getPhoneUrl (path));
			DontDestroyOnLoad(resshared);
		} else if(ToolUtils.isPC() || ToolUtils.isWinPlayer()) {
			if (!SandyCore.forcePC) {
				path = SandyServices.getGamePathURL() + "/res/bundle/scene/sceneasset.assetbundle";
				resshared = AssetBundle.LoadFromFile(SandyServices.getPhoneUrl(path));
				DontDestroyOnLoad(resshared);
			}else{
				//基础图集
				path = SandyServices.getGamePathURL() + "/res/bundle/resshared.assetbundle";
				resshared = AssetBundle.LoadFromFile(SandyServices.getPhoneUrl(path));
				DontDestroyOnLoad(resshared);
			}
		} else {
			//基础图集
			path = SandyServices.getGamePathURL() + "/res/bundle/resshared.assetbundle";
			resshared = AssetBundle.LoadFromFile(SandyServices.getPhoneUrl(path));
			DontDestroyOnLoad(resshared);
		}
		string dengluPath = SandyServices.getGamePathURL() + "/res/bundle/scene/denglu.assetbundle";
		path = SandyServices.getPhoneUrl (dengluPath);
		StartCoroutine("loaddenglu");
	}

	/// <summary>
	/// On a root size change, recomputes the bars for the current mode. If the result is negative,
	/// it flips the mode and zeroes the last size, so the other mode is computed next frame.
	/// Example: a root 600 wide gives (600-640)/2 = -20, which switches to height mode.
	/// </summary>
	void Update()
	{
		if (null == m_rootRT)
		{
			return;
		}

		if(assetBundleCreateRequest != null) {
			m_progressBar.value+=0.01f;
		}
		
		if (bCanvasScalerWidth )
		{
			if (lastwidth != m_rootRT.rect.width || lastheight != m_rootRT.rect.height)
			{
				lastwidth = m_rootRT.rect.width;
				lastheight = m_rootRT.rect.height;
				resetWidthScale();
				if(screenLeftWidth < 0)
				{
					bCanvasScalerWidth = false;
					lastwidth = 0;
					lastheight = 0;
				}
			}
		}
		else
		{	
			if (lastwidth != m_rootRT.rect.width || lastheight != m_rootRT.rect.height)
			{
				lastwidth = m_rootRT.rect.width;
				lastheight = m_rootRT.rect.height;
				resetHeightScale();
				if(screenTopHeight < 0)
				{
					bCanvasScalerWidth = true;
					lastwidth = 0;
					lastheight = 0;
				}
			}			
		}
	}

	/// <summary>
	/// Centre-anchored side bars with their pivots at the outer top corners sit at ±320, 568 and
	/// are (width-640)/2 by 1136; a 720-wide root gives 40 each. Top and bottom bars collapse to
	/// zero height. Sort order 999 lifts the bars above other canvases.
	/// </summary>
	public void resetWidthScale()
	{		
		scaler.matchWidthOrHeight = 1;
		screenTopHeight = 0;
		if (leftBlock != null && rightBlock != null)
		{
			RectTransform leftRectTrans = leftBlock.GetComponent<RectTransform>();
			
			leftRectTrans.anchorMin = new Vector2(0.5f, 0.5f);
			leftRectTrans.anchorMax = new Vector2(0.5f, 0.5f);
			leftRectTrans.pivot = new Vector2(1, 1);
			leftRectTrans.anchoredPosition = new Vector2(-c_DesignScreenWidth / 2, c_DesignScreenHeight / 2);
			leftRectTrans.sizeDelta = new Vector2((m_rootRT.rect.width- c_DesignScreenWidth)/ 2, c_DesignScreenHeight);
			
			RectTransform rightRectTrans = rightBlock.GetComponent<RectTransform>();
			
			rightRectTrans.anchorMin = new Vector2(0.5f, 0.5f);
			rightRectTrans.anchorMax = new Vector2(0.5f, 0.5f);
			rightRectTrans.pivot = new Vector2(0, 1);
			rightRectTrans.anchoredPosition = new Vector2(c_DesignScreenWidth / 2, c_DesignScreenHeight / 2);
			rightRectTrans.sizeDelta = new Vector2((m_rootRT.rect.width - c_DesignScreenWidth) / 2, c_DesignScreenHeight);

			screenLeftWidth = rightRectTrans.sizeDelta.x;
			
			Canvas o=leftBlock.GetComponent<Canvas>();
			if(o!=null){
				o.sortingOrder=999;
			}
			o=rightBlock.GetComponent<Canvas>();
			if(o!=null){
				o.sortingOrder=999;
			}

		}

		if (topBlock != null && bottomBlock != null)
		{
			RectTransform topRectTrans = topBlock.GetComponent<RectTransform>();
			topRectTrans.sizeDelta = new Vector2(c_DesignScreenWidth, 0);
			RectTransform bottomRectTrans = bottomBlock.GetComponent<RectTransform>();
			bottomRectTrans.sizeDelta = new Vector2(c_DesignScreenWidth, 0);
		}

	}

	/// <summary>
	/// Mirror of resetWidthScale. The top bar pivots at bottom-centre at y 568 and the bottom bar
	/// at top-centre at -568, each (height-1136)/2 tall; a 1280-tall root gives 72. The img
	/// children get 1000 so they draw over their bars.
	/// </summary>
	public void resetHeightScale()
	{
		scaler.matchWidthOrHeight =0;
		screenLeftWidth = 0;
		if (topBlock != null && bottomBlock != null)
		{
			
			RectTransform topRectTrans = topBlock.GetComponent<RectTransform>();
			
			topRectTrans.anchorMin = new Vector2(0.5f, 0.5f);
			topRectTrans.anchorMax = new Vector2(0.5f, 0.5f);
			topRectTrans.pivot = new Vector2(0.5f, 0);

			Canvas o=topBlock.GetComponent<Canvas>();
			if(o!=null){
				o.sortingOrder=999;
			}
			o=bottomBlock.GetComponent<Canvas>();
			if(o!=null){
				o.sortingOrder=999;
			}

			if(topBlockImg){
				Canvas oo=topBlockImg.GetComponent<Canvas>();
				if(oo!=null){
					oo.sortingOrder=1000;
				}
			}
			if(bottomBlockImg){
				Canvas oo=bottomBlockImg.GetComponent<Canvas>();
				if(oo!=null){
					oo.sortingOrder=1000;
				}
			}

			topRectTrans.anchoredPosition = new Vector2(0, c_DesignScreenHeight / 2);
			topRectTrans.sizeDelta = new Vector2(c_DesignScreenWidth, (m_rootRT.rect.height - c_DesignScreenHeight) / 2);
			
			RectTransform bottomRectTrans = bottomBlock.GetComponent<RectTransform>();
			
			bottomRectTrans.anchorMin = new Vector2(0.5f, 0.5f);
			bottomRectTrans.anchorMax = new Vector2(0.5f, 0.5f);
			bottomRectTrans.pivot = new Vector2(0.5f, 1);
			bottomRectTrans.anchoredPosition = new Vector2(0, -c_DesignScreenHeight / 2);
			bottomRectTrans.sizeDelta = new Vector2(c_DesignScreenWidth, (m_rootRT.rect.height - c_DesignScreenHeight) / 2);

			screenTopHeight = bottomRectTrans.sizeDelta.y;
			topBlock.gameObject.SetActive(true);
			bottomBlock.gameObject.SetActive(true);
		}


		// Side bars collapse to zero width in this mode.
		if ( leftBlock != null && rightBlock != null)
		{
			
			RectTransform leftRectTrans = leftBlock.GetComponent<RectTransform>();
			leftRectTrans.sizeDelta = new Vector2(0, c_DesignScreenHeight);
			
			RectTransform rightRectTrans = rightBlock.GetComponent<RectTransform>();
			rightRectTrans.sizeDelta = new Vector2(0, c_DesignScreenHeight);
		}
	}

	//async load
	IEnumerator loaddenglu() {
        // Reads the URL that StartScene left in path, waits for the async load, then sets the bar
        // to 0.5 and goes on to the scene load.
        assetBundleCreateRequest = AssetBundle.LoadFromFileAsync(path);
		yield return assetBundleCreateRequest;
        dengluAB =  assetBundleCreateRequest.assetBundle;
        DontDestroyOnLoad(dengluAB);

		if(m_progressBar)
		{
			m_progressBar.value=0.5f;
		}
		startLoadMain();
	}

	public Shader depthShader = null;
	void startLoadMain() {
		// Without a topBlock child, the "main" scene is never loaded.
		if(topBlock == null) return;
		StartCoroutine ("LoadScene");
	}

	IEnumerator LoadScene()
	{
		// The bar jumps to 0.8 as soon as the request is made, not when the load finishes.
		async_operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("main");

		if (m_progressBar) {
			m_progressBar.value=0.8f;
		}
		yield return async_operation;
	}

	/// <summary>
	/// Runs once because of the m_rootRT guard. It looks up the bars and gives them no-depth-test
	/// materials: one shared by the side bars, one by the top and bottom bars, and one by the
	/// RawImage children.
	/// </summary>
	void initScreen() {

		if (null != m_rootRT)
		{
			return;
		}
		//通过设置canvasscale的模式实现适配缩放，可以在一定意义上保证多个canvasscale下的ui界面缩放的ui位置是一样的，
		//同个canvas下的其他界面在中间区域的适配是通过anchor来完成的
		//按照当前美术给到的ui的设计长宽来查设置contraintsize, 比例目前是640*1136
		m_rootRT = this.transform.GetComponent<RectTransform>();
		scaler = this.GetComponent<CanvasScaler>();
		leftBlock = this.transform.Find("leftBlock");
		rightBlock = this.transform.Find("rightBlock");

		// An inspector-assigned shader is kept; ShaderManager is asked only when the field is
		// null.
		if (depthShader == null) {
			depthShader = ShaderManager.Find("sandy/SandyUINoDepthTestShader");
		}
		if (leftBlock != null && rightBlock != null)
		{
			Material depthMat=new Material(depthShader);
			depthMat.name="blockNoDepthTest";
			Image i= leftBlock.GetComponent<Image>();
			if(i){ i.material= depthMat;}
			i= rightBlock.GetComponent<Image>();
			if(i){ i.material= depthMat;}
		}
		topBlock = this.transform.Find("topBlock");
		bottomBlock = this.transform.Find("bottomBlock");

		if (topBlock != null && bottomBlock != null)
		{
			Material depthMat=new Material(depthShader);
			depthMat.name="blockNoDepthTest";
			Image i= topBlock.GetComponent<Image>();
			if(i){ i.material= depthMat;}
			i= bottomBlock.GetComponent<Image>();
			if(i){ i.material= depthMat;}

			Material depthMat2=new Material(depthShader);
			depthMat2.name="blockNoDepthTestRawImage";
			topBlockImg = topBlock.Find("img");
			if(topBlockImg){
				RawImage ri= topBlockImg.GetComponent<RawImage>();
				if(ri){ ri.material= depthMat2;}
			}
			bottomBlockImg = bottomBlock.Find("img");
			if(bottomBlockImg){
				RawImage ri= bottomBlockImg.GetComponent<RawImage>();
				if(ri){ ri.material= depthMat2;}
			}
		}
	}

	/// <summary>
	/// 图集展示
	/// </summary>
    public static int pic_total =5;
    public static int pic_time = 5;
    public static int pic_set_n = 0;
    public static int pic_index = 0;
	public static Dictionary<string,Texture> pic_caches=new Dictionary<string, Texture>();
	private RawImage bgImage=null;
	/// <summary>
	/// CancelInvoke stops every pending Invoke on this component, not just drawImage.
	/// </summary>
	public void stopPicRound(){
		CancelInvoke ();
		pic_set_n = 0;
	}

	/// <summary>
	/// Does nothing when pic_total is 0 or a cycle is already running. Otherwise it shows the next
	/// picture at once, then swaps it every second starting after pic_time seconds.
	/// </summary>
	public void showPicRound(){
		if (pic_total == 0 || IsInvoking("drawImage")) {
			return;
		}
		if (bgImage == null) bgImage = this.transform.Find("bg").GetComponent<RawImage>();
		bgImage.texture=getloadImage();
		InvokeRepeating("drawImage",pic_time,1f);
	}
	private void drawImage(){
		bgImage.texture=getloadImage();
	}
	/// <summary>
	/// Steps pic_index through 1..pic_total, wrapping from 5 back to 1. It loads and instantiates
	/// res/pic/bg_N on first use and caches it in the static dictionary, so later rounds reuse the
	/// copy.
	/// </summary>
	private Texture getloadImage() {
		pic_index++;
		if(pic_index>pic_total){
			pic_index=1;
		}
		string imgIndex=pic_index.ToString();
		if(!pic_caches.ContainsKey(imgIndex)){
			UnityEngine.Texture t=Instantiate(Resources.Load("res/pic/bg_"+imgIndex)) as UnityEngine.Texture;
			pic_caches.Add(imgIndex,t);
		}
		return pic_caches[imgIndex];
	}
}
