/*
 * Turns game-side requests into JSON messages for the native SDK and passes them on through
 * SDKProxyManager. Most methods write an eventName and an eventData value into one shared static
 * envelope, then serialize it and send the resulting string. eventData is either an empty string
 * or the dictionary of a fresh JsonObject that holds that call's parameters. The Set and Get
 * methods skip the envelope and call SDKProxyManager.Set or Get with a fixed key. Every path
 * dereferences the proxy held by SDKProxyManager, so SDKProxyManager.Initialize must run before
 * any call here.
 */
using ElviLix;

public class SDKEventManager
{
    /// <summary>
    /// Every sending method reuses this envelope. Each call overwrites both eventName and eventData
    /// before serializing, so no earlier payload carries into a later message. These two are the
    /// only keys this class ever writes to it.
    /// </summary>
    private static JsonObject jsonObj = new JsonObject();

    //关闭闪屏
    public static void CloseSplash()
    {
        jsonObj["eventName"] = "doCloseSplash";
        // Methods with no parameters set eventData to string.Empty instead of leaving the previous
        // call's dictionary in place.
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //初始化SDK
    public static void Init(string is_in_review_state, string is_use_https,string is_use_review_url,string sdk_type)
    {
        // All four flags arrive as strings and are passed through unchanged. isMainLand is read
        // from CollectionManager at call time rather than taken from a parameter.
        JsonObject jsonData = new JsonObject();
        jsonData["is_use_https"] = is_use_https;
        jsonData["is_in_review_state"] = is_in_review_state;
        jsonData["is_use_review_url"] = is_use_review_url;
        jsonData["sdk_type "] = sdk_type;
        jsonData["isMainLand"] = CollectionManager.GetIsMainLand();
        jsonObj["eventName"] = "doInit";
        // eventData holds the inner object's m_dict, so the parameters travel inside the envelope
        // under that one key.
        jsonObj["eventData"] = jsonData.m_dict;

        // This is the same as calling the JsonObject overload of SDKProxyManager.Send, which
        // serializes and then calls this string overload.
        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //登录
    public static void Login()
    {
        jsonObj["eventName"] = "doLogin";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //分享功能
    public static void Share(string title, string msg, string url, string imgUrl, string imgUrlType, string shareType)
    {
        // A new JsonObject is made on each call, so parameters from earlier calls never reach this
        // payload. Only the envelope is shared.
        JsonObject jsonData = new JsonObject();
        jsonData["title"] = title;
        jsonData["msg"] = msg;
        jsonData["url"] = url;
        jsonData["imgUrl"] = imgUrl;
        jsonData["imgUrlType"] = imgUrlType;
        // None of the fields is checked. Empty strings are forwarded exactly as the caller gives
        // them.
        jsonData["shareType"] = shareType;
        jsonObj["eventName"] = "doShare";
        jsonObj["eventData"] = jsonData.m_dict;
  
        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //充值
    public static void Recharge(string cash,string callbackInfo,string callbackUrl,string count,string orderNo,string productId, string shopImageName, string roleId, string roleName, string roleLevel, string serverId, string serverName)
    {
        JsonObject jsonData = new JsonObject();
        // Amounts and counts are strings, so the caller does any formatting. For example, cash
        // "6.00" goes out as exactly "6.00".
        jsonData["cash"] = cash;
        jsonData["callbackInfo"] = callbackInfo;
        jsonData["callbackUrl"] = callbackUrl;
        jsonData["count"] = count;
        jsonData["orderNo"] = orderNo;
        jsonData["productId"] = productId;
        jsonData["prodcutId"] = productId;
        jsonData["shopImageName"] = shopImageName;
        jsonData["roleId"] = roleId;
        jsonData["roleName"] = roleName;
        jsonData["roleLevel"] = roleLevel;
        jsonData["serverId"] = serverId;
        jsonData["serverName"] = serverName;

        // The receiver matches on doPay, not on the method name.
        jsonObj["eventName"] = "doPay";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //角色上报
    public static void EnterGame()
    {
        // EnterGame, CreateRole and LevelChange all send updateRoleInfo, and only the Name field
        // inside eventData tells them apart. None of them carries role fields; those are pushed
        // separately with SetRoleId, SetRoleLevel and the like.
        JsonObject jsonData = new JsonObject();
        jsonData["Name"] = "EnterGame";

        jsonObj["eventName"] = "updateRoleInfo";
        jsonObj["eventData"] = jsonData.m_dict;
        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //创建角色
    public static void CreateRole()
    {
        JsonObject jsonData = new JsonObject();
        jsonData["Name"] = "CreateRole";

        jsonObj["eventName"] = "updateRoleInfo";
        jsonObj["eventData"] = jsonData.m_dict;
        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //角色等级改变
    public static void LevelChange()
    {
        JsonObject jsonData = new JsonObject();
        // Unlike the two methods above, this Name value does not follow the method name.
        jsonData["Name"] = "statistic_level_event";

        jsonObj["eventName"] = "updateRoleInfo";
        jsonObj["eventData"] = jsonData.m_dict;
        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //防沉迷
    public static void ShowAntiAddictionQuery(string isForce)
    {
        JsonObject jsonData = new JsonObject();
        // isForce is a string, not a bool, and is sent as given, for example "1" stays "1".
        jsonData["isForce"] = isForce;

        jsonObj["eventName"] = "doShowAntiAddictionQuery";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //实名制
    public static void ShowRealNameRegister(string isForce)
    {
        JsonObject jsonData = new JsonObject();
        // The payload has the same shape as ShowAntiAddictionQuery; only the event name differs.
        jsonData["isForce"] = isForce;

        jsonObj["eventName"] = "doShowRealNameRegister";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //确认退出
    public static void Exit()
    {
        jsonObj["eventName"] = "doExit";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //账号登出
    public static void Logout()
    {
        jsonObj["eventName"] = "doLogout";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //语音转换
    public static void DoVoiceTranslate(string key)
    {
        // The voice methods only send their event and return at once. Nothing in this class waits
        // for or reads a reply.
        JsonObject jsonData = new JsonObject();
        jsonData["key"] = key;

        jsonObj["eventName"] = "doVoiceTranslate";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //开始录音
    public static void DoVoiceRecordStart(string path)
    {
        JsonObject jsonData = new JsonObject();
        // The caller chooses the local file path. It is not checked for existence or writability
        // here.
        jsonData["path"] = path;

        jsonObj["eventName"] = "doVoiceRecordStart";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //录音结束
    public static void DoVoiceRecordStop()
    {
        jsonObj["eventName"] = "doVoiceRecordStop";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //上传录音
    public static void DoVoiceUpload(string uploadUrl)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["uploadUrl"] = uploadUrl;

        jsonObj["eventName"] = "doVoiceUpload";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //下载录音文件
    public static void DoVoiceDownload(string path, string downloadUrl)
    {
        JsonObject jsonData = new JsonObject();
        // Both the local target path and the source URL come from the caller, so one download
        // writes to exactly the path passed.
        jsonData["path"] = path;
        jsonData["downloadUrl"] = downloadUrl;

        jsonObj["eventName"] = "doVoiceDownload";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //播放录音文件
    public static void DoVoicePlay(string path)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["path"] = path;

        jsonObj["eventName"] = "doVoicePlay";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //停止录音文件
    public static void DoVoicePlayStop()
    {
        jsonObj["eventName"] = "doVoicePlayStop";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //选择照片(无截取) quality:照片质量 value:照片大小
    public static void PickPhoto(string quality, string value)
    {
        JsonObject jsonData = new JsonObject();
        // quality and value are forwarded as strings and are neither parsed nor range-checked
        // here.
        jsonData["quality"] = quality;
        jsonData["value"] = value;

        jsonObj["eventName"] = "doPickPhoto";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //选择照片(截取图片) quality:照片质量 value:照片大小
    public static void PickPhotoWithCrop(string quality, string value)
    {
        JsonObject jsonData = new JsonObject();
        // The payload is identical to PickPhoto's; only the event name selects the cropping
        // variant.
        jsonData["quality"] = quality;
        jsonData["value"] = value;

        jsonObj["eventName"] = "doPickPhotoWithCrop";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //多选照片 maxCount:最多选取数量
    public static void MultiPickerPhoto(string maxCount, string quality, string value)
    {
        JsonObject jsonData = new JsonObject();
        // maxCount is sent as text, so "9" goes out as the string "9", not as a number.
        jsonData["maxCount"] = maxCount;
        jsonData["quality"] = quality;
        jsonData["value"] = value;
        jsonObj["eventName"] = "doMultiPickerPhoto";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //清除选择图试的临时文件
    public static void CleanPickerTempFiles()
    {
        jsonObj["eventName"] = "doCleanPickerTempFiles";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //显示圆点
    public static void ShowUserHome()
    {
        // ShowAccountManager sends this same event by calling this method.
        jsonObj["eventName"] = "doShowUserHome";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //悬浮图标
    public static void ShowFloat(string type)
    {
        JsonObject jsonData = new JsonObject();
        // type is forwarded unchanged; this class does not restrict which values are accepted.
        jsonData["type"] = type;

        jsonObj["eventName"] = "doShowFloat";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //检查安装包是否完整
    public static void DoCheckObb()
    {
        jsonObj["eventName"] = "doCheckObb";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //检查游戏是否需要更新
    public static void CheckVersion()
    {
        // These check and display requests send no data and return nothing, and this class reads
        // no reply for them.
        jsonObj["eventName"] = "doCheckVersion";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //显示公告
    public static void ShowAnnouncement()
    {
        jsonObj["eventName"] = "doShowAnnouncement";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //错误声明存储
    public static void ErrorStorage()
    {
        jsonObj["eventName"] = "doErrorStorage";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //排行榜上报
    public static void UpdataScore(string userScore, string topId)
    {
        JsonObject jsonData = new JsonObject();
        // Both values are text, and topId picks the board on the receiving side, not here.
        jsonData["userScore"] = userScore;
        jsonData["topId"] = topId;

        jsonObj["eventName"] = "doUpdataScore";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //twitter分享
    public static void TwitterShare(string title, string url, string sharePath)
    {
        // Unlike Share, this sends only title, url and sharePath, under its own event name
        // twitterShare.
        JsonObject jsonData = new JsonObject();
        jsonData["title"] = title;
        jsonData["url"] = url;
        jsonData["sharePath"] = sharePath;

        jsonObj["eventName"] = "twitterShare";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //facebook分享
    public static void FaceBookShare(string contentUrl)
    {
        JsonObject jsonData = new JsonObject();
        // text and imgUrl are always empty strings, so contentUrl is the only caller data in this
        // payload.
        jsonData["text"] = string.Empty;
        jsonData["imgUrl"] = string.Empty;
        jsonData["contentUrl"] = contentUrl;

        jsonObj["eventName"] = "faceBookShare";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //开始录制
    public static void StartRecRecord(string path, string env)
    {
        // Recording state is not tracked in this class; GetRecRecordState asks the proxy for it.
        JsonObject jsonData = new JsonObject();
        jsonData["path"] = path;
        jsonData["env"] = env;

        jsonObj["eventName"] = "startRecRecord";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //结束录制
    public static void StopRecRecord()
    {
        jsonObj["eventName"] = "stopRecRecord";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //上传录制(入参共两个参数：第一个参数 是上传文件的后台接口，第二个参数是录屏的本地路径，URL差别请阅读《Rec SDK 接口使用文档》)
    public static void UploadRecRecord(string uploadUrl, string nativePath)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["uploadUrl"] = uploadUrl;
        jsonData["nativePath"] = nativePath;

        jsonObj["eventName"] = "doUploadRecRecord";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //停止上传录制(入参一个参数：需要取消的上传任务 ID)
    public static void CancelRecRecord(string handle)
    {
        JsonObject jsonData = new JsonObject();
        // This handle is the same upload task id that GetRecUploadProgress takes.
        jsonData["handle"] = handle;

        jsonObj["eventName"] = "doCancelRecRecord";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //游戏信息
    public static void SaveGameInfo(string info)
    {
        JsonObject jsonData = new JsonObject();
        // info is one opaque string, and any structure inside it belongs to the caller.
        jsonData["info"] = info;

        jsonObj["eventName"] = "saveGameInfo";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //认证状态
    public static void CertificationState(string age)
    {
        JsonObject jsonData = new JsonObject();
        // age is forwarded as text with no range check, so "17" and "abc" are treated the same
        // here.
        jsonData["age"] = age;

        jsonObj["eventName"] = "doCertificationState";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //支付域名校验
    public static void CheckDomain(string info)
    {
        JsonObject jsonData = new JsonObject();
        // This uses the same info key as SaveGameInfo, but the checkDomain event name routes it
        // elsewhere.
        jsonData["info"] = info;

        jsonObj["eventName"] = "checkDomain";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //实名认证
    public static void CheckToken(string strTokenJson)
    {
        JsonObject jsonData = new JsonObject();
        // The caller's JSON text is stored as a single string value under tokenJson. It is not
        // merged into eventData's fields.
        jsonData["tokenJson"] = strTokenJson;

        jsonObj["eventName"] = "doCheckToken";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }
    //设置SDK所在的国家语言
    public static void SetLanguage(string language)
    {
        // Only the exact lowercase "en" is remapped: "en" becomes "us", while "EN", "en-US" or
        // "fr" pass through unchanged, because == compares strings ordinally.
        if (language == "en")
        {
            language = "us";
        }

        JsonObject jsonData = new JsonObject();
        jsonData["language"] = language;

        jsonObj["eventName"] = "setLanguage";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    /// <summary>
    /// Sends a media path under doScanMediaToPhoto; the path is not checked here.
    /// </summary>
    public static void ScanMediaToPhoto(string path)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["path"] = path;

        jsonObj["eventName"] = "doScanMediaToPhoto";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //gms账户充值注册
    public static void GMSStatisticsRegister(string userId, string time, string loginPlatform)
    {
        JsonObject jsonData = new JsonObject();
        // time is a caller-formatted string, and no clock is read here.
        jsonData["userId"] = userId;
        jsonData["time"] = time;
        jsonData["loginPlatform"] = loginPlatform;

        jsonObj["eventName"] = "doGMSStatisticsRegister";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //gms账户充值接口
    public static void GMSStatisticsTransaction(string userId, string time, string loginPlatform, string transactionId, string type, string cash, string currency, string desc)
    {
        JsonObject jsonData = new JsonObject();
        // All eight fields are text. For example, cash "4.99" with currency "USD" arrive exactly
        // as passed, with no conversion.
        jsonData["userId"] = userId;
        jsonData["time"] = time;
        jsonData["loginPlatform"] = loginPlatform;
        jsonData["transactionId"] = transactionId;
        jsonData["type"] = type;
        jsonData["cash"] = cash;
        jsonData["currency"] = currency;
        jsonData["desc"] = desc;

        jsonObj["eventName"] = "doGMSStatisticsTransaction";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    /* 
   * AppFlyer 后台统计
   */
    //是否有效订单
    public static void AppflyerTrackPurchaseEvent(string money,string contentType,string contentId,string currency)
    {
        JsonObject jsonData = new JsonObject();
        // money carries the amount as text; contentType and contentId are passed on unchanged.
        jsonData["money"] = money;
        jsonData["contentType"] = contentType;
        jsonData["contentId"] = contentId;
        jsonData["currency"] = currency;


        jsonObj["eventName"] = "doAppflyerTrackPurchaseEvent";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //上报用户注册事件
    public static void AppflyerTrackCompleteRegistration()
    {
        jsonObj["eventName"] = "doAppflyerTrackCompleteRegistration";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //上报创建角色事件
    public static void AppflyerTrackCreateRoleEvent()
    {
        jsonObj["eventName"] = "doAppflyerTrackCreateRoleEvent";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //上报角色升级事件
    public static void AppflyerTrackLevelEvent(string level)
    {
        JsonObject jsonData = new JsonObject();
        // FBTrackLevel and PartyLevel send a level under other event names, so each reporting
        // channel has its own method.
        jsonData["level"] = level;

        jsonObj["eventName"] = "doAppflyerTrackLevelEvent";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //上报登录事件
    public static void AppflyerTrackLoginEvent()
    {
        jsonObj["eventName"] = "doAppflyerTrackLoginEvent";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //上报游戏更新事件
    public static void AppflyerTrackUpdateEvent(string contentId)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["contentId"] = contentId;

        jsonObj["eventName"] = "doAppflyerTrackUpdateEvent";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //上报其他游戏自定义事件(如修改了游戏某个比较重要的Bug，优化类版本等需要统计的事件)
    public static void AppflyerTrackSelfDefine(string eventName)
    {
        JsonObject jsonData = new JsonObject();
        // The caller's eventName goes under selfEventName inside eventData. The envelope's
        // eventName is always doAppflyerTrackSelfDefine.
        jsonData["selfEventName"] = eventName;

        jsonObj["eventName"] = "doAppflyerTrackSelfDefine";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Appsflyer购买成功上报事件
    public static void PartyBuy(string itemName, string itemPrice, string currency)
    {
        JsonObject jsonData = new JsonObject();
        // itemPrice is a string, so the caller formats the price and its decimals.
        jsonData["itemName"] = itemName;
        jsonData["itemPrice"] = itemPrice;
        jsonData["currency"] = currency;

        jsonObj["eventName"] = "doPartyBuy";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Appsflyer 自定义统计 注册
    public static void PartyRegister(string signInId)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["signInId"] = signInId;

        jsonObj["eventName"] = "doPartyRegister";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Appsflyer 自定义事件 登录
    public static void PartyLogin(string loginId)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["loginId"] = loginId;

        jsonObj["eventName"] = "doPartyLogin";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Appsflyer 自定义事件 等级
    public static void PartyLevel(string levelId)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["levelId"] = levelId;

        jsonObj["eventName"] = "doPartyLevel";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Appsflyer 自定义统计 
    public static void PartyCustomEvent(string key, string value)
    {
        JsonObject jsonData = new JsonObject();
        // PartyCustomEvent and PartyCustomParam send identical key/value payloads; only the event
        // name differs.
        jsonData["key"] = key;
        jsonData["value"] = value;

        jsonObj["eventName"] = "doPartyCustomEvent";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Appsflyer 渠道自定义参数
    public static void PartyCustomParam(string key, string value)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["key"] = key;
        jsonData["value"] = value;

        jsonObj["eventName"] = "doPartyCustomParam";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    /// <summary>
    /// Sends doPartyDisableAdOptimize with an empty payload.
    /// </summary>
    public static void PartyDisableAdOptimize()
    {
        jsonObj["eventName"] = "doPartyDisableAdOptimize";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    /// <summary>
    /// The event name drops the Function suffix: this sends doPartySetGooglePlayAdId, carrying adid
    /// and flag.
    /// </summary>
    public static void PartySetGooglePlayAdIdFunction(string adid, string flag)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["adid"] = adid;
        jsonData["flag"] = flag;

        jsonObj["eventName"] = "doPartySetGooglePlayAdId";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }


    //上报等级
    public static void FBTrackLevel(string level)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["level"] = level;

        jsonObj["eventName"] = "doFBTrackLevel";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Facebook上报购买
    public static void FBTrackBuy(string price, string currency)
    {
        JsonObject jsonData = new JsonObject();
        // price and currency are forwarded as text, with no conversion.
        jsonData["price"] = price;
        jsonData["currency"] = currency;

        jsonObj["eventName"] = "doFBTrackBuy";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //Facebook 上报注册成功
    public static void FBRegisterCompleted()
    {
        jsonObj["eventName"] = "doFBRegisterCompleted";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //开启邀请码
    public static void awardInviteActive(string inviteCode)
    {
        JsonObject jsonData = new JsonObject();
        // Each award method adds a fixed mouseEvent value next to its own fields. For example,
        // awardTake sends mouseEvent "mouseAwardTake" plus taskId.
        jsonData["mouseEvent"] = "mouseInviteActive";
        jsonData["inviteCode"] = inviteCode;

        jsonObj["eventName"] = "doAwardInviteActive";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //请求邀请数据
    public static void awardInviteInfo()
    {
        JsonObject jsonData = new JsonObject();
        jsonData["mouseEvent"] = "mouseInviteInfo";

        jsonObj["eventName"] = "doAwardInviteInfo";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //奖励任务领取
    public static void awardTake(string taskId)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["mouseEvent"] = "mouseAwardTake";
        jsonData["taskId"] = taskId;

        jsonObj["eventName"] = "doAwardTake";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //请求奖励数据
    public static void awardInfo()
    {
        JsonObject jsonData = new JsonObject();
        jsonData["mouseEvent"] = "mouseAwardInfo";

        jsonObj["eventName"] = "doAwardInfo";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //请求历史角色列表
    public static void awardInviteRole()
    {
        JsonObject jsonData = new JsonObject();
        // Here the mouseEvent value is mouseOfflineRoleList, which does not follow the method
        // name.
        jsonData["mouseEvent"] = "mouseOfflineRoleList";

        jsonObj["eventName"] = "doAwardInviteRole";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //采集SDK 上报网络错误接口，参数 errorCode(必填), errorInfo(必填), errorUrl(选填)
    public static void CollectNetworkError(string errorCode, string errorInfo, string errorUrl)
    {
        JsonObject jsonData = new JsonObject();
        // errorUrl is written even when the caller passes an empty string.
        jsonData["errorCode"] = errorCode;
        jsonData["errorInfo"] = errorInfo;
        jsonData["errorUrl"] = errorUrl;

        jsonObj["eventName"] = "doNetworkError";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //采集SDK 游戏行为采集接口，参数 (全部参数都可为空，或不传）
    public static void CollectGameBehaviour(string eventType, string moduleId, string pageId, string buttonId, string extraParams, string type, string errorCode, string errorInfo, string url, string funnel)
    {
        JsonObject jsonData = new JsonObject();
        // All ten caller fields are written unconditionally. isMainLand is then added from
        // CollectionManager, as in Init and the other two collect methods.
        jsonData["eventType"] = eventType;
        jsonData["moduleId"] = moduleId;
        jsonData["pageId"] = pageId;
        jsonData["buttonId"] = buttonId;
        jsonData["extraParams"] = extraParams;
        jsonData["type"] = type;
        jsonData["errorCode"] = errorCode;
        jsonData["errorInfo"] = errorInfo;
        jsonData["url"] = url;
        jsonData["funnel"] = funnel;
        jsonData["isMainLand"] = CollectionManager.GetIsMainLand();

        jsonObj["eventName"] = "collectGameBehaviour";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    // 采集SDK 游戏下载采集接口，参数 (全部参数都可为空，或不传 ，事件类型参数必须保证不能为空）
    public static void CollectGameDownload(string eventType, string patchId, string processState, string errorCode, string errorInfo, string url, string extraParams)
    {
        JsonObject jsonData = new JsonObject();
        // Callers must supply a non-empty eventType, because this method writes it without
        // checking.
        jsonData["eventType"] = eventType;
        jsonData["patchId"] = patchId;
        jsonData["processState"] = processState;
        jsonData["errorCode"] = errorCode;
        jsonData["errorInfo"] = errorInfo;
        jsonData["url"] = url;
        jsonData["extraParams"] = extraParams;
        jsonData["isMainLand"] = CollectionManager.GetIsMainLand();

        jsonObj["eventName"] = "collectGameDownload";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //采集SDK 游戏启动采集接口，参数 (全部参数都可为空，或不传 ，事件参数必须保证不能为空）
    public static void CollectGameStart(string eventId, string startUpType, string errorCode, string errorInfo, string url, string extraParams)
    {
        JsonObject jsonData = new JsonObject();
        // Callers must supply a non-empty eventId, because it is written without checking.
        jsonData["eventId"] = eventId;
        jsonData["startUpType"] = startUpType;
        jsonData["errorCode"] = errorCode;
        jsonData["errorInfo"] = errorInfo;
        jsonData["url"] = url;
        jsonData["extraParams"] = extraParams;
        jsonData["isMainLand"] = CollectionManager.GetIsMainLand();

        jsonObj["eventName"] = "collectGameStart";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //玩家中心
    public static void ShowAccountManager() {
        // Delegates to ShowUserHome, so it sends doShowUserHome and has no event of its own.
        ShowUserHome();
    }
    
    //绑定官方账户（1.7.2要求）
    public static void NaverBind()
    {
        // The Naver and Cafe requests carry no payload, only their event names.
        jsonObj["eventName"] = "doNaverBind";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //查询绑定状态（1.7.2要求）
    public static void QueryNaverBindStatus()
    {
        jsonObj["eventName"] = "doQueryNaverBindStatus";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //玩家论坛（1.7.2要求）
    public static void OpenCafeForum()
    {
        jsonObj["eventName"] = "doOpenCafeForum";
        jsonObj["eventData"] = string.Empty;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    /*
	 * ServerID,serverId命名问题
	 * 1.AppsFlyer标准参数，如果设置目的服务器别名，使用的是serverId,注意这里,是serverId
	 * 2.老的sdk本身就有服务器信息，即是ServerId，别名设置在bugly 使用的时间ServerID,注意大小写
	 */
    //玩家登录目的别名服务器  appsflyer
    public static void ServerLogin(string serverId)
    {
        JsonObject jsonData = new JsonObject();
        jsonData["ServerID"] = serverId;
        jsonData["serverId"] = serverId;

        jsonObj["eventName"] = "doServerLogin";
        jsonObj["eventData"] = jsonData.m_dict;

        SDKProxyManager.Send(jsonObj.Serialize());
    }

    //设置角色id
    public static void SetRoleId(string roleId)
    {
        // The Set methods bypass the envelope. Each passes one fixed key and the caller's value
        // straight to SDKProxyManager.Set, so jsonObj is left untouched.
        SDKProxyManager.Set("RoleId", roleId);
    }
    //设置角色昵称
    public static void SetRoleName(string roleName) {
        SDKProxyManager.Set("RoleName", roleName);
    }
    //设置服务器信息
    public static void SetServerName(string serverName)
    {
        SDKProxyManager.Set("ServerName", serverName);
    }
    //设置角色等级
    public static void SetRoleLevel(string roleLevel) {
        SDKProxyManager.Set("RoleLevel", roleLevel);
    }
    //设置角色余额
    public static void SetRoleBalance(string roleBalance) {
        SDKProxyManager.Set("RoleBalance", roleBalance);
    }
    //设置角色vip信息
    public static void SetRoleVip(string roleVip) {
        SDKProxyManager.Set("RoleVip", roleVip);
    }
    //设置角色公会
    public static void SetRoleParty(string roleParty) {
        SDKProxyManager.Set("RoleParty", roleParty);
    }
    //设置角色公会id
    public static void SetRolePartyId(string rolePartyId) {
        SDKProxyManager.Set("RolePartyId", rolePartyId);
    }
    //设置服务器id
    public static void SetServerID(string serverID) {
        // ServerLogin also writes a ServerID key, but inside an event payload; this one is stored
        // through Set instead.
        SDKProxyManager.Set("ServerID", serverID);
    }
    //设置角色创建时间
    public static void SetRoleCreateTime(string roleCreateTime) {
        SDKProxyManager.Set("RoleCreateTime", roleCreateTime);
    }
    //设置角色等级改变时间
    public static void SetRoleLevelChangeTime(string roleLevelChangeTime) {
        SDKProxyManager.Set("RoleLevelChangeTime", roleLevelChangeTime);
    }
    //设置角色充值信息
    public static void SetCallbackInfo(string callbackInfo) {
        // Recharge sends its own callbackInfo in its payload; this value is stored through Set
        // separately.
        SDKProxyManager.Set("CallbackInfo", callbackInfo);
    }
    //角色职业
    public static void SetRoleProfession(string roleProfession)
    {
        SDKProxyManager.Set("RoleProfession", roleProfession);
    }
    //实名认证方式
    public static void SetRoleRealNameAuth(string strAuthStatus) {
        SDKProxyManager.Set("RoleRealNameAuth", strAuthStatus);
    }
    //渠道信息
    public static string GetChannelCode()
    {
        // The Get methods return whatever string the proxy yields for a fixed key. Nothing is
        // cached or parsed here, so every call goes to the proxy.
        return SDKProxyManager.Get("ChannelCode");
    }
    //渠道版本
    public static string GetChannelVersion()
    {
        return SDKProxyManager.Get("ChannelVersion");
    }
    //获取gameid
    public static string GetProjectId() {
        return SDKProxyManager.Get("ProjectId");
    }
    //获取IMEI
    public static string GetIMEI()
    {
        // This queries DeviceID, the same key GetDeviceID uses, so both methods return the same
        // value.
        return SDKProxyManager.Get("DeviceID");
    }
    //获取AdCode
    public static string GetAdCode()
    {
        return SDKProxyManager.Get("AdCode");
    }
    //获取客户端系统版本
    public static string GetSystemVersion()
    {
        return SDKProxyManager.Get("SystemVersion");
    }
    //获取客户端工程版本
    public static string GetVersionName()
    {
        return SDKProxyManager.Get("VersionName");
    }
    //获取客户端工程整型版本
    public static string GetVersionCode()
    {
        // The integer version comes back as a string, so callers must parse it, for example "120"
        // to 120.
        return SDKProxyManager.Get("VersionCode");
    }
    //获取设备型号
    public static string GetDeviceModel()
    {
        return SDKProxyManager.Get("DeviceModel");
    }
    //获取设备MAC地址
    public static string GetDeviceMac()
    {
        return SDKProxyManager.Get("DeviceMac");
    }
    //设备唯一码
    public static string GetDeviceID()
    {
        return SDKProxyManager.Get("DeviceID");
    }

    /// <summary>
    /// Reads the BuglyId key from the proxy.
    /// </summary>
    public static string GetBuglyId()
    {
        return SDKProxyManager.Get("BuglyId");
    }
    //获取本地化资源包最近一次crc校验结果
    public static string GetCrcValue()
    {
        return SDKProxyManager.Get("CrcValue");
    }
    //客户端首次上报数据的时间戳/毫秒
    public static string GetFirstReportTime()
    {
        // The millisecond timestamp arrives as text. Parse it as a long, because current epoch
        // milliseconds exceed the int range.
        return SDKProxyManager.Get("FirstReportTime");
    }
    //客户端所采集到的所有游戏信息以String类型返回
    public static string GetGameInfo()
    {
        return SDKProxyManager.Get("GameInfo");
    }
    //客户端是否运行在模拟器上 1：模拟器  0：非模拟器
    public static string GetIsEmulator()
    {
        // Compare the result with "1" or "0" as strings, because it is not converted to a bool
        // here.
        return SDKProxyManager.Get("IsEmulator");
    }
    //客户端的当前电量
    public static string GetBatteryLevel()
    {
        return SDKProxyManager.Get("BatteryLevel");
    }
    //获取客户端SD卡总大小
    public static string GetSDTotalSize()
    {
        return SDKProxyManager.Get("SDTotalSize");
    }
    //获取客户端SD卡可用大小
    public static string GetSDAvailableSize()
    {
        return SDKProxyManager.Get("SDAvailableSize");
    }

    /*
     * REC录屏功能
     */
    //查询REC录屏状态
    public static string GetRecRecordState()
    {
        return SDKProxyManager.Get("RecRecordState");
    }
    //查询REC最近一次录制的视频长度(单位：秒)
    public static string GetRecLastVideoDuration()
    {
        return SDKProxyManager.Get("RecLastVideoDuration");
    }
    //查询REC最近一次录制的视频文件大小(单位：字节)
    public static string GetRecLastVideoFileSize()
    {
        return SDKProxyManager.Get("RecLastVideoFileSize");
    }
    //查询REC录制视频上传进度情况(入参为需要查询的上传任务ID)
    public static string GetRecUploadProgress(string handle)
    {
        // This is the only getter that uses the two-argument Get, passing the upload handle as the
        // second argument.
        return SDKProxyManager.Get("RecUploadProgress", handle);
    }
    //获取SDK用户id
    public static string GetSDKUid()
    {
        return SDKProxyManager.Get("SDKUid");
    }
}
