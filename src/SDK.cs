/*
 * Bridges a Unity game and a native Android SDK. The game calls the Proxy methods and the
 * SDKEventManager wrappers to start login, pay, share, photo picking, voice, recording and
 * tracking, and the native side answers through string callbacks on this component. The static
 * init gets the current activity through AndroidJavaClass, and Awake makes the first instance the
 * singleton, keeps it across scene loads and registers this GameObject's name for callbacks. Most
 * native results arrive as one JSON envelope in proxyToGame, which dispatches by event name to the
 * On* handlers, to SandyEvent messages or straight to Lua functions. Device values are fetched
 * lazily and cached in string fields that use the empty string to mean "not yet fetched".
 */
using System;
using UnityEngine;
using LuaInterface;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using ElviLix;

public class SDK : SandyComponent , ISDK {
    /// <summary>
    /// Set by the first Awake only; later instances leave it unchanged.
    /// </summary>
    public static SDK instance;
    
    /// <summary>
    /// Flip-flop flag read by OnApplicationPause: false means the next call is treated as a pause,
    /// true as a resume. OnEnable resets it to false.
    /// </summary>
    private bool isPause = false;

    /// <summary>
    /// Set true only by OnInitSucceed; ProxyInit checks it so that it does not re-initialise after
    /// a success.
    /// </summary>
    public bool m_sdkInitSuccess = false;

    /// <summary>
    /// Last height reported by OnAndroidKeyboard; 0 until the first report.
    /// </summary>
    private int _androidKeyboardHeight = 0;
    
    // 区域
    private string _gameArea = string.Empty;
    // 渠道号
    private string _strChannelCode = string.Empty;
    // imei
    private string _imei = string.Empty;
    // os
    private string _strOs = string.Empty;
    // mac
    private string _mac = string.Empty;
    // adCode
    private string _strAdCode = string.Empty;
    // version
    private string _version = string.Empty;
    // 支付信息
    private string payInfoJson = string.Empty;

    /// <summary>
    /// Static handles shared by every instance. jo is the current Unity activity and is used
    /// directly by getAppJarVersion, getCachePath, GetSdcardPath, ProxySetCallbackGameObject and
    /// proxyRefreshPicture.
    /// </summary>
    public static AndroidJavaClass jc = null;

    public static AndroidJavaObject jo = null;
 
    private static JsonObject jsonObj = new JsonObject();

	/// <summary>
	/// 是否使用IOS图片库 （设置为否表示使用google图片库）
	/// </summary>
	public static bool iosSelectImg_flag = true;
    // SDK Client Support Interfaces.

	
    public static void init() {
		// Each handle is created only while it is null, so later calls reuse the first lookup.
		if(jc == null) {
        	jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        if(jo == null) {
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    /// <summary>
    /// Re-enabling the component restarts the pause/resume alternation at "pause".
    /// </summary>
    void OnEnable() {
        isPause = false;
    }

	void Awake() {
        Debug.Log(this.gameObject.name);
        // A second SDK component logs and returns before it touches instance or the callback name,
        // so only the first one receives native callbacks. The duplicate object itself stays in
        // the scene.
        if (instance != null) {
            SandyDebug.LogError("instance not is null");
            return;
        }  
        // init runs before instance is set, so jo is ready when ProxySetCallbackGameObject uses it
        // below.
        init();
        instance = this;
        GameObject.DontDestroyOnLoad(this);
        Debug.Log("SDK.cs Awake(). Game Start");

        // The native callback target is registered only outside the editor.
        if (!ToolUtils.isEditor()) {               
            ProxySetCallbackGameObject();
        }
    }

    /// <summary>
    /// This parameterless handler does not read Unity's paused flag. It alternates on each call:
    /// the first call after OnEnable traces a stop event, the second a restart event, and so on, so
    /// every call is assumed to be the opposite of the one before.
    /// </summary>
    void OnApplicationPause() {
        Debug.Log("OnApplicationPause  " + isPause);
        if (isPause == false) {
            pauseTime();
        } else {
            resumeList();
        }
        isPause = !isPause;
    }

    private void resumeList() {
        trace("OnApplicationReStartEvent");
    }

    private void pauseTime() {
        trace("OnApplicationStopEvent");
    }

    /// <summary>
    /// Returns empty when jo was never obtained, instead of calling through null.
    /// </summary>
    public string getAppJarVersion() {
        if (SDK.jo == null) {
            return string.Empty;
        }
        return SDK.jo.Call<System.String>("getAppJarVersion");
    }

    /// <summary>
    /// Static cache where an empty string means "not yet fetched", so an empty answer from native
    /// code is requested again on the next call.
    /// </summary>
    private static string _cachePath = string.Empty;
	public static string getCachePath() {
        if (_cachePath == string.Empty) {
            _cachePath = jo.Call<System.String>("GetpersistentDataPath");
        }
        return _cachePath;
    }

    public string GetSdcardPath() {
        // Under SandyCore.isTest2 the Unity persistent data path is returned and the native method
        // is not called.
        if (SandyCore.isTest2) {
            return Application.persistentDataPath;
        }
        string path = string.Empty;
        path = jo.Call<System.String>("GetSdcardPath");
        return path;
    }

    /// <summary>
    /// Empty until the success branch of SDK_FOREIGN_GAME_AREA_INFO in proxyToGame calls
    /// OnGetGameArea.
    /// </summary>
    public string getGameArea()
    {
        return _gameArea;
    }

    /// <summary>
    /// The areaInfo string from proxyToGame is stored as is for getGameArea.
    /// </summary>
    public void OnGetGameArea(string gameArea)
    {
        Debug.Log("gameArea : " + gameArea);
        _gameArea = gameArea;
    }

    //获取渠道编号
    public string GetChannelCode() {
        // Same lazy pattern as the other cached device fields: the first non-empty answer is kept
        // for the lifetime of the process.
        if (_strChannelCode == string.Empty) {
            _strChannelCode = SDKEventManager.GetChannelCode();
            Debug.Log("SDKEventManager.GetChannelCode() strChannelCode : " + _strChannelCode);
        }
        return _strChannelCode;     
    }

    // 获取操作系统版本信息
    public string GetOS() {
        // The "pc" value is overwritten on the next line, so the result is "Android". GetModel
        // embeds this in its cached string.
        string os = "pc";

        os = "Android";

        return os;
    }

    /// <summary>
    /// Not cached: every call asks the native side again.
    /// </summary>
    public string GetBuglyID() {
        string buglyId = SDKEventManager.GetBuglyId();
        Debug.Log("SDKEventManager.GetBuglyId() buglyId : " + buglyId);
        return buglyId;
    }
    //获取手机识别码
    public string GetImei() {
        if (_imei == string.Empty) {
            _imei = SDKEventManager.GetIMEI();
            Debug.Log("SDKEventManager.GetIMEI() imei : " + _imei);
        }
        return _imei;
    }
    //是否模拟器
    private static int _isEmulator = 0;
    /// <summary>
    /// _isEmulator has three states: 0 not yet known, 1 not an emulator, 2 emulator. The native
    /// query runs once and only on Android, and any answer other than "true" (in any case) is
    /// stored as 1. On other platforms the value stays 0 and the result is false.
    /// </summary>
    public static bool isEmulator() {
        if (ToolUtils.isAndroid() && _isEmulator == 0) {
            _isEmulator = SDKEventManager.GetIsEmulator().ToLower() == "true" ? 2 : 1;
            Debug.Log("SDKEventManager.GetIsEmulator()" + SDKEventManager.GetIsEmulator() + ", isEmulator_n :" + _isEmulator);
        }
        return _isEmulator==2?true:false;
    }
    //获取特征串字符串
    public static string getGameInfo() {
        return SDKEventManager.GetGameInfo();
    }
    public static void saveGameInfo(string s) {
        SDKEventManager.SaveGameInfo(s);
    }
    // 获取手机型号
    public string GetModel() {
        // Builds "model|OS version". For example, model "X1", OS "Android" and system version "10"
        // give "X1|Android 10", which is then cached in _strOs.
        if (_strOs == string.Empty) {
            string strDeviceModel = SDKEventManager.GetDeviceModel();
            string strSystemVersion = SDKEventManager.GetSystemVersion();
            string getOS = GetOS();
            _strOs = strDeviceModel + "|" + getOS + " " + strSystemVersion;
            Debug.Log("SDKEventManager.GetDeviceModel(), SDKEventManager.GetSystemVersion() getOS : " + _strOs);
        }
        return _strOs;
    }

    //获取物理地址信息
    public string GetMac() {
        if (_mac == string.Empty) {
            _mac = SDKEventManager.GetDeviceMac();
            Debug.Log("SDKEventManager.GetDeviceMac() mac : " + _mac);
        }
        return _mac;
    }

    // 获取渠道广告号
    public string GetAdCode() {
        if (_strAdCode == string.Empty) {
            _strAdCode = SDKEventManager.GetAdCode();
            Debug.Log("SDKEventManager.GetAdCode() strAdCode : " + _strAdCode);
        }
        return _strAdCode;
    }

    // 获取电源电量
    public int GetPower() {
        // Not cached. An empty reply is read as 0. Any other text goes straight to int.Parse,
        // which throws on non-numeric input such as "85%".
        string strBattery = SDKEventManager.GetBatteryLevel();
        if (strBattery == string.Empty) {
            strBattery = "0";
        }
        int nPower = int.Parse(strBattery);
        Debug.Log("SDKEventManager.GetBatteryLevel() strBattery : " + strBattery + ", nPower : " + nPower);
        return nPower;
    }

    // 获取app版本号
    public string GetVersion() {
        if (_version == string.Empty) {
            _version = SDKEventManager.GetVersionName();
            Debug.Log("SDKEventManager.GetVersionName() _version : " + _version);
        }
        return _version;
    }

    /// <summary>
    /// 通知SDK，Native 端回调的方法应该到哪个对象
    /// </summary>
    public void ProxySetCallbackGameObject() {
        //设置Native回调的方法去哪个对象那边
        string strGameObject = this.gameObject.name;
        // The GameObject name is read at the moment of this call, and the native side receives
        // only that string.
        jo.Call("proxySetCallbackGameObjectName", new object[] { strGameObject });
    }

    /// <summary>
    /// Call SDK 上传成绩，store、id都没有值
    /// </summary>
    public void ProxyUpLoadScore(string store, string id) {
        Debug.Log("callProxy  upLoadScore. store : " + store + ", id : " + id);
        SDKEventManager.UpdataScore(store, id);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="is_in_review_state">是否审核登陆，0未审核，1已审核</param>
	/// <param name="is_use_https">是否使用https请求。0不使用，1使用</param>
    /// <param name="sdk_type">SDK类型，particle：粒子SDK ， party : party SDK</param>
	public void ProxyInit(string is_in_review_state, string is_use_https,string is_use_review_url,string sdk_type) {
        // The guard only trips after OnInitSucceed. Calls made while an earlier init is still
        // pending are forwarded again.
        if (m_sdkInitSuccess) {
            return;
        }
        Debug.Log("ProxyInit is_in_review_state : " + is_in_review_state + ", is_use_https : " + is_use_https + ", is_use_review_url : " + is_use_review_url + ", sdk_type" + sdk_type);
        // The four strings go unchanged to SDKEventManager.Init. The outcome is handled by the
        // SDK_INIT branch of proxyToGame.
        SDKEventManager.Init(is_in_review_state, is_use_https, is_use_review_url, sdk_type);
    }
    public void ProxySetDebug(string debug)
    {

    }
    /// <summary>
    /// 先登陆SDK，再去执行其他操作登陆业务
    /// </summary>
    public void ProxyLogin() {
        // proxyToGame handles the resulting SDK_LOGIN and SDK_LOGIN_NO_DATA events.
        SDKEventManager.Login();
    }

    /// <summary>
    /// 先登出SDK，再执行本地的登出动作
    /// </summary>
    public void ProxyLogout() {
        SDKEventManager.Logout();
    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="gameOrderNo">游戏订单号</param>
    /// <param name="cash">金额</param>
    /// <param name="productId">物品Id</param>
    /// <param name="count">物品数量</param>
    /// <param name="callBackInfo">回调信息</param>
    /// <param name="callBackUrl">回调地址</param>
	/// <param name="shopImageName">用于上传购买记录</param>
	/// <param name="roleId">游戏内角色ID</param>
	/// <param name="roleName">游戏内角色名称</param>
	/// <param name="roleLevel">游戏内角色等级</param>
	/// <param name="serverId">区服ID</param>
	/// <param name="serverName">区服名称</param>
	public void ProxyPay(string gameOrderNo, float cash, string productId, int count, string callBackInfo, string callBackUrl,
        string shopImageName, string roleId, string roleName, string roleLevel, string serverId, string serverName) {
        // Only the order fields go into this summary. Role and server values are passed only to
        // Recharge below.
        JsonObject json = new JsonObject();
        json["gameOrderNo"] = gameOrderNo;
        json["cash"] = cash;
        json["productId"] = productId;
        json["count"] = count;
        json["callBackInfo"] = callBackInfo;
        json["callBackUrl"] = callBackUrl;

        // Kept in payInfoJson so that the SDK_PAY success branch of proxyToGame can forward it to
        // Lua. The next ProxyPay, or an SDK_REPAIR_PAY notification, replaces it. Here cash is
        // stored as a number.
        payInfoJson = json.Serialize();
        // The SDK takes the amount as a string formatted with the invariant culture, so the
        // decimal separator is always a dot.
        SDKEventManager.Recharge(cash.ToString(System.Globalization.CultureInfo.InvariantCulture), callBackInfo, callBackUrl, count.ToString(), gameOrderNo, productId, shopImageName, roleId, roleName, roleLevel, serverId, serverName);
    }

    /// <summary>
    /// 退出SDK
    /// </summary>
    public void ProxyExit() {
        SDKEventManager.Exit();
    }
    // SDK callback events.
    /// <summary>
    /// SDK 初始化成功回调
    /// </summary>
    /// <param name="Info"></param>
    public void OnInitSucceed(string Info) {
        trace("sdk OnInitSucceed", Info);
        // The startup reports run only when SandyCore.httpVersion is set. The success flag, the
        // app event and the loading init happen either way.
        if (SandyCore.httpVersion != null) {
            GameReport.gameReportDataByDefault(ElviLix.StartupContants.sdk_init_succ.ToString(), string.Empty);
            //埋点:sdk初始化成功回调
            SandyLuaIO.gameStartReport(ElviLix.StartupContants.sdk_init_succ);
        }
        // Set before the event is sent, so listeners of OnInitSucceed already see ProxyInit as
        // done.
        m_sdkInitSuccess = true;
        SandyEvent _event = new SandyEvent("OnInitSucceed", null, null);
        sendAppEvent(_event);

        // ld1 is initialised only on success. The failure path only reports, sends its event and
        // logs.
        Loading.Instance().ld1.init();
    }

    /// <summary>
    /// SDK 初始化失败回调
    /// </summary>
    /// <param name="failInfo"></param>
    public void OnInitFailed(string failInfo) {
        if (SandyCore.httpVersion != null) {
            GameReport.gameReportDataByDefault(ElviLix.StartupContants.sdk_init_fail.ToString(), string.Empty);
            //埋点:sdk初始化失败回调
            SandyLuaIO.gameStartReport(ElviLix.StartupContants.sdk_init_fail);
        }
        SandyEvent _event = new SandyEvent("OnInitFailed", null, null);
        sendAppEvent(_event);
        Debug.Log("初始化失败:" + failInfo);
    }

    public void onBackBtnPressed(string s)
    {
        // The string argument is ignored; every call sends the same back-button event.
        SandyEvent sandyEvent = new SandyEvent(SandyEventEnum.onBackBtnClickEvent);
        sendAppEvent(sandyEvent);
    }

    /// <summary>
    /// 登录成功回调
    /// </summary>
    /// <param name="loginInfoJson"></param>
    public void OnLoginSuccess(string loginInfoJson) {
        SandyDebug.Log("OnLoginSuccess");

        // A local JsonObject that shadows the static jsonObj field. Each GetString result is
        // passed unchanged into LoginSuccVO.
        JsonObject jsonObj = new JsonObject(loginInfoJson);
        //渠道code   
        string appCode = jsonObj.GetString("appCode");

        //app标识
        string appKey = jsonObj.GetString("appKey");

        //渠道号
        string channelCode = jsonObj.GetString("channelCode");

        //服务器版本
        string serverVersion = jsonObj.GetString("serverVersion");

        string adCode = jsonObj.GetString("adCode");

        //渠道登录用户Id       
        string userId = jsonObj.GetString("userId");

        //渠道登录Token      
        string token = jsonObj.GetString("token");

        // 渠道给玩家提供的唯一标识
        string channelUid = jsonObj.GetString("channelUid");
        // 渠道给玩家提供的平台唯一标示
        string channelPPort = jsonObj.GetString("channelPPort");

        // Argument order must match the LoginSuccVO constructor. Swapping two of these strings
        // would still compile but would put values in the wrong fields.
        LoginSuccVO vo = new LoginSuccVO(appCode, appKey, channelCode, serverVersion, adCode, userId, token,channelUid, channelPPort);
        SandyEvent _event = new SandyEvent(SandyEventEnum.OnLoginSuccessEvent, vo);
        sendAppEvent(_event);
    }

    /// <summary>
    /// 登录成功回调没有token,登录成功之后获取其他数据，在获取token😓
    /// </summary>
    public void OnLoginSuccessWithoutToken()
    {
        SandyDebug.Log("OnLoginSuccessWithoutToken");
        SandyEvent _event = new SandyEvent(SandyEventEnum.OnLoginSuccessWithoutTokenEvent);
        sendAppEvent(_event);
       
    }

    /// <summary>
    /// 登录失败回调
    /// </summary>
    /// <param name="reason">错误码</param>
    public void OnLoginFailed(string reason) {
        Debug.Log("登录失败：" + reason);
        SandyEvent _event = new SandyEvent(SandyEventEnum.OnLoginFailedEvent, reason);
        sendAppEvent(_event);
    }

    /// <summary>
    /// Reached from the SDK_LOGOUT success branch. The message is only logged, and the game is sent
    /// SDKRestartState.
    /// </summary>
    public void OnLogout(string msg) {
        Debug.Log("渠道注销的：" + msg);
        //返回登录界面
        SandyEvent _event = new SandyEvent(SandyEventEnum.SDKRestartState);
        sendAppEvent(_event);

    }
    /// <summary>
    /// 支付成功回调
    /// </summary>
    public void OnPaySuccess(string info) {
        // Only logs. Tracking for a successful pay happens in the SDK_PAY branch of proxyToGame.
        Debug.Log("--支付成功：--" + info);
    }

    /// <summary>
    /// 支付失败回调
    /// </summary>
    /// <param name="reason">错误原因</param>
    private void OnPayFailed(string reason) {
        Debug.Log("支付失败：" + reason);
    }


	//----------------------------------分享----------------------------------------
    //proxyShare
    //分享接口
    public void proxyShare(string title, string des, string url, string imgUrl, string imgType) {
        Debug.Log(string.Format("proxyShare title={0},des={1},url={2},imgUrl={3},imgType={4}", title, des, url, imgUrl, imgType));

        // A path starting with "/" is forced to type "0" whatever type was passed. For example,
        // imgUrl "/sdcard/a.png" with imgType "1" is sent with "0".
        if (imgUrl != null && imgUrl.StartsWith("/") && imgType != "0") {
            imgType = "0";
            Debug.Log("!!! call imgType is error !!! imgUrl : " + imgUrl + ", imgType : " + imgType);
        }

        // Only when title, description and url are all empty and an image is given does the call
        // go to proxyShareImage, with the imgType possibly already rewritten above. Otherwise
        // everything goes in one Share call whose last argument is "2".
        if (title == string.Empty && des == string.Empty && url == string.Empty && imgUrl != string.Empty){
            proxyShareImage(imgUrl, imgType);
        }
        else{
            SDKEventManager.Share(title, des, url, imgUrl, imgType, "2");
        }
    }

    //proxyShareText
    //分享文本
    public void proxyShareText(string _text){
        // The text is used as both title and description, with no url or image.
        SDKEventManager.Share(_text, _text, string.Empty, string.Empty, string.Empty, "0");
    }

    //proxyShareImage
    //分享图片
    //输入：imgUrl 图片路径，不允许为空，imgType图片类型,默认：1网络路径，2base64 编码 3.assets路径，4.base64+查询参数串，5.assets+查询参数串
    public void proxyShareImage(string imgUrl, string imgType = "1") {
        // The default imgType "1" applies when the caller leaves it out. proxyShareImage is also
        // reached from proxyShare for image-only shares.
        SDKEventManager.Share(string.Empty, string.Empty, string.Empty, imgUrl, imgType, "1");  
    }

    /// <summary>
    /// 分享到FaceBook
    /// </summary>
    /// <param name="contentUrl"></param> 
    public void ShareToFaceBook(string contentUrl) {
        SDKEventManager.FaceBookShare(contentUrl);
    }

    /// <summary>
    /// 分享到Twitter
    /// </summary>
    public void ShareToTwitter(String text, String imagePath, String linkUrl) {
        // Arguments reach TwitterShare in the order text, linkUrl, imagePath.
        SDKEventManager.TwitterShare(text, linkUrl, imagePath);
    }
 
    private void SetPause() {
        SandyCore.game.pauseTime();
    }

    private void SetResume() {
        SandyCore.game.resumeTime();
    }

    /// <summary>
    /// quality and value are forwarded as strings unchanged, unlike proxyOpenMultiPicker, which
    /// normalises quality first.
    /// </summary>
    public void ProxyTailor(bool isCrop = true, string quality = "60", string value = "512")
    {
        if (isCrop){
            SDKEventManager.PickPhotoWithCrop(quality, value);
        }
        else{
            SDKEventManager.PickPhoto(quality, value);
        }

        Debug.Log("SDKEventManager.PickPhoto isCrop : " + isCrop + ", quality : " + quality + ", value : " + value);
    }

    /// <summary>
    /// Appends to uploadingPhoto without clearing it first, unlike onProxyOpenMultiPicker. When
    /// tailor.uploadEnabled is set, the path goes to GameMain for upload. Otherwise an
    /// OnTrailorEndEvent carries the current photo count.
    /// </summary>
    public void OnSelectImagePath(string path) {
        byte[] imageBytes = getBytes(path);
        uploadingPhoto.addPhotoBytes(imageBytes);
        if (tailor.uploadEnabled) {
            GameMain.Instance().uploadIcon(path);
        } else {
            SandyEvent e = new SandyEvent(SandyEventEnum.OnTrailorEndEvent);
            e.data = uploadingPhoto.getCount();
            SandyCore.game.sendAppEvent(e);
        }
    }

    private byte[] getBytes(string path) {
        // The whole file is read into one buffer, so files over 2 GB are not supported. An
        // exception before Close leaves the stream open.
        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        byte[] imageBytes = new byte[fileStream.Length];
        int readLen = 0;
        // Read can return fewer bytes than asked, so the loop continues until the buffer is full
        // or Read returns 0. In the second case the unread tail of the buffer stays zero.
        while (readLen < imageBytes.Length) {
            int n = fileStream.Read(imageBytes, readLen, imageBytes.Length - readLen);
            if (n <= 0) break;
            readLen += n;
        }
        fileStream.Close();
        fileStream = null;
        return imageBytes;
    }

    /// <summary>
    /// 批量选择图片
    /// </summary>
    /// <param name="maxCount"></param>
    /// <param name="quality"></param>
    /// <param name="value"></param>
    public void proxyOpenMultiPicker(string maxCount, string quality, string value)
    {
        // 60 is kept whenever quality does not parse.
        int _quality = 60;
        try
        {
            _quality = int.Parse(quality);
            // Values of 10 or less are scaled as if on a 1–10 scale: "6" becomes 60 and "10"
            // becomes 100, while "80" stays 80. Parse errors are swallowed and leave 60.
            if (_quality <= 10)
            {
                _quality *= 10;
            }
        }
        catch (Exception)
        {
        }

        SDKEventManager.MultiPickerPhoto(maxCount, _quality.ToString(), value);

        // The log shows the caller's quality string, not the normalised value that was sent.
        Debug.Log("SDKEventManager.MultiPickerPhoto maxCount : " + maxCount + ", quality : " + quality + ", value : " + value);
    }

    public void onProxyOpenMultiPicker(string result) {
        // An empty result leaves uploadingPhoto untouched and sends no event.
        if (string.IsNullOrEmpty(result) || result.Length < 1) {            
            Debug.Log("onProxyOpenMultiPicker result is IsNullOrEmpty");
            return;
        }
        // Cleared before reading, so the collected bytes belong only to this pick.
        uploadingPhoto.clearData();
        // Trailing pipes are removed before splitting, so "a.png|b.png|" yields two entries and no
        // empty last one.
        string[] photos = result.Trim().TrimEnd(new char[] { '|' }).Split(new char[] { '|' });
        string _photosPath = string.Empty;
        int pathCount = 0;
        for (int i = 0; i < photos.Length; i++) {
            string oneResult = photos[i];
            // Entries that are empty, or whose file does not exist, are skipped and not counted.
            if (!string.IsNullOrEmpty(oneResult) && File.Exists(oneResult)) {
                byte[] imageBytes = getBytes(oneResult);
                uploadingPhoto.addPhotoBytes(imageBytes);
                pathCount++;
                _photosPath = _photosPath + oneResult + "|";
            } else {
                Debug.Log("onProxyOpenMultiPicker path is null. result : " + result);
            }
        }

        // For example, if both a.png and b.png exist, the event data is "2|a.png|b.png"; if none
        // exist it is "0|". The SDK_MULTI_PICK_IMAGE failure branch sends "-1" in the same event
        // instead.
        _photosPath = _photosPath.TrimEnd(new char[] { '|' });
        //传递给Lua的结果 数量|地址|地址|地址 ...

        SandyEvent event1 = new SandyEvent(SandyEventEnum.loadMultiPickerEvent, pathCount.ToString() + "|" + _photosPath);
        sendAppEvent(event1);
    }

    public void deleteImgTemp() {
    }

    public void cleanImagePickerTempFiles() {
        SDKEventManager.CleanPickerTempFiles();
    }

    /// <summary>
    /// 开始语音
    /// </summary>
    /// <param name="path">本地缓存地址</param>
    public void proxyVoiceRecordStart(string path)
    {
        // proxyToGame passes the result on in its SDK_VOICE_RECORD branch.
        SDKEventManager.DoVoiceRecordStart(path);
    }

    /// <summary>
    /// 结束语音
    /// </summary>
    public void proxyVoiceRecordStop()
    {
        SDKEventManager.DoVoiceRecordStop();
    }

    /// <summary>
    /// 语言上传请求方法
    /// </summary>
    /// <param name="localpath">语音存放路径</param>
    public void proxyVoiceUpload(string localpath)
    {
        // proxyToGame passes the result on in its SDK_VOICE_UPLOAD branch.
        SDKEventManager.DoVoiceUpload(localpath);
    }

    /// <summary>
    /// 语言播放请求方法
    /// </summary>
    /// <param name="path">本地缓存地址</param>
    public void proxyVoicePlay(string path)
    {
        // proxyToGame passes the result on in its SDK_VOICE_PLAY branch.
        SDKEventManager.DoVoicePlay(path);
    }

    /// <summary>
    /// 结束播放
    /// </summary>
    public void proxyVoicePlayStop()
    {
        SDKEventManager.DoVoicePlayStop();
    }

    /// <summary>
    /// 转换语言请求方法
    /// </summary>
    /// <param name="key">查找地址</param>
    public void proxyVoiceTranslate(string key)
    {
        // proxyToGame passes the result on in its SDK_VOICE_TRANSLATE branch.
        SDKEventManager.DoVoiceTranslate(key);
    }

    /// <summary>
    /// 实名制传入参数为字符串0 或者1
    /// </summary>
    /// <param name="isForce"></param>
    public void proxyRealNameRegister(string isForce = "0")
    {
        // The SDK_REAL_NAME_REGISTER branch of proxyToGame turns the returned code into 0, 1 or 2.
        SDKEventManager.ShowRealNameRegister(isForce);
    }

    public void proxyAntiAddictionQuery(string isForce = "0")
    {
        SDKEventManager.ShowAntiAddictionQuery(isForce);
    }

    public string GetMouNiQi()
    {
       // String form of isEmulator: "1" or "0".
       return isEmulator()? "1":"0";
    }
    public void proxyRefreshPicture(string path)
    {
        // Goes straight to the activity through jo, not through SDKEventManager.
        SDK.jo.Call("proxyRefreshPicture", new object[] { path });
    }
    //键盘高度
    public int AndroidKeyboardHeight
    {
        get {
            return this._androidKeyboardHeight;
        }
        set { _androidKeyboardHeight = value; }
    }

    public void OnAndroidKeyboard(string result)
    {
        // Convert.ToInt32 gives 0 for null and throws for text that is not an integer. Setting the
        // AndroidKeyboardHeight property does not send this event.
        this._androidKeyboardHeight = Convert.ToInt32(result);
        SandyEvent event1 = new SandyEvent(SandyEventEnum.OnAndroidKeyBoardHightEvent, this._androidKeyboardHeight);
        sendAppEvent(event1);
    }

    public void proxyErrorStorage()
    {
        SDKEventManager.ErrorStorage();
    }

    /// <summary>
    /// 获得磁盘可用空间
    /// </summary>
    public double freeDiskSpace()
    {
        // Not cached. Any parse failure, including an empty reply, returns 0.
        string availableSize = SDKEventManager.GetSDAvailableSize();
        Debug.Log("SDKEventManager.GetSDAvailableSize() freeDiskSpace : " + availableSize);
        try
        {
            return double.Parse(availableSize);
        }
        catch (Exception)
        {
        }
        return 0;
    }

    #region proxyToGame

    /// <summary>
    /// Expects an envelope with eventName and eventData, where eventData holds code, msg and an
    /// optional obj. Each branch matches one ProxyEvent name and either forwards to a handler
    /// above, sends a SandyEvent or calls a Lua function by name. An unknown name is only logged.
    /// </summary>
    public void proxyToGame(string strJson) {
        JsonObject proxyObj = new JsonObject(strJson);
        string eventName = proxyObj.GetString("eventName");
        Debug.Log("=== proxyToGame === | eventName : " + eventName);
        JsonObject eventData = proxyObj.GetJsonObject("eventData");

        //提取错误码
        string code = eventData.GetString("code");
        //结果对象
        JsonObject obj = (eventData.GetString("obj") == string.Empty) ? new JsonObject() : eventData.GetJsonObject("obj");
        //提示信息
        string msg = eventData.GetString("msg");

        if (eventName == ProxyEvent.SDK_CHECK_OBB) {
            if (ProxyEvent.IsSuccess(code)) {
                string totalSize = obj.GetString("totalSize").Trim();
                string currentSize = obj.GetString("currentSize").Trim();
                string speed = obj.GetString("speed").Trim();
                string percent = obj.GetString("percent").Trim();
                string status = obj.GetString("status").Trim();
                string statusCode = obj.GetString("code").Trim();

                // Seven fields joined by "|" in the order totalSize, currentSize, speed, percent,
                // msg, status, code.
                string str = totalSize + "|" + currentSize + "|" + speed + "|" + percent + "|" + msg + "|" + status + "|" + statusCode;
                Debug.Log("proxyToGame -> GameLoading.instance.reflashObbDownProgress. str : " + str);
                GameLoading.instance.reflashObbDownProgress(str);
            } else {
                Debug.Log("=== proxyToGame === parse strJson error.");
            }
        }  else if (eventName == ProxyEvent.SDK_SAVE_REC) {
            // Lua receives 1 for success and 0 otherwise.
            int result = ProxyEvent.IsSuccess(code) ? 1 : 0;
            // Lua calls are skipped whenever LuaScriptMgr has no instance.
            if (LuaScriptMgr.Instance != null) {
                LuaScriptMgr.Instance.CallLuaFunction("SandyCStoLua.saveVideoEnd", result);
            }

        } else if (eventName == ProxyEvent.SDK_MOUSE_GET_INVITE_CODE) {
            // The three invite branches forward the whole eventData, code and msg included, as
            // JSON text whether or not the call succeeded.
            SandyEvent e = new SandyEvent(SandyEventEnum.doAwardInviteInfoEvent, eventData.Serialize());
            sendAppEvent(e);
        } else if (eventName == ProxyEvent.SDK_MOUSE_ACTIVE_INVITE_CODE) {
            SandyEvent e = new SandyEvent(SandyEventEnum.doAwardInviteActiveEvent, eventData.Serialize());
            sendAppEvent(e);
        } else if (eventName == ProxyEvent.SDK_MOUSE_QUERY_ROLE_LIST) {
            SandyEvent e = new SandyEvent(SandyEventEnum.doAwardInviteRoleEvent, eventData.Serialize());
            sendAppEvent(e);
        }else if (eventName == ProxyEvent.SDK_PICK_IMAGE) {
            //图片库选择图片
            if (ProxyEvent.IsSuccess(code)) {
                // A failed pick is dropped without any event.
                OnSelectImagePath(obj.GetString("path"));
            }
        } else if (eventName == ProxyEvent.SDK_MULTI_PICK_IMAGE) {
            if (ProxyEvent.IsSuccess(code)) {
                onProxyOpenMultiPicker(obj.GetString("path"));
            } else {
                // "-1" tells loadMultiPickerEvent listeners that picking failed. The same event
                // carries "count|paths" on success.
                SandyEvent event1 = new SandyEvent(SandyEventEnum.loadMultiPickerEvent, "-1");
                sendAppEvent(event1);
            }
        } else if (eventName == ProxyEvent.SDK_REAL_NAME_REGISTER) {
            // CODE_REALNAME_ADULT gives 0 and CODE_REALNAME_NONAGE gives 1. CODE_REALNAME_UNAUTHOR
            // and any other code give 2.
            int result = 2;
            if (code == ProxyEvent.CODE_REALNAME_ADULT) {
                result = 0;
            } else if (code == ProxyEvent.CODE_REALNAME_NONAGE) {
                result = 1;
            } else if (code == ProxyEvent.CODE_REALNAME_UNAUTHOR) {
                result = 2;
            }
            SandyEvent event1 = new SandyEvent(SandyEventEnum.OnRealNameCompleteEvent, result);
            sendAppEvent(event1);
        } else if (eventName == ProxyEvent.SDK_VOICE_RECORD) {
            // The voice branches send the raw code first and then fields from obj, all joined by
            // "|", whether or not the call succeeded.
            string eventData2 = code +"|"+ obj.GetString("localPath")+"|"+ obj.GetString("times")+"|"+ obj.GetString("errmsg");
            SandyEvent event1 = new SandyEvent(SandyEventEnum.VoiceRecordCallbackEvent, eventData2);
            sendAppEvent(event1);
        } else if (eventName == ProxyEvent.SDK_VOICE_UPLOAD) {
            string eventData2 = code + "|" + obj.GetString("downUrl") + "|" + obj.GetString("localPath") + "|" + obj.GetString("key") + "|" + obj.GetString("errmsg");
            SandyEvent event1 = new SandyEvent(SandyEventEnum.VoiceRecordUploadedEndEvent, eventData2);
            sendAppEvent(event1);
        } else if (eventName == ProxyEvent.SDK_VOICE_PLAY) {
            string eventData2 = code + "|" + obj.GetString("path") + "|" + obj.GetString("msg");
            SandyEvent event1 = new SandyEvent(SandyEventEnum.VoidePlayCallbackEvent, eventData2);
            sendAppEvent(event1);
        } else if (eventName == ProxyEvent.SDK_VOICE_TRANSLATE) {
            string eventData2 = code + "|" + obj.GetString("result")+"|" + obj.GetString("key");
            SandyEvent event1 = new SandyEvent(SandyEventEnum.VoideTanslateCallbackEvent, eventData2);
            sendAppEvent(event1);
        } else if (eventName == ProxyEvent.SDK_SHARE || eventName == ProxyEvent.SDK_FB_SHARE_EVENT) {
            // 1 for success and 2 for any failure. Plain and Facebook share results use the same
            // event.
            int result = ProxyEvent.IsSuccess(code) ? 1 : 2;
            SandyEvent event1 = new SandyEvent(SandyEventEnum.OnShareCompleteEvent, result);
            sendAppEvent(event1);
        } else if (eventName == ProxyEvent.SDK_LOGOUT) {
            if (ProxyEvent.IsSuccess(code)) {
                OnLogout(msg);
            } else {
                Debug.Log("SDK Logout fail");
            }
        } else if (eventName == ProxyEvent.SDK_LOGIN) {
            // On success, obj is serialised again as the login JSON for OnLoginSuccess, and then
            // login is reported to Lua. CODE_ERROR goes to OnLoginFailed with msg, CODE_CANCEL is
            // only logged, and any other code is ignored.
            if (ProxyEvent.IsSuccess(code)) {
                OnLoginSuccess(obj.Serialize());
                if (LuaScriptMgr.Instance != null) {
                    LuaScriptMgr.Instance.CallLuaFunction("GameTrackManager.ReportLoginEvent");
                }
            } else if (code == ProxyEvent.CODE_ERROR) {
                OnLoginFailed(msg);
            } else if (code == ProxyEvent.CODE_CANCEL) {
                Debug.Log("SDK Login cancel");
            }
        } else if (eventName == ProxyEvent.SDK_LOGIN_NO_DATA) {
            if (ProxyEvent.IsSuccess(code)) {
                OnLoginSuccessWithoutToken();

            } else if (code == ProxyEvent.CODE_ERROR) {
                OnLoginFailed(msg);
            }
        } else if (eventName == ProxyEvent.SDK_INIT) {
            // On success the version check and announcement are requested before OnInitSucceed
            // runs, so they come before the flag is set and the event is sent.
            if (ProxyEvent.IsSuccess(code)) {
                SDKEventManager.CheckVersion();
                SDKEventManager.ShowAnnouncement();
                OnInitSucceed(msg);
            } else {
                OnInitFailed(msg);
            }
        } else if (eventName == ProxyEvent.SDK_PAY) {
            if (ProxyEvent.IsSuccess(code)) {
                OnPaySuccess(msg);
                string fbPayType = obj.GetString("contentType");
                string fbPayContentId = obj.GetString("contentId");
                string fbPayTime = obj.GetString("time");
                // The Lua report needs both contentType and contentId. payInfoJson is whatever
                // ProxyPay or SDK_REPAIR_PAY last stored, and the fields are joined with "^".
                if (fbPayType != string.Empty && fbPayContentId != string.Empty && LuaScriptMgr.Instance != null) {
                    LuaScriptMgr.Instance.CallLuaFunction2("GameTrackManager.ReportPayEvent", fbPayType + "^" + fbPayContentId + "^" + payInfoJson + "^" + fbPayTime);
                }

            } else {
                OnPayFailed(msg);
            }
        } else if (eventName == ProxyEvent.SDK_REPAIR_PAY) {
            if (ProxyEvent.IsSuccess(code)) {
                string transactionId = obj.GetString("transactionId");
                string money = obj.GetString("money");

                string uid = obj.GetString("uid");
                string contentId = obj.GetString("contentId");
                string contentType = obj.GetString("contentType");
                string fbPayTime = obj.GetString("time");

                // Rebuilds the order summary from this notification with count 1, empty callback
                // fields and cash as the money string. It overwrites payInfoJson, so a later
                // SDK_PAY success report uses it until the next ProxyPay.
                JsonObject json = new JsonObject();
                json["gameOrderNo"] = transactionId;
                json["cash"] = money;
                json["productId"] = contentId;
                json["count"] = 1;
				json["callBackInfo"] = string.Empty;
				json["callBackUrl"] = string.Empty;

                payInfoJson = json.Serialize();
                if (LuaScriptMgr.Instance != null) {
                    LuaScriptMgr.Instance.CallLuaFunction2("GameTrackManager.ReportPayEvent", contentType + "^" + contentId + "^" + payInfoJson+"^"+ fbPayTime);
                }
            }
        } else if (eventName == ProxyEvent.SDK_REGISTER) {
            if (ProxyEvent.IsSuccess(code)) {
                if (LuaScriptMgr.Instance != null) {
                    LuaScriptMgr.Instance.CallLuaFunction("GameTrackManager.ReportRegisterEvent");
                }
            } else {
                Debug.Log("SDK Register fail");
            }
        } else if (eventName == ProxyEvent.SDK_FOREIGN_GAME_AREA_INFO) {
            if (ProxyEvent.IsSuccess(code)) {
                string areaInfo = obj.GetString("areaInfo");
                OnGetGameArea(areaInfo);
            }
        } else if (eventName == ProxyEvent.SDK_FOREIGN_FB_LOGIN_CALLBACK) {
            if (ProxyEvent.IsSuccess(code)) {
                if (LuaScriptMgr.Instance != null) {
                    LuaScriptMgr.Instance.CallLuaFunction("GameTrackManager.ReportLoginEvent");
                }
            }
        } else if (eventName == ProxyEvent.SDK_DO_NAVER_BIND) {
            if (ProxyEvent.IsSuccess(code)) {
                SandyEvent event1 = new SandyEvent(SandyEventEnum.OnNaverBindSuccessEvent);
                sendAppEvent(event1); 
            }
        } else if (eventName == ProxyEvent.SDK_DO_OPEN_CAFA_FORUM) {
            if (ProxyEvent.IsSuccess(code)) {
                SandyEvent event1 = new SandyEvent(SandyEventEnum.OnOpenCafeForumEvent);
                sendAppEvent(event1); 
            }
        } else if (eventName == ProxyEvent.SDK_DO_QUERY_NAVER_BIND_STATUS) {
            if (ProxyEvent.IsSuccess(code)) {
                // canBind is forwarded as its raw string, without conversion.
                string block = obj.GetString("canBind");
                SandyEvent event1 = new SandyEvent(SandyEventEnum.OnQueryNaverBindStatusEvent, block);
                sendAppEvent(event1); 
            }
        } else if (eventName == ProxyEvent.SDK_SEND_SERVER_INFO) {
            if (ProxyEvent.IsSuccess(code)) {
                string serverId = obj.GetString("serverId");
                // The serverId string from obj is forwarded unchanged in doSendServerInfo.
                SandyEvent event1 = new SandyEvent(SandyEventEnum.doSendServerInfo, serverId);
                sendAppEvent(event1); 
            }
        }else {
            Debug.Log("!!! proxyToGame eventName : " + eventName + " not parse !!!");
        }
    }
    #endregion




    //GetValueByKeyChain
    //获取KEYCHAIN保存的值
    //输入：strKey 保存的key
    //输出：保存的值
    public string GetValueByKeyChain(string strKey)
    {
        // Returns empty for every key, and nothing is read.
        return string.Empty;
    }

    //SaveValueByKeyChain
    //保存值到KEYCHAIN
    //输入：strKey 保存的key strValue 保存的值
    //输出：无
    public void SaveValueByKeyChain(string strKey, string strValue)
    {
        
    }

    //DelValueByKeyChain
    //删除KEYCHAIN中的值
    //输入：strKey 保存的key
    //输出：无
    public void DelValueByKeyChain(string strKey)
    {
       
    }

    /// <summary>
    /// 开始录制
    /// </summary>
    public void startRecRecord(string path) {
        // The library name is passed as the fixed string "libunity.so". proxyToGame passes the
        // save result to Lua in its SDK_SAVE_REC branch.
        SDKEventManager.StartRecRecord(path, "libunity.so");
    }

    /// <summary>
    /// 结束录制
    /// </summary>
    public void stopRecRecord() {
        SDKEventManager.StopRecRecord();
    }

    /// <summary>
    /// 查询录像状态
    /// </summary>
    public string GetRecRecordState() {
        return SDKEventManager.GetRecRecordState();
    }

    /// <summary>
    /// 查询最后一次录像时长
    /// </summary>
    public string GetRecLastVideoDuration() {
        return SDKEventManager.GetRecLastVideoDuration();
    }

    /// <summary>
    /// 查询最后录制文件大小
    /// </summary>
    public string GetRecLastVideoFileSize() {
        return SDKEventManager.GetRecLastVideoFileSize();
    }

    /// <summary>
    /// 查询上传进度
    /// </summary>
    public string GetRecUploadProgress(string handle) {
        return SDKEventManager.GetRecUploadProgress(handle);
    }

    /// <summary>
    /// 上传录像
    /// </summary>
    /// <param name="uploadUrl"></param>
    public void UploadRecRecord(string uploadUrl, string nativePath) {
        SDKEventManager.UploadRecRecord(uploadUrl, nativePath);
    }

    /// <summary>
    /// 取消录像
    /// </summary>
    public void CancelRecRecord(string handle) {
        SDKEventManager.CancelRecRecord(handle);
    }

    /// <summary>
    /// 设置语言
    /// </summary>
    public void SetLanguage(string strLanguage) {
        SDKEventManager.SetLanguage(strLanguage);
    }

    public void ScanMediaToPhoto(string path) {
        SDKEventManager.ScanMediaToPhoto(path);
    }

    /// <summary>
    /// Does the same as cleanImagePickerTempFiles.
    /// </summary>
    public void CleanPickerTempFiles() {
        SDKEventManager.CleanPickerTempFiles();
    }

    /// <summary>
    /// 个人详细信息
    /// </summary>
    public void ShowUserHome() {
        SDKEventManager.ShowUserHome();
    }

    /// <summary>
    /// 显示悬浮
    /// </summary>
    public void ShowFloat(string type) {
        SDKEventManager.ShowFloat(type);
    }

    /// <summary>
    /// 下载obb分包
    /// </summary>
    public void DoCheckObb() {
        // proxyToGame passes progress to GameLoading in its SDK_CHECK_OBB branch.
        SDKEventManager.DoCheckObb();
    }

    /// <summary>
    /// proxyToGame makes the same request itself after a successful SDK_INIT.
    /// </summary>
    public void CheckVersion() {
        SDKEventManager.CheckVersion();
    }

    /// <summary>
    /// 激活邀请码
    /// </summary>
    public void awardInviteActive(string inviteCode)
    {
        // proxyToGame handles the SDK_MOUSE_ACTIVE_INVITE_CODE event.
        SDKEventManager.awardInviteActive(inviteCode);
    }

    /// <summary>
    /// 获得邀请码
    /// </summary>
    public void awardInviteInfo() {
        // proxyToGame handles the SDK_MOUSE_GET_INVITE_CODE event.
        SDKEventManager.awardInviteInfo();
    }

    /// <summary>
    /// 领取
    /// </summary>
    public void awardTake(string taskId) {
        SDKEventManager.awardTake(taskId);
    }

    public void awardInfo()
    {
        SDKEventManager.awardInfo();
    }

    /// <summary>
    /// 请求邀请玩家角色列表
    /// </summary>
    public void awardInviteRole() {
        // proxyToGame handles the SDK_MOUSE_QUERY_ROLE_LIST event.
        SDKEventManager.awardInviteRole();
    }

    #region SDK统计接口----------------------------------------------------
    /// <summary>
    /// The tracking wrappers forward straight to SDKEventManager. Some names differ from the method
    /// they call: AppFlyerTrackRegisterEvent calls AppflyerTrackCompleteRegistration, and
    /// appflyerTrackCustomEvent calls AppflyerTrackSelfDefine.
    /// </summary>
    public void AppflyerTrackLoginEvent() {
        SDKEventManager.AppflyerTrackLoginEvent();
    }

    public void AppFlyerTrackRegisterEvent() {
        SDKEventManager.AppflyerTrackCompleteRegistration();
    }

    public void AppflyerTrackCreateRoleEvent() {
        SDKEventManager.AppflyerTrackCreateRoleEvent();
    }

    public void appflyerTrackLevelEvent(string strLevel) {
        SDKEventManager.AppflyerTrackLevelEvent(strLevel);
    }

    public void AppflyerTrackPurchaseEvent(string money, string contentType, string contentId, string currency) {
        SDKEventManager.AppflyerTrackPurchaseEvent(money, contentType, contentId, currency);
    }

    public void appflyerTrackCustomEvent(string strEventName) {
        SDKEventManager.AppflyerTrackSelfDefine(strEventName);
    }

    public void PartyLogin(string loginId) {
        SDKEventManager.PartyLogin(loginId);
    }

    public void PartyRegister(string signInId) {
        SDKEventManager.PartyRegister(signInId);
    }

    public void PartyBuy(string itemName, string itemPrice, string currency) {
        SDKEventManager.PartyBuy(itemName, itemPrice, currency);
    }

    /// <summary>
    /// Calls PartyLevel.
    /// </summary>
    public void partyTrackLevelEvent(string levelEventId) {
        SDKEventManager.PartyLevel(levelEventId);
    }

    public void FBTrackLevel(string level) {
        SDKEventManager.FBTrackLevel(level);
    }

    /// <summary>
    /// Logs first, then calls FBTrackBuy.
    /// </summary>
    public void FBTrackBuy2(string price, string currency) {
        SandyDebug.Log("FBTrackBuy+++++");
        SDKEventManager.FBTrackBuy(price, currency);
    }

    public void FBRegisterCompleted() {
        SDKEventManager.FBRegisterCompleted();
    }

	public void PartySetGooglePlayAdIdFunction(string adid, string flag){
		SDKEventManager.PartySetGooglePlayAdIdFunction (adid, flag);
	}

    #endregion

    #region SDK工具接口----------------------------------------------------
    /// <summary>
    /// 通知SDK角色信息，角色登入成功后调用
    /// </summary>
    /// <param name="roleName"></param>
    /// <param name="roleId"></param>
    /// <param name="roleLevel"></param>
    /// <param name="serverId"></param>
    /// <param name="serverName"></param>
    /// <param name="balance"></param>
    /// <param name="vip"></param>
    /// <param name="unionName"></param>
    /// <param name="createTime"></param>
    /// <param name="upLvTime"></param>
    /// <param name="unionId"></param>
    /// <param name="jobId"></param>
    public void ProxyGameLogin(string roleName, string roleId, int roleLevel, string serverId, string serverName,
        int balance, int vip, string unionName, string createTime, string upLvTime, string unionId, string jobId) {

        // Every role field is pushed with its own setter before the single EnterGame call. Integer
        // values are sent as their decimal strings.
        trace("ProxyGameLogin:", roleName, roleId, roleLevel, serverId, serverName, balance, vip,
            unionName, createTime, upLvTime, unionId, jobId);

        SDKEventManager.SetRoleName(roleName);
        SDKEventManager.SetRoleId(roleId);
        SDKEventManager.SetRoleLevel(roleLevel.ToString());
        SDKEventManager.SetServerID(serverId);
        SDKEventManager.SetServerName(serverName);
        SDKEventManager.SetRoleBalance(balance.ToString());
        SDKEventManager.SetRoleVip(vip.ToString());
        SDKEventManager.SetRolePartyId(unionId);
        SDKEventManager.SetRoleParty(unionName);
        SDKEventManager.SetRoleProfession(jobId);

        //角色创建时间
        SDKEventManager.SetRoleCreateTime(createTime);
        //角色升级时间
        SDKEventManager.SetRoleLevelChangeTime(upLvTime);

        SDKEventManager.EnterGame();

    }

    /// <summary>
    /// 玩家创建角色
    /// </summary>
    public void ProxyCreateRole(string roleName, string roleId, int roleLevel, string serverId, string serverName,
        int balance, int vip, string unionName, string createTime, string upLvTime) {

        trace("ProxyCreateRole:", roleName, roleId, roleLevel, serverId, serverName, 
            balance, vip, unionName, createTime, upLvTime);

        // Unlike ProxyGameLogin and ProxyUpLv, this sets no party id and no profession. The method
        // ends with CreateRole.
        SDKEventManager.SetRoleName(roleName);
        SDKEventManager.SetRoleId(roleId);
        SDKEventManager.SetRoleLevel(roleLevel.ToString());
        SDKEventManager.SetServerID(serverId);
        SDKEventManager.SetServerName(serverName);
        SDKEventManager.SetRoleBalance(balance.ToString());
        SDKEventManager.SetRoleVip(vip.ToString());
        SDKEventManager.SetRoleParty(unionName);

        //角色创建时间
        SDKEventManager.SetRoleCreateTime(createTime);
        //角色升级时间
        SDKEventManager.SetRoleLevelChangeTime(upLvTime);

        SDKEventManager.CreateRole();
    }

    /// <summary>
    /// 玩家角色升级,通知游戏平台SDK
    /// </summary>
    public void ProxyUpLv(string roleName, string roleId, int roleLevel, string serverId, string serverName,
        int balance, int vip, string unionName, string createTime, string upLvTime, string unionId, string jobId) {

        trace("ProxyUpLv:", roleName, roleId, roleLevel, serverId, serverName, balance, vip,
            unionName, createTime, upLvTime, unionId, jobId);

        // Same setter sequence as ProxyGameLogin, ending with LevelChange instead of EnterGame.
        SDKEventManager.SetRoleName(roleName);
        SDKEventManager.SetRoleId(roleId);
        SDKEventManager.SetRoleLevel(roleLevel.ToString());
        SDKEventManager.SetServerID(serverId);
        SDKEventManager.SetServerName(serverName);
        SDKEventManager.SetRoleBalance(balance.ToString());
        SDKEventManager.SetRoleVip(vip.ToString());
        SDKEventManager.SetRolePartyId(unionId);
        SDKEventManager.SetRoleParty(unionName);
        SDKEventManager.SetRoleProfession(jobId);

        //角色创建时间
        SDKEventManager.SetRoleCreateTime(createTime);
        //角色升级时间
        SDKEventManager.SetRoleLevelChangeTime(upLvTime);

        SDKEventManager.LevelChange();

    }

	//显示用户账户信息，内部保留接口
    public void ShowAccountManager(){
        SDKEventManager.ShowAccountManager();
    }

    /// <summary>
    /// proxyToGame handles SDK_DO_NAVER_BIND and sends OnNaverBindSuccessEvent only on success.
    /// </summary>
    public void NaverBind() {
        SDKEventManager.NaverBind();
    }

    public void QueryNaverBindStatus() {
        // proxyToGame handles SDK_DO_QUERY_NAVER_BIND_STATUS and forwards the canBind value on
        // success.
        SDKEventManager.QueryNaverBindStatus();
    }

    public void OpenCafeForum() {
        SDKEventManager.OpenCafeForum();
    }

    /// <summary>
    /// The server id is forwarded unchanged.
    /// </summary>
    public void ServerLogin(string strServerId) {
        SDKEventManager.ServerLogin(strServerId);
    }

    #endregion
}
