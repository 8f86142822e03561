/*
 * Drives an in-game repair overlay. A floating button opens a two-state confirm window, which can
 * lead to a second window that uploads logs and quits after a countdown; a separate log-upload
 * window can also be opened directly. Start resolves every child by name and wires each button, so
 * no handler works before it has run, and a shared backdrop is shown and hidden alongside the
 * windows. Static lists collect report URLs and socket endpoints without duplicates and mirror
 * them into jsonData, which _netCheck fills with project and user identity and passes serialized
 * to SDKEventManager.CheckDomain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameuiPanel : SandyMonoBehaviour
{

	private SandyButton xfBtn;
	/// <summary>
	/// Height pairs for confinWin's bg and bg2; showUI applies the second pair.
	/// </summary>
	public int c_bgheight1 = 386;
	public int c_bg2height1 = 156;
	
	public int c_bgheight2 = 358;
	public int c_bg2height2 = 119;
	
	private SandyPanel confinWin;
	private SandyPanel confinWin2;
	
	
	private SandyText m_txtTitle;
	private SandyText m_txtInfo;
	private SandyText m_txtInfo2;
	private SandyText m_txtInfo3;
	private SandyImage m_bg;
	private SandyImage m_bg2;
	private SandyButton m_btnXiuFu;

	private SandyButton m_btnXiuFu33;
	private SandyButton m_btnXiuFu44;
	private SandyButton m_btnXiuFu55;
	private SandyButton m_btnXiuFu555;


	private SandyButton m_btnXiuFu2;
	private SandyButton m_btnClose2;
	private SandyButton m_btnClose3;
	private SandyButton m_btnClose;
	private SandyButton m_btnClose4;
	private SandyButton m_btnOK;
	private GameObject bgImg;
	private SandyPanel logWin;
	
	/// <summary>
	/// Report URLs without query strings, no duplicates; kept in step with jsonData.url by
	/// addReportURL and clearReport.
	/// </summary>
	public static List<string> report_urls = new List<string> ();
	/// <summary>
	/// Endpoints as host:port strings, no duplicates; kept in step with jsonData.socket by
	/// addSocket and clearSocket.
	/// </summary>
	public static List<string> socket_urls = new List<string> ();

	public static NetCheckJsonData jsonData = new NetCheckJsonData();

	private void Start(){
		
		bgImg = transform.Find ("bg").gameObject;
		// The backdrop gets its own sorting order of 1099 so it draws above canvases with a lower
		// order, and it takes raycasts so clicks do not reach the UI behind it.
		Canvas c = bgImg.GetComponent<Canvas> ();
		c.overrideSorting = true;
		c.sortingOrder = 1099;
		bgImg.GetComponent<RawImage> ().raycastTarget = true;
		
		xfBtn = transform.Find("btnXF").GetComponent<SandyButton>();  
		xfBtn.addEventListener(SandyEventEnum.onClickEvent, onXFclickHandle);  
		
		confinWin2 = transform.Find("confirmWin2").GetComponent<SandyPanel>();
		// Both confirm windows and the upload window start hidden; only the click handlers below
		// open them.
		confinWin2.forceHide ();
		confinWin2.transform.Find ("txtTitle").GetComponent<SandyText> ().text = SandyLang.s35;
		m_txtInfo3 = confinWin2.transform.Find ("txtInfo").GetComponent<SandyText> ();
		
		// Wiring for confinWin2: c closes it, xf switches it to its second state, btnClose hands
		// over to confinWin and btnClose2 reruns the network check.
		m_btnClose4 = confinWin2.transform.Find ("c").GetComponent<SandyButton> ();
		m_btnClose4.addEventListener (SandyEventEnum.onClickEvent, onXFclickHandle43);
		
		m_btnXiuFu44 = confinWin2.transform.Find ("xf").GetComponent<SandyButton> ();
		m_btnXiuFu44.addEventListener (SandyEventEnum.onClickEvent, onXFclickHandle123);
		
		m_btnXiuFu55 = confinWin2.transform.Find ("btnClose").GetComponent<SandyButton> ();
		m_btnXiuFu55.addEventListener (SandyEventEnum.onClickEvent, onXFclickHandle432);
		
		
		m_btnXiuFu55.label = SandyLang.s36;
		m_btnXiuFu555 = confinWin2.transform.Find ("btnClose2").GetComponent<SandyButton> ();
		m_btnXiuFu555.addEventListener (SandyEventEnum.onClickEvent, onNetClickHandle);
		m_btnXiuFu555.label = SandyLang.s38;

		confinWin = transform.Find("confirmWin").GetComponent<SandyPanel>();
		confinWin.forceHide ();
		
		confinWin.transform.Find ("txtTitle").GetComponent<SandyText> ().text = SandyLang.s37;
		m_txtInfo = confinWin.transform.Find ("txtInfo").GetComponent<SandyText> ();
		m_bg = confinWin.transform.Find ("bg").GetComponent<SandyImage> ();
		m_bg2 = confinWin.transform.Find ("bg2").GetComponent<SandyImage> ();
		m_btnXiuFu = confinWin.transform.Find ("btnXiuFu").GetComponent<SandyButton> ();
		m_btnXiuFu.label = SandyLang.s22;
		
		m_btnXiuFu.addEventListener (SandyEventEnum.onClickEvent, onXFclickHandle2);
		
		m_btnClose = confinWin.transform.Find ("btnClose").GetComponent<SandyButton> ();
		m_btnClose.label = SandyLang.s21;
		m_btnClose.addEventListener (SandyEventEnum.onClickEvent, onCloseclickHandle);
		
		// Both close buttons share one handler; showUI decides which of them is visible.
		m_btnClose2 = confinWin.transform.Find ("btnClose2").GetComponent<SandyButton> ();
		m_btnClose2.label = SandyLang.s21;
		m_btnClose2.addEventListener (SandyEventEnum.onClickEvent, onCloseclickHandle);
		
		
		m_btnOK = confinWin.transform.Find ("btnOK").GetComponent<SandyButton> ();
		m_btnOK.label = SandyLang.s23;
		m_btnOK.addEventListener (SandyEventEnum.onClickEvent, onXFclickHandle3);
		
		
		
		logWin = transform.Find ("uploadWin").GetComponent<SandyPanel> ();
		logWin.forceHide ();		
		
		m_txtInfo2 = logWin.transform.Find ("txtInfo").GetComponent<SandyText> ();
		m_txtInfo2.text = SandyLang.s32;
		
		logWin.transform.Find ("txtTitle").GetComponent<SandyText> ().text =SandyLang.s37;
		
		m_btnXiuFu2 = logWin.transform.Find ("btnXiuFu").GetComponent<SandyButton> ();
		m_btnXiuFu2.label = SandyLang.s21;
		
		m_btnXiuFu2.addEventListener (SandyEventEnum.onClickEvent, onXFclickHandle4);
		
		m_btnClose3 = logWin.transform.Find ("btnClose2").GetComponent<SandyButton> ();
		m_btnClose3.label = SandyLang.s3;
		
		m_btnClose3.addEventListener (SandyEventEnum.onClickEvent, onCloseclickHandle2);

		listenerAppEvent (SandyEventEnum.quitGameEvent, onQuitGame, "GameuiPanel");
	}

	/// <summary>
	/// Handles the app-wide quit event by closing both confirm windows and the backdrop; logWin is
	/// left as it is.
	/// </summary>
	private void onQuitGame(SandyEvent e){
		confinWin.forceHide ();
		confinWin2.forceHide ();

		bgImg.SetActive (false);
	}
	
	
	/// <summary>
	/// Upload button of the log window: sends logs, then hides the whole panel.
	/// </summary>
	private void onXFclickHandle4(SandyEvent evt){
		NetUtils.uploadLog ();
		hide ();
	}
	
	/// <summary>
	/// The log window's other button clears caches and quits through clear.
	/// </summary>
	private void onCloseclickHandle2(SandyEvent evt){
		clear ();
	}
	
	/// <summary>
	/// After the base hide, sets child visibility off through setAllChildVisible; show turns only
	/// xfBtn back on, so windows stay closed until a handler opens them.
	/// </summary>
	public override void hide ()
	{
		base.hide ();
		setAllChildVisible (false);
	}
	
	/// <summary>
	/// Opens the panel straight onto the log window, skipping both confirm windows.
	/// </summary>
	public void showUploadLog(){
		base.show (false);
		logWin.show (false);
	}

	public override void show (bool isFirst = false)
	{
		base.show (isFirst);
		xfBtn.gameObject.SetActive (true);
	}
	
	private void onCloseclickHandle(SandyEvent e){
		confinWin.forceHide ();
		bgImg.SetActive (false);
	}
	
	/// <summary>
	/// Opens confinWin2 only when it is not already active, in its first state: image denglu-001,
	/// text s33, btnClose visible and btnClose2 hidden.
	/// </summary>
	private void onXFclickHandle(SandyEvent e){
		
		if (!confinWin2.gameObject.activeSelf) {
			m_btnXiuFu44.source = "atlas2/uiloadinglogin/mainloginatlas.denglu-001";
			m_txtInfo3.text = SandyLang.s33;
			m_btnXiuFu555.hide();
			m_btnXiuFu55.show(false);
			
			confinWin2.forceShow ();
			bgImg.SetActive (true);
		}
	}
	
	private void onXFclickHandle43(SandyEvent e){
		confinWin2.forceHide ();
		bgImg.SetActive (false);
	}
	
	/// <summary>
	/// Second state of confinWin2: swaps the xf image and text and shows btnClose2, which runs the
	/// network check, in place of btnClose.
	/// </summary>
	private void onXFclickHandle123(SandyEvent e){
		
		m_btnXiuFu44.source = "atlas2/uiloadinglogin/mainloginatlas.denglu-003";
		m_txtInfo3.text = SandyLang.s34;
		
		m_btnXiuFu555.show (false);
		m_btnXiuFu55.hide ();
	}
	
	/// <summary>
	/// Resets confinWin2 to the same first state that onXFclickHandle sets up.
	/// </summary>
	private void onXFclickHandle124(SandyEvent e){
		m_btnXiuFu44.source = "atlas2/uiloadinglogin/mainloginatlas.denglu-001";
		m_txtInfo3.text = SandyLang.s33;
		m_btnXiuFu555.hide();
		m_btnXiuFu55.show(false);
	}
	
	/// <summary>
	/// Leaves confinWin2 for confinWin, laid out by showUI first so it opens in its compact form.
	/// </summary>
	private void onXFclickHandle432(SandyEvent e){
		
		confinWin2.forceHide ();
		showUI (false);
		confinWin.forceShow ();
	}
	
	/// <summary>
	/// Reapplies the compact layout from showUI to confinWin.
	/// </summary>
	private void onXFclickHandle2(SandyEvent e){
		showUI (true);
	}
	
	/// <summary>
	/// Uploads logs, swaps confinWin for the log window and starts a one-second countdown from
	/// maxStep that ends in clear.
	/// </summary>
	private void onXFclickHandle3(SandyEvent e){
		NetUtils.uploadLog ();
		logWin.forceShow ();
		confinWin.forceHide ();
		
		m_txtInfo2.text = SandyLang.s32 + " ... " +maxStep;
		
		TimeManager.Instance ().setInterval (timeStep, 1f, "GameuiPanel");
	}
	
	/// <summary>
	/// Removes loader caches, then quits the application; in the editor it only writes a log line
	/// instead.
	/// </summary>
	private void clear(){
		Loading.removeAllCache ();
		if (ToolUtils.isEditor()) {
			UnityEngine.Debug.Log ("quitttttttttttttttt");
		} else {
			UnityEngine.Application.Quit();
		}
	}
	
	/// <summary>
	/// Countdown state: the text shows 5 at the start, the first four ticks show 4 down to 1, and
	/// the fifth tick reaches 0 and calls clear, about five seconds after the click.
	/// </summary>
	private int maxStep = 5;
	private void timeStep(params object[] args){
		maxStep = maxStep - 1;
		
		if (maxStep <= 0) {
			clear();
			return;
		}
		
		m_txtInfo2.text = SandyLang.s32 + " ... " +maxStep;
	}
	
	
	public static void clearReport(){
		GameuiPanel.report_urls.Clear ();
		GameuiPanel.jsonData.url.Clear ();
	}
	
	/// <summary>
	/// Drops any query string before storing, e.g. a/b?t=1 becomes a/b, and adds it to both lists
	/// only when report_urls does not hold it yet.
	/// </summary>
	public static void addReportURL(string url){
		string str = url;
		if (str.IndexOf ("?") != -1) {
			string[] arr = StringUtils.split (str, '?');
			str = arr[0];
		}
		if (GameuiPanel.report_urls.IndexOf (str) == -1) {
			GameuiPanel.report_urls.Add (str);
			GameuiPanel.jsonData.url.Add (str);
		}
	}
	
	/// <summary>
	/// Stores endpoints as url:port, e.g. host and 8080 give host:8080, once each in socket_urls
	/// and jsonData.socket.
	/// </summary>
	public static void addSocket(string url, int port){
		string str = url + ":" + port;
		if (GameuiPanel.socket_urls.IndexOf(str) == -1) {
			GameuiPanel.socket_urls.Add (str);
			GameuiPanel.jsonData.socket.Add (str);
		}
	}
	
	public static void clearSocket(){
		GameuiPanel.socket_urls.Clear ();
		GameuiPanel.jsonData.socket.Clear ();
	}
	
	
	
	public static string game_userId;
	public static string game_serverId;
	
	/// <summary>
	/// Keeps the ids in static fields so onNetClickHandle can resend the check later with the same
	/// user and server.
	/// </summary>
	public void netCheck(string userId ,string serverId){
		game_userId = userId;
		game_serverId = serverId;
		this._netCheck ();
	}
	
	/// <summary>
	/// Refreshes the game section of jsonData each time, then sends it together with the collected
	/// url and socket lists.
	/// </summary>
	private void _netCheck(){
		jsonData.game.projectId = SandyVer.productid;
		jsonData.game.projectName = SandyVer.productName;
		jsonData.game.projectVersion = SandyVer.reportVersion;
		jsonData.game.channelId = GameLoading.sdk.GetChannelCode();
		jsonData.game.userId = game_userId;
		jsonData.game.serverId = game_serverId;
		
		SDKEventManager.CheckDomain (jsonData.Serialize());
	}
	
	private void onNetClickHandle(SandyEvent e){
		_netCheck ();
	}
	
	/// <summary>
	/// Shrinks confinWin to the second height pair (358 and 119 by default), sets text s92, hides
	/// btnClose2 and btnXiuFu and shows btnClose and btnOK.
	/// </summary>
	private void showUI(bool b){
		m_bg.height = c_bgheight2;
		m_bg2.height = c_bg2height2;
		
		m_txtInfo.text = SandyLang.s92;
		
		m_btnClose2.hide ();
		m_btnXiuFu.hide ();
		
		m_btnClose.show (false);
		m_btnOK.show (false);
	}
}
