/// <summary>
/// Gathers the string names used to label events across the program, grouped by area as the section
/// comments mark. The fields are public static strings, not constants, so code elsewhere can
/// reassign them at run time, and they cannot serve as case labels in a switch. Events are matched
/// on the string value, which is case-sensitive, so a sender and a listener must read the same
/// field or spell the value exactly alike. Most values repeat their field name character for
/// character.
/// </summary>
public class SandyEventEnum
{
	/// <summary>
	/// The three download names differ from their field names: the value has no underscore and
	/// capitalises the next word, so code matching the field name as text will not find these
	/// events.
	/// </summary>
	public static string downloadFile_complete = "downloadFileComplete";
	public static string downloadFile_progress = "downloadFileProgress";
	public static string downloadFile_error = "downloadFileError";
	//--------btn按下
	public static string onKeepMouseDownEvent = "onKeepMouseDownEvent";
	public static string onClickEvent = "onClickEvent";
	public static string onMouseDownEvent = "onMouseDownEvent";
	public static string onMouseUpEvent = "onMouseUpEvent";
	public static string onDragStart = "onDragStart";
	public static string onDragDropRelease = "onDragDropRelease";
	public static string onDragDropMove = "onDragDropMove";
	//--------btn按下^^^
	public static string onChangeEvent = "onChangeEvent";
	public static string onChangeCompleteEvent = "onChangeCompleteEvent";
	public static string onCompleteEvent = "onCompleteEvent";
	public static string onProgressEvent = "onProgressEvent";
	public static string onUpdateEvent = "onUpdateEvent";
	public static string onErrorEvent = "onErrorEvent";

	//---加载
	public static string loadChangeEvent1 = "loadChangeEvent1";
	public static string onAllCompleteEvent = "onAllCompleteEvent";

	//---游戏
	public static string onReconnectEvent = "onReconnectEvent";
	public static string onDisconnectEvent = "onDisconnectEvent";

	//---窗口
	public static string onSubmitEvent = "onSubmitEvent";
	public static string popupwinShowEvent = "popupwinShowEvent";
	public static string popupwinHideEvent = "popupwinHideEvent";
	public static string addScrollTxtEvent = "addScrollTxtEvent";
	public static string addFloatTipEvent = "addFloatTipEvent";

	//---box
	public static string boxItemsRenderCompleteEvent = "boxItemsRenderCompleteEvent";

	//---触屏操作
	public static string touchStartEvent = "touchStartEvent";
	/// <summary>
	/// The touch names form a start, move and end set, and each is a separate string, so following
	/// a whole gesture takes three registrations.
	/// </summary>
	public static string touchEndEvent = "touchEndEvent";
	public static string touchMoveEvent = "touchMoveEvent";

	//场景转换开始
	public static string changeSceneEvent = "changeSceneEvent";
	//to=========移动结束
	public static string moveEnd = "moveEnd";
	//battle=========战斗
	public static string battle_addHeadbar = "battle_addHeadbar";
	/// <summary>
	/// Not the same value as addFloatTipEvent; the battle and city variants use their own prefixed
	/// strings.
	/// </summary>
	public static string battle_addFloatTip = "battle_addFloatTip";
	/// <summary>
	/// These two values carry no Event suffix, unlike most names here.
	/// </summary>
	public static string ApplicationPause = "ApplicationPause";
	public static string ApplicationFocus = "ApplicationFocus";

	//登录窗口
	public static string selectedEvent = "selectedEvent";

	/// <summary>
	/// loginSucEvent, OnLoginSuccessEvent, OnLoginSuccessWithoutTokenEvent and
	/// OnLoginServerSuccessEvent are four distinct strings, so each needs its own listener.
	/// </summary>
	public static string loginSucEvent = "loginSucEvent";
	public static string chatLoginSucEvent = "chatLoginSucEvent";
	public static string chatConnectSucEvent = "chatConnectSucEvent";
	public static string boxQueryNewDataEvent = "boxQueryNewDataEvent";

	/// <summary>
	/// Stage mouse names cover left button down and up, while the right button has only
	/// stageRightMouseDownEvent further down.
	/// </summary>
	public static string stageLeftMouseDownEvent = "stageLeftMouseDownEvent";
	public static string stageLeftMouseUpEvent = "stageLeftMouseUpEvent";

	public static string roleBaseBodyCompleteEvent = "roleBaseBodyCompleteEvent";


	public static string backgroundLoadEvent = "backgroundLoadEvent";


	/// <summary>
	/// m_playEndEvent and s_playEndEvent differ only in the first letter, so a typo between them
	/// routes to the other listener.
	/// </summary>
	public static string m_playEndEvent = "m_playEndEvent";
	public static string s_playEndEvent = "s_playEndEvent";
	public static string connNetSucEvent = "connNetSucEvent";
	public static string connNetRetryEvent = "connNetRetryEvent";
	public static string connNetFaultEvent = "connNetFaultEvent";
	public static string connNetDisEvent = "connNetDisEvent";
	public static string passTodayEvent = "passTodayEvent";
	public static string showTipEvent = "showTipEvent";
	public static string hideTipEvent = "hideTipEvent";


	//---登录 
	public static string showFullModelEvent = "showFullModelEvent";
	public static string hideFullModelEvent = "hideFullModelEvent";
	public static string retrySocketEvent = "retrySocketEvent";


	public static string city_addHeadbar = "city_addHeadbar";
	public static string enterTriggArea = "enterTriggArea";
	public static string showOrHideTouchEvent = "showOrHideTouchEvent";
	public static string afterCreateRoleEvent = "afterCreateRoleEvent";
	public static string startAtarPathEvent = "startAtarPathEvent";
	public static string stopAtarPathEvent = "stopAtarPathEvent";
	public static string quitGameEvent = "quitGameEvent";

	public static string hideScrollTxtEvent = "hideScrollTxtEvent";
	
	public static string changeServerEvent = "changeServerEvent";

	public static string boxScrollReflashEvent = "boxScrollReflashEvent";
	public static string showConfirmEvent = "showConfirmEvent";
	public static string hideConfirmEvent = "hideConfirmEvent";

	public static string accordionEvent = "accordionEvent";
	public static string accordionShrinkEvent = "accordionShrinkEvent";
	/// <summary>
	/// zoomBigEvent and zoomSmallEvent are a pair, as are accordionEvent and accordionShrinkEvent,
	/// and each direction is a separate string.
	/// </summary>
	public static string zoomBigEvent = "zoomBigEvent";
	public static string zoomSmallEvent = "zoomSmallEvent";
	public static string t_onEndEvent = "t_onEndEvent";
	public static string onTextLinkEvent = "onTextLinkEvent";

	public static string onGridPageMoveEndEvent = "onGridPageMoveEndEvent";
	public static string stageRightMouseDownEvent = "stageRightMouseDownEvent";

	//-------------------
	public static string OnSelectImagePath = "OnSelectImagePath";
	public static string OnLoginSuccessEvent = "OnLoginSuccessEvent";
	public static string OnLoginFailedEvent = "OnLoginFailedEvent";
	public static string RestartState = "RestartState";
	//分享完成
	public static string OnShareCompleteEvent = "OnShareCompleteEvent";
	//SNS页面关闭
	public static string OnCloseShare = "OnCloseShare";
	//上传头像截图完成
	public static string OnUploadIconEvent = "OnUploadIconEvent";
	//剪裁图片完成
	public static string OnTrailorEndEvent = "OnTrailorEndEvent";
	//打开剪切图片
	public static string OnOpenTailorEvent = "OnOpenTailorEvent";
	//发送剪切图片
	public static string OnSendTrailTextureEvent = "OnSendTrailTextureEvent";
	/// <summary>
	/// Its placement apart from the button group above has no effect on matching; only the string
	/// value counts.
	/// </summary>
	public static string continueMouseDownEvent = "continueMouseDownEvent";
	//上传客户端
	public static string ModelClientEvent = "ModelClientEvent";
	//反馈意见
	public static string OnSendFeedBackEvent = "OnSendFeedBackEvent";
	//选择服务器界面加载完成,可以进行初始化.
	public static string SelectServerSceneLoadOKEvent = "SelectServerSceneLoadOKEvent";
	//Native编辑框状态
	public static string NativeEditEvent = "NativeEditEvent";
	//加载完成
	public static string onFillAmountEndEvent = "onFillAmountEndEvent";
	//SDK重启
	public static string SDKRestartState = "SDKRestartState";
	

	//--------

	//语音
	public static string VoiceRecordCallbackEvent = "VoiceRecordCallbackEvent";
    public static string VoiceRecordUploadedEndEvent = "VoiceRecordUploadedEndEvent";
	/// <summary>
	/// The value keeps the spelling Voide, as does the next line, so listeners must use that
	/// spelling rather than Voice.
	/// </summary>
	public static string VoideTanslateCallbackEvent = "VoideTanslateCallbackEvent";
	public static string VoidePlayCallbackEvent = "VoidePlayCallbackEvent";

	public static string OnMouseInEvent = "OnMouseInEvent";
	public static string OnMouseOutEvent = "OnMouseOutEvent";
	public static string OnRealNameCompleteEvent = "OnRealNameCompleteEvent";

	//语音房间
	public static string OnJoinRoomComplete = "OnJoinRoomComplete";
	public static string OnQuitRoomComplete = "OnQuitRoomComplete";
	public static string OnChangeRoomComplete = "OnChangeRoomComplete";
	public static string OnMemberVoice = "OnMemberVoice";


	//android前键盘弹起事件
   public static string OnAndroidKeyBoardHightEvent = "OnAndroidKeyBoardHightEvent";

	//读取自定义多选资源出错
	public static string loadServerListErrorEvent = "loadServerListErrorEvent";
	//读取自定义多选资源
	public static string loadMultiPickerEvent = "loadMultiPickerEvent";
	//上传头像时，服务器错误
	public static string uploadIconServerErrorEvent = "uploadIconServerErrorEvent";
	//上传头像时，服务器正确
	public static string uploadIconServerSucceedEvent = "uploadIconServerSucceedEvent";
	//选取上传头像时，用户操作出现出错
	public static string choiceUploadIconErrorEvent = "choiceUploadIconErrorEvent";
	//滚动区域滚动时事件
	public static string onScrollEvent = "onScrollEvent";
	//摇动导致的事件
	public static string shakePhoneEvent = "shakePhoneEvent";


	/// <summary>
	/// doSendServerInfo and the doAwardInvite names begin with do rather than on, but they are
	/// matched the same way as every other value.
	/// </summary>
	public static string doSendServerInfo = "doSendServerInfo";

	public static string onBackBtnClickEvent = "onBackBtnClickEvent";

	//设置奖励系统信息
	public static string doAwardInviteInfoEvent = "doAwardInviteInfoEvent";
	//查询系统是否活动
	public static string doAwardInviteActiveEvent = "doAwardInviteActiveEvent";
	//查询被邀请人
	public static string doAwardInviteRoleEvent = "doAwardInviteRoleEvent";


	public static string OnLoginSuccessWithoutTokenEvent = "OnLoginSuccessWithoutTokenEvent";
	public static string OnLoginServerSuccessEvent = "OnLoginServerSuccessEvent";
	
	//查询NAVER绑定状态
	public static string OnQueryNaverBindStatusEvent = "OnQueryNaverBindStatusEvent";
	//NAVER绑定成功
	public static string OnNaverBindSuccessEvent = "OnNaverBindSuccessEvent";
	//打开主页论坛
	public static string OnOpenCafeForumEvent = "OnOpenCafeForumEvent";
	//截屏返回。
	public static string getScreenShotBackEvent = "getScreenShotBackEvent";
}
