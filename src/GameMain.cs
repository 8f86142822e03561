using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Controller of scene "main". It makes the app-wide services (the event hub, worker threads, logs,
/// the frame-rate panel) and, once Loading and SandyUIRoot have started, sets up the core and the
/// socket model, puts the loading view from the login bundle under the UI root and, when that view
/// has started, shows it and starts the loading chain (Loading.startGame). Every frame it runs what
/// has no frame of its own: the queue that ends the Lua unpacking (Loading1.delDictQueue), the
/// timers, the swipe check, the render, dispose and resource queues and the GC schedule.
/// At the end of loading Lua is started (StartLuaLoading) and the main module (mainLua) is
/// required; its global function of the same name is then called when it has one.
/// </summary>
public class GameMain : SandyMonoBehaviour
{
    /// <summary>
    /// Set by Loading.Start and SandyUIRoot.Start; both are needed before the game starts.
    /// </summary>
    public static bool s_StartupManagerStart = false;
    public static bool s_UIRootStart = false;

    /// <summary>
    /// Name of the loading view in the login bundle (GameLoading.dengluAB). Its clone is found by
    /// SandyUIRoot as "uiLoadingLogin(Clone)".
    /// </summary>
    public static string loadingViewName = "uiLoadingLogin";

    /// <summary>
    /// Components each render queue handles per frame before Lua sets its own numbers.
    /// </summary>
    public static int renderQueueTotal = 20;

    private static GameMain s_GameMain = null;

    /// <summary>
    /// The Lua module run when the game is entered.
    /// </summary>
    public string mainLua = "Main";

    /// <summary>
    /// The loading (login) view made from the login bundle; null until it exists.
    /// </summary>
    public GameObject m_sceneGO;

    /// <summary>
    /// Set when the game was entered before the login view existed: the main Lua then runs once
    /// the view is up.
    /// </summary>
    public bool enterGameAfterLoadDenglu = false;

    /// <summary>
    /// The repair panel, when the scene has one.
    /// </summary>
    public GameuiPanel gameuiPanel;

    /// <summary>
    /// Real-time shadows of the scene cameras on PC (SandyShadowComp).
    /// </summary>
    public bool bRealTimeShadowCamera = false;

    private bool m_coreInited = false;
    private bool m_gameStarted = false;
    private bool m_mainLuaLoaded = false;

    public static GameMain Instance()
    {
        return s_GameMain;
    }

    void Awake()
    {
        s_GameMain = this;
        if (SandyCore.game == null)
        {
            SandyCore.game = new SandyGame();
        }
        // The UI root is needed before its own Start, where the popup containers go under it.
        if (SandyCore.uiRoot == null)
        {
            SandyCore.uiRoot = FindObjectOfType<SandyUIRoot>();
        }
        SandyEngConfig.getGame = getGame;
        SandyEngConfig.getUIRoot = getUIRoot;
        SandyEngConfig.getGameSocket = getGameSocket;
        SandyEngConfig.getChatSocket = getChatSocket;
        // Frame budgets of the render queue until Lua sets its own (SandyLuaIO.setUpdateTotal): a
        // budget of 0 would keep queued components waiting for ever.
        SandyCompRenderQueue.setUpdateTotal(renderQueueTotal, renderQueueTotal, renderQueueTotal);
        // The shared UI materials (grey, dissolve, no depth test) that the components switch to.
        UIMaterialManager.instance.init();
        if (ProfilerPanel.profile == null)
        {
            gameObject.AddComponent<ProfilerPanel>();
        }
        ThreadManager.Instance().init();
        WriteLog.run();
        WriteLog.registerLogCallback();
    }

    void Start()
    {
        if (started)
        {
            return;
        }
        startMono();
        trace("GameMain start");
    }

    void Update()
    {
        if (!m_coreInited && s_StartupManagerStart && s_UIRootStart)
        {
            initCore();
        }
        else if (m_coreInited && !m_gameStarted)
        {
            startGame();
        }

        if (Loading1.delDictQueue != null)
        {
            Loading1.delDictQueue.Update();
        }
        TimeManager.Instance().Update();
        SandyInputManager.Instance().Update();
        SandyCompRenderQueue.Update();
        UIMaterialManager.instance.update();
        SandyMonoBehCache.Update();
        ResManager.resUpdate();
        GC.startCheck();
    }

    void OnApplicationQuit()
    {
        ThreadManager.Instance().close();
    }

    private static SandyGame getGame()
    {
        return SandyCore.game;
    }

    private static ISandyUIRoot getUIRoot()
    {
        return SandyCore.uiRoot;
    }

    private static SandySocketManager getGameSocket()
    {
        return SandyCore.mainSocketManager;
    }

    private static SandySocketManager getChatSocket()
    {
        return SandyCore.chatSocketManager;
    }

    /// <summary>
    /// Loading and the UI root are up: core objects, the socket model and the loading view.
    /// </summary>
    private void initCore()
    {
        m_coreInited = true;
        trace("GameMain initCore");
        if (SandyCore.uiRoot == null)
        {
            SandyCore.uiRoot = SandyUIRoot.Instance();
        }
        // The resource scenes (and their load modes) before any load; when resources come from the
        // shared bundle (SandyCore.loadResoucesFromAB), the one GameLoading loaded is indexed.
        ResManager.init();
        SandySceneEnum.init();
        if (SandyCore.loadResoucesFromAB && GameLoading.resshared != null)
        {
            ResManager.setResoucesAB(GameLoading.resshared);
        }
        SandyCore.instance.initAll();
        GameModelLocator.Instance().init();

        GameObject prefab = null;
        if (GameLoading.dengluAB != null)
        {
            prefab = GameLoading.dengluAB.LoadAsset(loadingViewName, typeof(GameObject)) as GameObject;
        }
        if (prefab == null)
        {
            SandyDebug.LogError("loading view not find", loadingViewName);
            return;
        }
        GameObject go = Instantiate(prefab);
        go.name = loadingViewName + "(Clone)";
        SandyUITools.addChild(go, SandyUIRoot.Instance().gameObject);
        m_sceneGO = go;
    }

    /// <summary>
    /// Once the loading view has started: show it and start loading.
    /// </summary>
    private void startGame()
    {
        if (m_sceneGO == null)
        {
            return;
        }
        UILoading view = m_sceneGO.GetComponent<UILoading>();
        if (view == null || !view.started)
        {
            return;
        }
        m_gameStarted = true;
        SandyUIRoot.Instance().showUILoading();
        Loading.Instance().startGame();
        if (enterGameAfterLoadDenglu)
        {
            loadMainLua();
        }
    }

    private UILoading getUILoading()
    {
        if (SandyUIRoot.Instance() == null)
        {
            return null;
        }
        return SandyUIRoot.Instance().getUILoading();
    }

    public void setUILoadingProgress(float f, bool tween, float time)
    {
        UILoading v = getUILoading();
        if (v != null)
        {
            v.setProgress(f, tween, time);
        }
    }

    public void addUILoadingInfo(string s, bool stopTweenBool)
    {
        UILoading v = getUILoading();
        if (v != null)
        {
            v.addInfo(s, stopTweenBool);
        }
    }

    /// <summary>
    /// The download line chosen on the loading view, -1 for none.
    /// </summary>
    public int getSelectXianLuIndex()
    {
        UILoading v = getUILoading();
        if (v == null)
        {
            return -1;
        }
        return v.getSelectIndex();
    }

    public SDK getSDK()
    {
        return GameLoading.sdk;
    }

    /// <summary>
    /// The crash reporter gets the app version; Lua reports reach it from now on.
    /// </summary>
    public void initBugly()
    {
        BuglyAgent.appver = SandyCore.packclientVersion.APPVERSION;
        SandyDebug.bugly = true;
        trace("initBugly", SandyVer.getBuglyId(), BuglyAgent.appver);
    }

    /// <summary>
    /// The loading pictures are no longer shown: they are unloaded.
    /// </summary>
    public void delBg_1()
    {
        if (GameLoading.pic_set_n > 0)
        {
            TimeManager.Instance().clearInterval(GameLoading.pic_set_n);
            GameLoading.pic_set_n = 0;
        }
        foreach (Texture t in GameLoading.pic_caches.Values)
        {
            try
            {
                Resources.UnloadAsset(t);
            }
            catch (Exception)
            {
            }
        }
        GameLoading.pic_caches.Clear();
    }

    /// <summary>
    /// Lua is made ready to run: in builds that skip lua.zip nothing has started it yet, and the
    /// stock require serves the scripts.
    /// </summary>
    public void StartLuaLoading()
    {
        if (SandyEngConfig.luaInit)
        {
            return;
        }
        trace("StartLuaLoading");
        LuaScriptMgr.Instance.Init();
        LuaScriptMgr.Instance.loadLuas();
    }

    /// <summary>
    /// Runs the main Lua module once.
    /// </summary>
    public void loadMainLua()
    {
        if (m_mainLuaLoaded)
        {
            return;
        }
        m_mainLuaLoaded = true;
        enterGameAfterLoadDenglu = false;
        StartLuaLoading();
        trace("loadMainLua", mainLua);
        try
        {
            LuaState L = LuaScriptMgr.Instance.getLuaStateNew();
            L.Require(mainLua);
            LuaScriptMgr.Instance.CallLuaFunction(mainLua);
        }
        catch (LuaException e)
        {
            SandyDebug.LogError("main lua error", mainLua, e.Message);
        }
    }

    /// <summary>
    /// Sends the picked photo at path to the server as the player's icon (form file "file" to
    /// SandyCore.httpVersion.img_upload_url). The answer text goes out as the app event
    /// uploadIconServerSucceedEvent, a failure as uploadIconServerErrorEvent.
    /// </summary>
    public void uploadIcon(string path)
    {
        string url = SandyCore.httpVersion.img_upload_url;
        if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(path))
        {
            sendAppEvent(new SandyEvent(SandyEventEnum.uploadIconServerErrorEvent, path));
            return;
        }
        SandyHttp http = new SandyHttp();
        http.AddFilePath("file", path, System.IO.Path.GetFileName(path));
        http.addEventListener(SandyEventEnum.onCompleteEvent, onUploadIconEnd);
        http.addEventListener(SandyEventEnum.onErrorEvent, onUploadIconError);
        http.post(url);
    }

    private void onUploadIconEnd(SandyEvent evt)
    {
        sendAppEvent(new SandyEvent(SandyEventEnum.uploadIconServerSucceedEvent, evt.data));
    }

    private void onUploadIconError(SandyEvent evt)
    {
        sendAppEvent(new SandyEvent(SandyEventEnum.uploadIconServerErrorEvent, evt.data));
    }
}
