/*
 * Static entry points, some taking Lua tables or Lua callback handles, that set engine switches,
 * read and write gzip text files under the cache folder, build and send socket packet proxies on
 * the main and chat channels, manage app event listeners, create audio and camera helper
 * components, instantiate loaded assets and forward analytics reports. Most methods pass straight
 * through to another static manager. Shared state lives in static fields here: cached helper
 * components, the report frame throttle and the highest startup step already reported. The event
 * methods need SandyCore.game to exist, and the send methods need a connected socket manager.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Runtime;
using System.Collections.Generic;
using System.IO;
using Unity.IO.Compression;
using LuaInterface;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class SandyLuaIO
{
	public static Font sysFont;
	public static bool isFirstInstall;
	public static bool isUIFixBool;
	/// <summary>
	/// Written by forceLoad_noAsync.
	/// </summary>
	public static bool loadNoAsync;
	public static bool loadABNoAsync;

	///<summary>
	/// 设置资源版本号
	///</summary>
	public static void setResV (string s)
	{
		SandyVer.res_v = s;
	}

	public static string getLang ()
	{
		return SandyVer.getLang ();
	}

	/// <summary>
	/// Accepts only the exact strings "cn" and "en". They go first to SDKEventManager and then to
	/// SandyVer. Any other value, including null or a different case such as "CN", changes nothing
	/// and is only logged.
	/// </summary>
	public static void setLang (string strLanguage)
	{
        #region Belmera

        // 设置语言。中文cn, 英语en
        if (strLanguage == "cn" || strLanguage == "en")
        {
            // 传递语言给渠道平台
            SDKEventManager.SetLanguage(strLanguage);
            // 传递语言给逻辑层
            SandyVer.setLang(strLanguage);
        }
        else
        {
            Debug.Log("SandyLuaIO.cs setLang param is error. strLanguage : " + strLanguage);
        }

        #endregion
	}

	public static void setClearMemSpeed (int n)
	{
		SandyCore._clearMemSpeed = n;
	}

	
	/// <summary>
	/// Read-only shortcut that reads SandyCore.game on every access, so it always reflects the
	/// current instance.
	/// </summary>
	private static SandyGame game { get { return SandyCore.game; } }
	
	
	//延后释放资源
	public static void setLaterDisposeResBool (bool b)
	{
		SandyDebug.Log ("setLaterDisposeResBool >> ", b);
		ResManager.laterDisposeResBool = b;
	}

	///<summary>
	/// 是否开启debug模式
	///</summary>

	public static void enabledDebug (bool b)
	{
		// Disabling also calls WriteLog.unRegisterLogCallback. Enabling only sets the two flags
		// back to true and calls no register method.
		SandyDebug.Log ("enabledDebug", b);
		if (!b) {
			SandyDebug.enabled = false;
			ProfilerPanel.profile.enabled = false;
			WriteLog.unRegisterLogCallback ();
		} else {
			SandyDebug.enabled = true;
			ProfilerPanel.profile.enabled = true;
		}
	}

    /// <summary>
    /// 刷新 SharedObject 位置 ，一定要注意roleid唯一性！！  后台是从服务器开始划分的
    /// </summary>
    /// <param name="roleid">Roleid.</param>
    /// <param name="serverid">Serverid.</param>
    public static void reflashSharedobject (string roleid, string serverid)
	{

		// Joins five parts with underscores; for example, product code P, PC c, SSF s, role 1001
		// and server 7 give "P_c_s_1001_7". The key stays unchanged until the next call.
		SharedObject.sharedObjectKey = SandyCore.clientVersion.PRODUCTCODE + "_" + SandyCore.clientVersion.PC + "_" + SandyCore.clientVersion.SSF + "_" + roleid + "_" + serverid;


	}

	public static string getSharedobjectKey ()
	{
	
		return SharedObject.sharedObjectKey;
	}

	/// <summary>
	/// 添加图集的常驻列表，不会被释放
	/// </summary>
	/// <param name="s">名字的列表 s1|s2</param>
	public static void addCommonAtlas (string s)
	{
		UGUIstatistics.addCommonAtlas (s);
	}

	
	/// <summary>
	/// 日志上传Bugly平台
	/// </summary>
	/// <param name="s">内容</param>
	public static void buglyReport (string s)
	{
		if (SandyDebug.bugly) {
			// Sends the same text as all three report arguments, and does nothing while
			// SandyDebug.bugly is false.
			BuglyAgent.ReportException (s, s, s);
		}
	}

	
	/// <summary>
	/// 注册常驻场景 不会被销毁
	/// </summary>
	/// <param name="sc">Sc.</param>
	public static void registerScene (string sc, bool noDel = false)
	{
		ResManager.registerScene (sc, noDel);
	}

	/// <summary>
	/// 反注册 场景
	/// </summary>
	/// <param name="sc">Sc.</param>
	public static void unRegsterScene (string sc)
	{
		ResManager.unRegsterScene (sc);
	}

	/// <summary>
	///游戏触屏开关 无论。。还是滚动条 都不能滑动
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public static void setTouchEnabled (bool b)
	{
		SandyGame.touchEnabled = b;
    }

    /// <summary>
    /// 登陆地址
    /// </summary>
    public static string getLoginUrl ()
	{
		return SandyServices.loginURL;
	}
	
	/// <summary>
	/// 设置当前场景名
	/// </summary>
	/// <param name="s">S.</param>
	public static void setCurrentScene (string s)
	{
		// The scene name is stored before any tween cleanup.
		SandyEngConfig.currentScene = s;
		
		// KillAll runs only when no tween is currently playing. It then removes the idle ones,
		// such as paused tweens, with complete set to false, so their end states are not applied.
		if (DOTween.TotalPlayingTweens () == 0) {	
			DOTween.KillAll (false);
		}
	}
	/// <summary>
	/// 设置gc开关  android 下面 垃圾回收会导致明显卡顿，  系统差距很大，可以先关，检测一段时间再开
	/// </summary>
	/// <param name="s">S.</param>
	public static void set_gc_enabled (bool b)
	{
		SandyDebug.Log ("set_gc_enabled", b);
		GC.gc_enabled = b;
	}
	#region write and read file log  可以直接读写文本 ,会压缩后存储来节省磁盘

	
	/// <summary>
	/// 写入字符串 chat专用，目标是用来保存聊天记录，暂时存放在 chat文件夹下
	/// </summary>
	/// <param name="path">Path.</param>
	/// <param name="txt">Text.</param>
	public static void writeChatLog (string path, string txt)
	{
		// Starts the writer thread before its queue is used at the end of this method.
		ThreadManager.Instance ().startWriteLog3 ();
		SandyIO.createDirectory (SandyLuaUtil.getCachePath () + "/img/chat/");
		// For example, "1001_7" becomes cachePath + "/img/chat/1001_7.txt", the same path
		// readChatLog builds.
		path = SandyLuaUtil.getCachePath () + "/img/chat/" + path + ".txt";
		ThreadManager.Instance ().writeLogThread3.pushLog (path, txt);
		SandyDebug.Log ("writeChatLog", path);
	}

	/// <summary>
	/// 读取聊天记录 同步非异步
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="path">Path.</param>
	public static string readChatLog (string path)
	{
		// Returns an empty string for a missing file. It also returns an empty string for any read
		// or decompression error, which is only logged as a warning, so callers cannot tell an
		// empty log from a missing or corrupt one.
		path = SandyLuaUtil.getCachePath () + "/img/chat/" + path + ".txt";
		if (!SandyIO.exitFile (path)) {
			return string.Empty;
		}
		try {
			SandyDebug.Log ("readChatLog", path);
			string s1 = string.Empty;
			FileStream fileStream = new FileStream (path, FileMode.Open, FileAccess.Read);
			// Content is gunzipped, so only files written in gzip form can be read back.
			GZipStream GZ = new GZipStream (fileStream, CompressionMode.Decompress);
			StreamReader writer = new StreamReader (GZ);
			s1 = writer.ReadToEnd ();
			writer.Close ();
			GZ.Close ();
			fileStream.Close ();
			return s1;
			
		} catch (Exception e) {
			SandyDebug.LogWarning (e);
		}

		return string.Empty;
	}

    /// <summary>
    /// 废弃  旧接口 不好用
    /// </summary>
    /// <param name="path"></param>
    /// <param name="txt"></param>
    public static void writeTxtLog (string path, string txt)
	{
		SandyIO.createDirectory (SandyLuaUtil.getCachePath () + "/img/txt/");
		
		path = SandyLuaUtil.getCachePath () + "/img/txt/" + path + ".txt";
		SandyDebug.Log ("writeTxtLog", path);
		
		try {
			// FileMode.Create truncates an existing file, so each call replaces the earlier text
			// rather than appending to it.
			FileStream fileStream = new FileStream (path, FileMode.Create, FileAccess.ReadWrite);
			GZipStream GZ = new GZipStream (fileStream, CompressionMode.Compress);
			StreamWriter writer = new StreamWriter (GZ);
			writer.Write (txt);
			// The writer is closed first so its buffered text is flushed into the gzip stream
			// before that stream writes its trailer; the later closes then act on streams that are
			// already closed.
			writer.Close ();
			GZ.Close ();
			fileStream.Close ();
		} catch (Exception e) {
			SandyDebug.LogWarning (e);
		}
	}

	/// <summary>
	/// 同上
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="path">Path.</param>
	public static string readTxtLog (string path)
	{
		// Mirror of readChatLog for the txt folder: a missing file and a failed read both return
		// an empty string.
		path = SandyLuaUtil.getCachePath () + "/img/txt/" + path + ".txt";
		if (!SandyIO.exitFile (path)) {
			return string.Empty;
		}
		try {

			SandyDebug.Log ("readTxtLog", path);
			string s1 = string.Empty;
			FileStream fileStream = new FileStream (path, FileMode.Open, FileAccess.Read);
			GZipStream GZ = new GZipStream (fileStream, CompressionMode.Decompress);
			StreamReader writer = new StreamReader (GZ);
			s1 = writer.ReadToEnd ();
			writer.Close ();
			GZ.Close ();
			fileStream.Close ();
			return s1;
		} catch (Exception e) {
			SandyDebug.LogWarning (e);
		}

		return string.Empty;
	}
	#endregion

	/// <summary>
	/// PC版 文本 复制到 粘贴板 调试用
	/// </summary>
	/// <param name="s">S.</param>
	public static void copyToClipbroad (string s)
	{
		// On non-PC platforms this does nothing. On PC, selecting all text in a TextEditor and
		// calling Copy places the string on the system clipboard.
		if (ToolUtils.isPC ()) {
			TextEditor _clipBoard = new TextEditor ();
			_clipBoard.text = s;
			_clipBoard.SelectAll ();
			_clipBoard.Copy ();
		}
	}

	/// <summary>
	///强制  同步加载  小程序专用
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public static void forceLoad_noAsync (bool b)
	{
		loadNoAsync = b;
	}

	/// <summary>
	///获得游戏对象节点
	/// </summary>
	/// <returns>The hierarchy.</returns>
	/// <param name="obj">Object.</param>
	public static string GetHierarchy (GameObject obj)
	{
		return UGUITools.GetHierarchy (obj);
	}
	
	/// <summary>
	/// 获得当前选中游戏对象 的路径
	/// </summary>
	/// <returns>The hierarchy.</returns>
	public static string GetCurrentHierarchy ()
	{
        // Requires EventSystem.current to be set. A UI-selected object takes priority; otherwise
        // the object under a single pointer is used.
        GameObject obj = null;

        if (EventSystem.current.currentSelectedGameObject != null)
        {
            obj = EventSystem.current.currentSelectedGameObject;
        }
        else
        {
            obj = SandyInputManager.OnePointColliderObject();
        }
        // Double quotes are stripped from the hierarchy path before it is returned.
        return UGUITools.GetHierarchy(obj).Replace("\"", string.Empty);
    }

	/// <summary>
	/// Frame number of the last report sent with an empty scene argument; used to throttle those
	/// reports.
	/// </summary>
	static int reportFrame = 0;

	public static void report (string s1, string s2, string s3, string s4, string s5, string s6)
	{

		// Only reports with a null or empty s4 are throttled. For example, with reportFrame 100, a
		// call at frame 103 (gap 3) is dropped, while a call at frame 105 is sent and sets
		// reportFrame to 105. Reports with a non-empty s4 are always sent and leave reportFrame
		// unchanged.
		if (string.IsNullOrEmpty (s4)) {
			if (Time.frameCount - reportFrame < 5) {
				return;
			}
			reportFrame = Time.frameCount;
		}

		// Starts the HTTP sender thread before the request is queued on it below.
		ThreadManager.Instance ().startSendHttp ();

		
		SandyDebug.Log ("++++", s3);
		IDictionary<string, string> d1 = new Dictionary<string,string> ();

		d1 ["m"] = "clientClick";
		d1 ["productId"] = SandyCore.packclientVersion.PRODUCTID;
		d1 ["serverId"] = s1;
		d1 ["roleId"] = s2;
		d1 ["location"] = s3;
		d1 ["scene"] = s4;
		d1 ["bStep"] = s5;
		d1 ["sStep"] = s6;

		// The target URL and the submit type travel inside the same dictionary as the report
		// fields.
		d1 ["url"] = SandyCore.httpVersion.crash_domain + "/report/gam/gather.do";
		d1 ["submitType"] = "post";

		ThreadManager.Instance ().sendHttp.pushLog (d1);


	}



	
	/// <summary>
	/// 立即加载 ab的开关
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public static void setAssetBundleLoad (bool b)
	{
		AssetBundleLoadQueue.immCall = b;
	}
	
	public static UIAtlas getAtlas (string at)
	{
		
		return SandyThemeManager.getAtlas (at);
	}
	
	/// <summary>
	/// Splits at the last dot: "common.btn_ok" gives atlas "common" and sprite "btn_ok", and
	/// "a.b.c" gives atlas "a.b" and sprite "c". With no dot, the whole string is the atlas name
	/// and the sprite name is empty. Returns null when the atlas is not found.
	/// </summary>
	public static Sprite getSpite (string _ss)
	{
		string atlasName = _ss;
		string sprite = string.Empty;
		
		if (atlasName.LastIndexOf (".") != -1) {
			sprite = atlasName.Substring ((atlasName.LastIndexOf (".") + 1));
			atlasName = atlasName.Substring (0, atlasName.LastIndexOf ("."));
		}
		
		UIAtlas atlas = SandyThemeManager.getAtlas (atlasName);
		
		if (atlas == null) {
			return null;
		}
		
		return atlas.getSprite (sprite);
	}
	
	
	
	private static void logSocket ()
	{
		
	}
	
	/// <summary>
	/// 生成发送的类 ，写好的PB再客户端已经进行了封包处理
	/// </summary>
	/// <returns>The socket send data proxy.</returns>
	/// <param name="msg">Message.</param>
	/// <param name="msgBackCode">Message back code.</param>
	public static SandySocketSendDataProxy getSocketSendDataProxy (short msg, short msgBackCode = 0)
	{ 
		
		return SandySocketManager.getSocketSendData (msg, msgBackCode);
		
	}

	/// <summary>
	/// 生成接受类  负责解包处理
	/// </summary>
	/// <returns>The socket receive data proxy.</returns>
	/// <param name="buf">Buf.</param>
	public static SandySocketReceiveDataProxy createSocketReceiveDataProxy (ByteArray buf)
	{
		
		// When byteArrayData_flag2 is set, the first pooled proxy is cleared, removed from the
		// pool and reused; otherwise, or when the pool is empty, a new proxy is created.
		SandySocketReceiveDataProxy d = null;
		if (SandyCore.byteArrayData_flag2) {
			if (SandySocketManager.cacheRecSockets.Count > 0) {
				d = (SandySocketManager.cacheRecSockets [0] as SandySocketReceiveDataProxy);
				d.clear ();
				SandySocketManager.cacheRecSockets.RemoveAt (0);
			} else {
				d = new SandySocketReceiveDataProxy ();
			}
			
		} else {
			
			d = new SandySocketReceiveDataProxy ();
		}
		
		
		d.setByteArray (buf);
           
		// The three short reads and one byte read run in a fixed order on the buffer; changing
		// their order or count shifts every field read after them.
		d.addShortData ();
		d.addShortData ();
		d.addShortData ();
		d.addByteData2 ();
		
		return d;
	}
	
	/// <summary>
	/// 发送到 主 通道
	/// </summary>
	/// <returns><c>true</c>, if main socket data proxy was sended, <c>false</c> otherwise.</returns>
	/// <param name="d">The D.</param>
	public static bool sendMainSocketDataProxy (SandySocketSendDataProxy d)
	{
		// Returns false without sending when no main socket manager exists or it is not connected.
		// If byteArrayData_flag is set, the proxy is then cleared and put into the send pool, so
		// it is not resent, and the caller must not keep using it.
		if (SandyCore.mainSocketManager == null) {
			if (SandyCore.byteArrayData_flag) {
				d.clear ();
				SandySocketManager.cacheSendSockets.Add (d);
			}
			
			return false;
		}
		
		if (!SandyCore.mainSocketManager.isConneted ()) {
			if (SandyCore.byteArrayData_flag) {
				d.clear ();
				SandySocketManager.cacheSendSockets.Add (d);
			}
			
			return false;
		}
		
		SandyCore.mainSocketManager.sendDataProxy (d);
		return true;
	}
	
	
	/// <summary>
	/// 发送給 聊天 通道
	/// </summary>
	/// <returns><c>true</c>, if chat socket data proxy was sended, <c>false</c> otherwise.</returns>
	/// <param name="d">The D.</param>
	public static bool sendChatSocketDataProxy (SandySocketSendDataProxy d)
	{
		// Same rules as sendMainSocketDataProxy, applied to the chat socket manager.
		if (SandyCore.chatSocketManager == null) {
			if (SandyCore.byteArrayData_flag) {
				d.clear ();
				SandySocketManager.cacheSendSockets.Add (d);
			}
			return false;
		}
		
		if (!SandyCore.chatSocketManager.isConneted ()) {
			if (SandyCore.byteArrayData_flag) {
				d.clear ();
				SandySocketManager.cacheSendSockets.Add (d);
			}
			return false;
		}
		
		SandyCore.chatSocketManager.sendDataProxy (d);
		return true;
	}
	
	
	public static void addServerInterfaceLua (object tab, string tabname)
	{
		// The cast uses "as", so an argument that is not a LuaTable arrives as null.
		ServerCodeCollection.addServerInterfaceLua (tab as LuaTable, tabname);
	}
	
	///<summary>
	///追加处理包体的  进入解析体 
	///<p>tab 为进入解析包的表名</p>
	///<p>tabname 自动拼接 Parser如 Parser.Common.CommonParser</p>
	///</summary>
	public static void addParserServerCodeLua (object tab, string tabname)
	{
		ServerCodeCollection.addParserServerCodeLua (tab as LuaTable, tabname);
	}
	#region TCP相关接口
	
	//连接
	public static void connectGameSocket (string url, int port)
	{
		GameSocket.Instance ().connectGameSocket (url, port);
	}
	
	//关闭
	public static void closeGameSocket ()
	{
		
		GameSocket.Instance ().closeGameSocket ();
		
	}
	
	//注销
	public static void disposeGameSocket ()
	{
		GameSocket.Instance ().disposeGameSocket ();
	}
	
	//检测
	public static bool isGameSocketConnect ()
	{
		return GameSocket.Instance ().isGameSocketConnect ();
	}

	#endregion

	
	
	#region 聊天通道socket相关接口
	
	//连接socket
	public static void connectChatSocket (string url, int port)
	{
		ChatSocket.Instance ().connectChatSocket (url, port);
	}
	
	//关闭socket
	public static void closeChatSocket ()
	{
		ChatSocket.Instance ().closeChatSocket ();
	}
	//注销 socket
	public static void disposeChatSocket ()
	{
		ChatSocket.Instance ().disposeChatSocket ();
	}
	//检测socket是否关闭
	public static bool isChatSocketConnect ()
	{
		return ChatSocket.Instance ().isChatSocketConnect ();
	}

	#endregion
	
	#region 主通道socket 相关接口

	//设置连接后的key
	public static void setGameSocketKey (byte[] bytes)
	{
		// The key is applied only if a game socket already exists; otherwise it is silently
		// dropped, so this must be called after the socket is created.
		if (GameSocket.Instance ().getGameSocket () != null) {
			GameSocket.Instance ().getGameSocket ().setKey (bytes);
			
		}
	}
	#endregion

	#region 事件机制相关接口
	/// <summary>
	/// 监听Lua事件
	/// </summary>
	/// <param name="evtName">事件名称</param>
	/// <param name="callback">回调函数</param>
	/// <param name="sign">签证，用于移除事件</param>
	public static void listenerAppEvent (string evtName, SandyEvent.EventCallback callback, string sign)
	{
		// If SandyCore.game is not yet set, the listener is silently not registered; this overload
		// takes a delegate, and the next one takes an int callback handle.
		if (SandyCore.game == null) {

			return;
		}
		SandyCore.game.addEventListener (evtName, callback, sign);
		
	}
	
	public static void listenerAppEvent (string evtName, int callback, string sign)
	{
		if (SandyCore.game == null) {

			return;
		}
		SandyCore.game.addEventListener (evtName, callback, sign);
		
	}
	
	//移除事件
	public static void removeAppEvent (string evtName, SandyEvent.EventCallback callback, string sign)
	{
		
		// Unlike listenerAppEvent, this has no null check on SandyCore.game, so it expects the
		// game to exist; the same applies to the remove-all and dispatch methods below.
		SandyCore.game.removeEventListener (evtName, callback, sign);
		
	}
	public static void removeAppEvent (string evtName, int callback, string sign)
	{
		
		SandyCore.game.removeEventListener (evtName, callback, sign);
		
	}

	
	/// <summary>
	/// 移除同一个域名下所有的事件监听
	/// </summary>
	/// <param name="sign">签证</param>
	public static void removeAllAppEventByDomain (string sign)
	{
		SandyCore.game.removeAllAppEventByDomain (sign);
		
	}
	
	//发送事件
	public static void sendAppEvent (SandyEvent evt)
	{
		SandyCore.game.dispatchEvent (evt);
	}

	#endregion


	
	/// <summary>
	/// 建立声音节点
	/// </summary>
	/// <returns>The audio source.</returns>
	public static SandySound addAudioSource ()
	{
		// Each call creates a new child of SandyCore.soundObj with its own SandySound and
		// AudioSource; nothing is cached or reused.
		GameObject go = new GameObject ();
		SandyUITools.addChild (go, SandyCore.soundObj, true);
		SandySound ss = go.AddComponent <SandySound> ();
		ss.audioSc = go.AddComponent <AudioSource> ();
		// playOnAwake is turned off so the source stays silent until it is played explicitly.
		ss.audioSc.playOnAwake = false;
		
		return ss;
	}
	
	
	
	
	#region 鼠标控制器
	/// <summary>
	/// Shared holder object, created lazily by addMouseControl and named "mouseControl"; it has no
	/// parent.
	/// </summary>
	protected static GameObject mouseControl;
	
	private static void addMouseControl ()
	{
		// Unity's overloaded null check also treats a destroyed object as null, so a holder that
		// has been destroyed is created again.
		if (mouseControl != null) {
			return;
		}
		if (mouseControl == null) {
			mouseControl = new GameObject ();
			mouseControl.name = "mouseControl";
		}
		
	}

	/// <summary>
	/// 有鼠标滚轮的设备  滚动对镜头拉伸
	/// </summary>
	/// <returns>The mouse scale.</returns>
	private static MouseScale mouseScale;
	
	/// <summary>
	/// Returns the cached component if it is still alive. Otherwise it reuses an existing
	/// MouseScale on the holder, and only adds one when none exists, so this path never puts two on
	/// the same object.
	/// </summary>
	public static MouseScale addMouseScale ()
	{
		addMouseControl ();
		
		if (mouseScale != null) {
			return mouseScale;
		}
		
		mouseScale = mouseControl.GetComponent<MouseScale> ();
		
		if (mouseScale != null) {
			return mouseScale;
		}
		
		mouseScale = mouseControl.AddComponent<MouseScale> ();
		
		return mouseScale;
	}
	///<summary>
	///有鼠标滚轮的设备 按键对镜头位置的控制  将弃用
	///</summary>
	private static MouseOrbit mouseOrbit;
	
	/// <summary>
	/// Works on SandyCore.battleMiddleCam rather than the mouse holder. An existing MouseOrbit is
	/// returned with its current enabled state, while a newly added one starts disabled.
	/// </summary>
	public static MouseOrbit addMouseOrbit ()
	{
		
		if (mouseOrbit != null) {
			return mouseOrbit;
		}
		
		mouseOrbit = SandyCore.battleMiddleCam.gameObject.GetComponent <MouseOrbit> ();
		
		if (mouseOrbit != null) {
			return mouseOrbit;
		}

        mouseOrbit = SandyCore.battleMiddleCam.gameObject.AddComponent<MouseOrbit>();
		mouseOrbit.enabled = false;
		
		return mouseOrbit;
	}
	
	private static DepthOfField depthField;
	
	/// <summary>
	/// A DepthOfField already on the camera is disabled before it is returned. A newly added one
	/// keeps its default enabled state. Either way, it is cached for later calls.
	/// </summary>
	public static DepthOfField addDepthOfField ()
	{
		if (depthField == null) {
			depthField = SandyCore.battleMiddleCam.gameObject.GetComponent <DepthOfField> ();
			
			if (depthField != null) {
				depthField.enabled = false;
				return depthField;
			}
			depthField = SandyCore.battleMiddleCam.gameObject.AddComponent <DepthOfField> ();
		}
		
		
		return depthField;
	}
	
	
	#endregion
	
	
	/// <summary>
	///从全局 ab管理器 扣出对应的 GameObject
	/// </summary>
	/// <returns>The asset bundle.</returns>
	/// <param name="dat">Dat.</param>
	public static GameObject getAssetBundle (ResTempData dat)
	{
		
		// Returns null when the resource is unknown, or when it has neither a loaded object nor a
		// bundle asset under dat.assetId.
		ResData RESDAT = ResManager.getRes (dat);
		
		if (RESDAT == null) {
			return null;
		}
		
		UnityEngine.Object go = RESDAT.u3dObj;
		
		if (go == null) {
			if (RESDAT.getAsset () != null)
				go = RESDAT.getAsset ().LoadAsset (dat.assetId);
			if (go == null) {
				return null;
			}
		}

		// Every call returns a new instance, and the caller owns it. If the asset is not a
		// GameObject, the "as" cast yields null.
		return UnityEngine.Object.Instantiate (go) as GameObject;
		
	}
	
	/// <summary>
	/// 返回数据command
	/// </summary>
	/// <returns>The receive socket data command.</returns>
	public static SandyCommand getReceiveSocketDataCommand ()
	{
		
		return GameModelLocator.Instance ().getReceiveSocketDataCommand ();
	}
	
	
	public static int record1_tot = 0;

	public static void record1 ()
	{
		// Only ever incremented here; nothing in this class resets it.
		record1_tot++;
	}

    /// <summary>
    /// 设定动态表情
    /// </summary>
    /// <param name="k"></param>
    /// <param name="v"></param>
    public static void setFace (string k, string v)
	{
		ChatFaceManager.setFace (k, v);
	}

	public static void removeAllCompItewByScene ()
	{
		SandyContainerCompItem.removeAllByScene ();
	}

	public static void setUpdateTotal (int n1, int n2, int n3)
	{
		SandyCompRenderQueue.setUpdateTotal (n1, n2, n3);
	}

	/// <summary>
	/// All exceptions are swallowed. Only errors whose text contains the lowercase word "denied"
	/// are reported to the SDK's storage-error handler, and only when an SDK instance exists.
	/// </summary>
	public static void createDirectory (string ph)
	{
		try {
			SandyIO.createDirectory (ph);
		} catch (System.Exception e) {
			if (e.ToString().IndexOf ("denied") != -1) {
				if (GameMain.Instance().getSDK() != null) {
					GameMain.Instance().getSDK().proxyErrorStorage();
				}
			}
		}
	}

	/// <summary>
	/// 启动步骤上报，只上报比已记录的最大步骤更大的步骤
	/// </summary>
	/// <param name="nStep">步骤</param>
	public static void gameStartReport (int nStep)
	{
		// The -1 sentinel means the stored maximum has not yet been read, so PlayerPrefs is read
		// once, on the first call.
		if (nReportMaxStep < 0) {
			nReportMaxStep = PlayerPrefs.GetInt (report_max_step_key, 0);
		}

		// Only strictly larger steps pass. For example, with 3 stored, steps 2 and 3 are ignored,
		// while step 5 is saved and reported, which keeps the value across restarts.
		if (nStep <= nReportMaxStep) {
			SandyDebug.Log ("=== gameStartReport ===", " nReportMaxStep : ", nReportMaxStep, " nStep : ", nStep);
			return;
		}

		nReportMaxStep = nStep;
		PlayerPrefs.SetInt (report_max_step_key, nStep);
		SandyDebug.Log ("=== gameStartReport ===", " nStep : ", nStep);
		ElviLix.CollectionManager.StartupCollection.Report (nStep);
	}

	/// <summary>
	/// 网络异常上报
	/// </summary>
	public static void gameNetworkExceptionReport (int errorCode, string errorInfo, string errorUrl)
	{
		SandyDebug.Log ("=== gameNetworkExceptionReport ===", " errorCode : ", errorCode, " errorInfo : ", errorInfo, " errorUrl : ", errorUrl);
		// The error fields are assigned on the shared collection object immediately before Report
		// is called.
		ElviLix.CollectionManager.ExceptionCollection.ErrorCode = errorCode;
		ElviLix.CollectionManager.ExceptionCollection.ErrorInfo = errorInfo;
		ElviLix.CollectionManager.ExceptionCollection.ErrorUrl = errorUrl;
		ElviLix.CollectionManager.ExceptionCollection.Report ();
	}

	/// <summary>
	/// 游戏行为异常上报
	/// </summary>
	public static void gameGameBehaviourExceptionReport (string exceptionType, int errorCode, string errorUrl, string errorInfo, string extraParam)
	{
		SandyDebug.Log ("=== gameGameBehaviourExceptionReport ===", " exceptionType : ", exceptionType, " errorCode : ", errorCode, " errorUrl : ", errorUrl);
		ElviLix.CollectionManager.GameBehaviourExceptionCollection.ErrorCode = errorCode;
		ElviLix.CollectionManager.GameBehaviourExceptionCollection.ErrorUrl = errorUrl;
		ElviLix.CollectionManager.GameBehaviourExceptionCollection.ErrorInfo = errorInfo;
		ElviLix.CollectionManager.GameBehaviourExceptionCollection.ExtraParam = extraParam;
		ElviLix.CollectionManager.GameBehaviourExceptionCollection.Report (exceptionType);
	}

	/// <summary>
	/// 自定义行为上报
	/// </summary>
	public static void gameCustomBehaviourReport (int eventId, string belmeraId, string extraParam = "", string moduleId = "", string buttonId = "")
	{
		// Every call assigns all three optional values, so an omitted argument overwrites the
		// earlier value with an empty string; the same holds in gameFullBehaviourReport.
		SandyDebug.Log ("=== gameCustomBehaviourReport ===", " eventId : ", eventId, " belmeraId : ", belmeraId);
		ElviLix.CollectionManager.GameBehaviourCustomCollection.ButtonId = buttonId;
		ElviLix.CollectionManager.GameBehaviourCustomCollection.ModuleId = moduleId;
		ElviLix.CollectionManager.GameBehaviourCustomCollection.ExtraParam = extraParam;
		ElviLix.CollectionManager.GameBehaviourCustomCollection.Report (eventId, belmeraId);
	}

	/// <summary>
	/// 全量行为上报
	/// </summary>
	public static void gameFullBehaviourReport (int eventId, string moduleId = "", string buttonId = "", string extraParam = "")
	{
		SandyDebug.Log ("=== gameFullBehaviourReport ===", " eventId : ", eventId, " moduleId : ", moduleId);
		ElviLix.CollectionManager.GameBehaviourFullCollection.ModuleId = moduleId;
		ElviLix.CollectionManager.GameBehaviourFullCollection.ButtonId = buttonId;
		ElviLix.CollectionManager.GameBehaviourFullCollection.ExtraParam = extraParam;
		ElviLix.CollectionManager.GameBehaviourFullCollection.Report (eventId);
	}

	/// <summary>
	/// 设置角色实名认证状态
	/// </summary>
	public static void SetRoleRealNameAuth (string strAuthStatus)
	{
		SDKEventManager.SetRoleRealNameAuth (strAuthStatus);
	}

	public static int loadServerListError = 1;
	public static bool SandyImage_b1 = true;
	public static string playerName = string.Empty;
	/// <summary>
	/// -1 marks "not yet loaded from PlayerPrefs"; after the first call it holds the highest step
	/// reported.
	/// </summary>
	private static int nReportMaxStep = -1;
	/// <summary>
	/// PlayerPrefs key under which gameStartReport stores the highest reported step.
	/// </summary>
	private static string report_max_step_key = "report_max_step_key";
	public static int scroll_update_n = 5;
}
