/*
 * Loads one resource described by a ResTempData and reports the outcome by dispatching
 * onProgressEvent, onCompleteEvent or onErrorEvent from this component. load validates and copies
 * the request, rewrites its URL, decides between Resources, an asset bundle, HTTP or a local file,
 * can finish at once for known atlases or already loaded entries, and otherwise hands the request
 * to ResManager.loader. startLoad then picks one transport: Resources requests, WWW,
 * UnityWebRequest, a BundleGroupLoader, a download or unzip worker reporting through
 * RequestMessageQueues, or a direct file read. Asynchronous paths arm a per-frame listener that
 * drains those queues, reports progress and disposes the loader on timeout. Successful paths
 * converge on _dispatchComplete2 and failures on dispatchError, while unload and Dispose release
 * everything tied to the current request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class SandyLoader : RalreLinComponent, IResManage, ISandyLoader{

    private bool _isAssetLoader = false;
    public bool isAssetLoader
    {
        get{
            return _isAssetLoader;
        }
        set{
            _isAssetLoader = value;
        }
    }

    /// <summary>
    /// Empty until load has stored a request, so callers can read it before any load without a null
    /// check.
    /// </summary>
    public string resId
    {
        get
        {
            if (this.resData == null)
            {
                return string.Empty;
            }
            return this.resData.resId;
        }
    }

    public bool isHttp
    {
        get
        {
            if (this.resData == null)
            {
                return false;
            }
            return this.resData.isHttp;
        }
    }

    /// <summary>
    /// Gives null whenever data holds something that is not a UnityEngine.Object, for example a
    /// result stored by a worker-thread callback.
    /// </summary>
    public UnityEngine.Object getData()
    {
        return this.data as UnityEngine.Object;
    }

    /// <summary>
    /// Debug dump of the resolved URL, whether a coroutine Task is still held, whether frame
    /// updates are active and the frame listener id.
    /// </summary>
    public void log2()
    {
        SandyDebug.loadLog(new object[]
        {
            ">>log2>",
            newURL,
            loadTask != null,
            canUpdate,
            frameId
        });
    }

    public bool fromAssetLoader;
    public static int loadpriority = 0;
    /// <summary>
    /// URL actually loaded; after load it can differ from resData.url through version checks, query
    /// stripping, lowercasing and the mapping of plain paths to bundle paths.
    /// </summary>
    public string newURL;
    /// <summary>
    /// Asset name chosen inside a bundle, read by laterLoad2; unload and unload2 clear it.
    /// </summary>
    private string c_assName = string.Empty;
    /// <summary>
    /// UnityWebRequest is used only for HTTP images and text; loader (WWW) covers the other HTTP
    /// and local file reads. _dispatchComplete checks loader first.
    /// </summary>
    private UnityEngine.Networking.UnityWebRequest webRequest;
    private UnityEngine.WWW loader;
    private object data;
    public ISandyLoaderTarget loadTarget;
    public bool fromImage;
    private string error;
    private bool isLoadComplete;
    /// <summary>
    /// True from startFrame until stopFrame; isLoading exposes it, so loads that finish
    /// synchronously never report loading.
    /// </summary>
    private bool canUpdate;
    /// <summary>
    /// Frames counted since startFrame for the timeout in onFrame; -1 turns the count off.
    /// </summary>
    private int onFrame_n = -1;
    private Task loadTask;
    public  BundleGroupLoader bundleLoader;
    /// <summary>
    /// When true, _dispatchComplete skips reading the WWW or web request directly and falls through
    /// to the later branches.
    /// </summary>
    private bool ecrypt;
    /// <summary>
    /// needWriteCache asks writeCache to store the result at clientURL; force_no_writeCache blocks
    /// that when the data was just read back from clientURL itself.
    /// </summary>
    private bool needWriteCache;
    private bool force_no_writeCache;
    /// <summary>
    /// Frame listener id; 0 means none is registered, and startFrame does nothing while it is above
    /// 0.
    /// </summary>
    private int frameId;
    /// <summary>
    /// request244 comes from ResManager.resoucesab.LoadAssetAsync, request2 from
    /// Resources.LoadAsync; _dispatchComplete takes the result from whichever is set.
    /// </summary>
    private UnityEngine.AssetBundleRequest request244;
    private UnityEngine.ResourceRequest request2;
    /// <summary>
    /// URL fragments: a request whose URL contains any of them has its /res/bundle/ folder
    /// redirected to a folder prefixed with SandyVer.res_v.
    /// </summary>
    public static List<string> resLang = new List<string>();

    private int retry_total;

  

    /// <summary>
    /// Cleared by load before the version check, so startLoad only sees a verFile set after that
    /// point; when present the bundle is built from its bytes instead of a file path.
    /// </summary>
    private UpdateVerFile verFile;
    public int compid;
    /// <summary>
    /// Guards the two-phase completion of unziptoCache requests; reset by load.
    /// </summary>
    private bool unziptoCached;
    /// <summary>
    /// Created by initQueue, each routes worker messages to one handler; Update drains them on the
    /// main thread, so handlers run inside the frame listener.
    /// </summary>
    private RequestMessageQueue progressQueue;
    private RequestMessageQueue completeQueue;
    private RequestMessageQueue errorQueue;
    private RequestMessageQueue decFileQueue;
    /// <summary>
    /// Download worker stored by startDownload; stopFrame, clearLoader and disposeAndDelCache ask
    /// it to stop this URL pair.
    /// </summary>
    private DownloadFile file;
    private string cacheURL;
    /// <summary>
    /// Raw archive bytes kept for unziptoCache requests; getBytes returns them before the WWW
    /// bytes.
    /// </summary>
    private byte[] cacheBytes;
    public static bool load2_flag2 = true;//加载bundle true-使用resource.async false=使用原生
    public static bool load_flag2 = false;//ture使用下载线程

    public static bool delBefDown_flag = true;//开始下载会删除本地文件

    /// <summary>
    /// Extensions whose bundles are passed on without extracting an asset; downfileType_a is split
    /// from this on first use in _dispatchComplete, so edits to downfileType after that have no
    /// effect.
    /// </summary>
    public static string downfileType = "zip,amr,xml,json";// AssetBundleDownFile
    public static string[] downfileType_a;//AssetBundleDownFile
    /// <summary>
    /// 暂时不受scene影响
    /// </summary>
    public static Dictionary<string,UnityEngine.Object> objFromAB_map = new Dictionary<string, UnityEngine.Object>();
    public void setVerFile(UpdateVerFile fi)
    {
        this.verFile = fi;
    }
    public string url
    {
        get
        {
            if (this.resData == null)
            {
                return string.Empty;
            }
            return this.resData.url;
        }
    }

    public string assetId
    {
        get{
            return this.resData.assetId;
        }
    }

    public bool isLoading
    {
        get
        {
            return this.canUpdate;
        }
    }

    /// <summary>
    /// Creates each queue only once, so repeated startLoad calls on a reused loader keep the same
    /// queues; they must exist before they are handed to the unzip or download workers.
    /// </summary>
    private void initQueue()
    {
        if (this.progressQueue == null)
        {
            this.progressQueue = new RequestMessageQueue(this);
            this.progressQueue.queueFun = new RequestMessageQueue.QueueCallback(this.onLoadProgressByThread);
        }
        if (this.completeQueue == null)
        {
            this.completeQueue = new RequestMessageQueue(this);
            this.completeQueue.queueFun = new RequestMessageQueue.QueueCallback(this.onLoadCompleteByThread);
        }
        if (this.errorQueue == null)
        {
            this.errorQueue = new RequestMessageQueue(this);
            this.errorQueue.queueFun = new RequestMessageQueue.QueueCallback(this.onLoadErrorByThread);
        }
        if (this.decFileQueue == null)
        {
            this.decFileQueue = new RequestMessageQueue(this);
            this.decFileQueue.queueFun = new RequestMessageQueue.QueueCallback(this.decFileQueueByThread);
        }

    }

    /// <summary>
    /// Null, empty and duplicate fragments are ignored, so adding "_en" twice keeps one entry.
    /// </summary>
    public static void addResLang(string s){
        if (string.IsNullOrEmpty(s) == false && resLang.IndexOf(s)==-1) {
            resLang.Add(s);
        }
    }

    /// <summary>
    /// Entry point for a request: rejects invalid input with a log and no event, resets per-request
    /// state, resolves newURL, may complete at once for known atlases or cached entries, and
    /// otherwise passes the request to ResManager.loader.
    /// </summary>
    public void load(ResTempData dat)
    {
        // Before core initialisation the call is dropped without any event, so listeners wait
        // forever.
        if (SandyCore.inited == false)
        {
            return;
        }
        if (this.child_Dispose_b)
        {
            SandyDebug.LogWarning(new object[]
            {
                "loader is dispose",
                dat.url
            });
            return;
        }
        // URLs containing these fragments are refused with a log only; no error event is
        // dispatched.
        if (dat.url.IndexOf("/.assetbundle") != -1)
        {
            SandyDebug.loadLog(new object[]
            {
                "path is error1",
                dat.url
            });
            return;
        }
        if (dat.url.IndexOf("/assetbundle") != -1)
        {
            SandyDebug.loadLog(new object[]
            {
                "path is error2",
                dat.url
            });
            return;
        }
        // A scene is required because completion, caching and disposal are keyed by it.
        if (string.IsNullOrEmpty(dat.scene))
        {
            SandyDebug.LogError(new object[]
            {
                "scene is null,",
                dat.resId
            });
            return;
        }
        if (string.IsNullOrEmpty(dat.getValue2()))
        {
            SandyDebug.loadLog(new object[]
            {
                "path is error222",
                dat.url
            });
            return;
        }
        // fromImage loaders write into the caller's object; others work on a copy so URL rewrites
        // below do not change the caller's data.
        if (this.fromImage)
        {
            this.resData = dat;
        }
        else
        {
            this.resData = dat.createCopyData();
        }
        this.resData.resAdds = this.compid.ToString();
        // Example: with "_en" in resLang, ".../res/bundle/a_en.png" becomes ".../res/" + res_v +
        // "bundle/a_en.png". Once replaced, later matches find no /res/bundle/ left, so the prefix
        // is added once.
        for (int i = 0; i < resLang.Count; i++) {
            if (this.resData.url.IndexOf(resLang[i]) != -1) {
                this.resData.url = this.resData.url.Replace ("/res/bundle/", "/res/" + SandyVer.res_v + "bundle/"); 
            }
        }

        this.resData.url = StringUtils.remove2Line(this.resData.url);
        this.cacheURL=this.resData.url;

        this.resData.url = StringUtils.remove2Line(this.resData.url);

        this.resData.clientURL=StringUtils.remove2Line(this.resData.clientURL);

        // Back-reference from the request to this loader, set before any manager sees the request.
        this.resData.target = this;
        // Everything below is per-request state; resetting it lets a reused loader start clean
        // instead of completing with the previous result.
        this.isLoadComplete = false;
        this.ecrypt = false;
        this.needWriteCache = false;
        this.force_no_writeCache=false;
        this.unziptoCached = false;

        this.loader = null;
        this.webRequest = null;
        this.request2 = null;
        this.request244 = null;

        this.data = null;
        this.verFile=null;
        this.error = string.Empty;


        bool has = false;
        string ex_data = string.Empty;
        // The query is removed for path resolution and kept in ex_data: "a/b.png?v=3" gives url
        // "a/b.png" and ex_data "v=3". It is re-added later only for HTTP.
        if (this.resData.url.IndexOf("?") != -1)
        {
            has = true;
            string[] sec = StringUtils.split(this.resData.url, '?');
            this.resData.url = sec[0];
            ex_data = sec[1];
        }




        if (StringUtils.isAssetBundle(this.resData.url))
        {
            this.resData.loadFromAB = true;
        }


        // HTTP URLs are used as given. Local URLs go through VersionControl.checkNewUIFile when
        // checkURLBool is set, except in non-release builds that read from Resources; the check
        // also sets haveResInPKG.
        bool haveResInPKG = false;
        if (!StringUtils.isHTTP (this.resData.url)) {
            if (ToolUtils.isRelease ()) {
                if (this.resData.checkURLBool) {
                    this.newURL = VersionControl.checkNewUIFile (this.resData.url, this ,ref haveResInPKG);
                } else {
                    this.newURL = this.resData.url;
                }
            } else {
                
                if (this.resData.userResourcesLoad) {
                    this.newURL = this.resData.url;
                } else {
                    if (this.resData.checkURLBool) {
                        this.newURL = VersionControl.checkNewUIFile (this.resData.url, this ,ref haveResInPKG);
                    } else {
                        this.newURL = this.resData.url;
                    }

                }

            }
        } else {
            this.newURL = this.resData.url;
        }


        if (haveResInPKG) {
            this.resData.haveResInPKG = true;
        }




        if (this.resData.isAtlas)
        {

            // Lowercases everything from "/res/ui/" on and keeps the prefix:
            // "C:/Game/res/ui/Common/Btn.assetbundle" becomes
            // "C:/Game/res/ui/common/btn.assetbundle". The match is case-sensitive and needs index
            // > 0.
            if (ToolUtils.isRelease () && newURL.IndexOf (".assetbundle") != -1) {
                int  index = newURL.IndexOf ("/res/ui/");
                if (index > 0) {
                    string s1 = newURL.Substring (0, index);
                    string s2 = newURL.Substring (index);
                    s2 = s2.ToLower ();
                    newURL = s1 + s2;
                }
            }

            // Atlas bookkeeping is recorded even if the load later shortcuts because the atlas is
            // already held.
            if (this.resData.isCommonAtlas)
            {
                UGUIstatistics.addCommonAtlas (this.resData.atlas);
            }
            UGUIstatistics.addAtlasByScene (this.resData.atlas, this.resData.atlasBindCacheScene);
            if (haveResInPKG && ToolUtils.isRelease ()) {
                UGUIstatistics.addCacheAtlas (this.resData.atlas);
            }
        }


        // Global switches that force synchronous loading; the second applies only to bundle URLs.
        if (SandyLuaIO.loadNoAsync ) {
            this.resData.async = false;
        }
        if (SandyLuaIO.loadABNoAsync && StringUtils.isAssetBundle (this.newURL)) {
            this.resData.async = false;
        }

        // checkLoadAB sets loadFromAB and async on resData as a side effect, so this call changes
        // the request even with an empty body.
        if (checkLoadAB (this.resData, this.newURL)) {

        }



        
        // A true result means the asset maps to a bundle: in release builds Resources is used only
        // when forceUserResouces is set.
        if (checkLoadAB (this.resData, this.newURL)) {
            if (ToolUtils.isRelease ()) {
                if (this.resData.forceUserResouces) {
                    this.resData.userResourcesLoad = true;
                } else {
                    this.resData.userResourcesLoad = false;
                }
            } else {
                this.resData.userResourcesLoad = true;
            }
        }

        // Bundle URLs, HTTP URLs and files that exist on disk always bypass Resources, overriding
        // the choice above.
        if (this.newURL.IndexOf (".assetbundle") != -1 ||StringUtils.isHTTP (this.newURL) || SandyIO.exitFile2 (this.newURL)) {
            this.resData.userResourcesLoad = false;
        }


        if (StringUtils.isHTTP (this.newURL)) {
            // ex_data is empty when there was no query, so a noCache request without one ends in a
            // bare "?".
            if (has || this.resData.noCache) {
                this.newURL = this.newURL + "?" + ex_data;
            }
        }
        this.newURL = StringUtils.remove2Line(newURL);
        this.data = null;
        this.request2 = null;
        this.request244 = null;
        
        // Plain paths mapped to bundles are rewritten here; URLs already naming a bundle keep
        // their path.
        if (this.newURL.IndexOf (".assetbundle") != -1) {
            
        } else {
            

            if (checkLoadAB (this.resData,this.newURL)) {
                // Example: "UI/Icons/Sword.png" becomes "ui/icons/sword", then newURL
                // SandyServices.ui + "/ui/icons/sword.assetbundle". The extension replacements act
                // anywhere in the string, not only at its end.
                this.resData.url=this.resData.url.ToLower();

                #region resfix4
                this.resData.url=this.resData.url.Replace(".png","");
                this.resData.url=this.resData.url.Replace(".jpg","");
                this.resData.url=this.resData.url.Replace(".ogg","");
                this.resData.url=this.resData.url.Replace(".mp3","");
                this.newURL = SandyServices.ui + "/" + this.resData.url + ".assetbundle";
                #endregion

            }

            // An atlas already held by SandyThemeManager completes without loading: the queue and
            // scene references are updated and onCompleteEvent goes out before ResManager.loader
            // is reached.
            if (this.resData.isAtlas && SandyThemeManager.containerAtlas (this.resData.atlas)) {
                SandyDebug.loadLog (new object[]{ "atlas aready have", this.resData.resId });
                UGUIstatistics.addAtlasTotal (this.resData);

                ResLoadQueue.loaderComplete (this.resData);
                if (ResLoadScene.getResLoad (this.resData) != null) {
                    ResLoadScene.getResLoad (this.resData).addResRef (this.resData);
                }

                SandyEvent e = new SandyEvent (SandyEventEnum.onCompleteEvent, null, null);
                e.data = this.resData;
                e.target = this;
                this.dispatchEvent (e);
                return;
            } else if (!fromImage && !ToolUtils.isRelease () && this.resData.isAtlas && !this.resData.isCommonAtlas) {
                UGUIstatistics.addAtlasTotal (this.resData);

                ResLoadQueue.loaderComplete (this.resData);

                SandyEvent e = new SandyEvent (SandyEventEnum.onCompleteEvent, null, null);
                e.data = this.resData;
                e.target = this;

                this.dispatchEvent (e);
                return;
            }
        }



        // noCache HTTP requests evict the cached entry so a fresh copy is fetched; other requests
        // whose entry is already complete reuse it through loadAssetBundleComplete.
        if (StringUtils.isHTTP(newURL) && this.resData.noCache) {
            ResManager.removeFromCache (this.resData, true);
        } else {
            if (ResManager.checkLoadComplete (this.resData)) {
                SandyDebug.loadLog (new object[]{ "load already end,", newURL });
                this.loadAssetBundleComplete (ResManager.getResLoad (this.resData));
                return;
            }
        }

        SandyDebug.loadLog2 (new object[]{ "SandyLoader start-2", this.resData.resId,this.resData.haveMultRes,this.resData.async,this.resData.userResourcesLoad,Time.frameCount,this.resData.loadFromAB});

        ResManager.loader (this.resData);

    }

    /// <summary>
    /// Decides whether a local asset is read from a bundle mapped from its plain path. Always false
    /// in non-release builds and the Windows player, for HTTP and for files present on disk;
    /// otherwise true for atlases, GameObjects, textures and audio outside bundle and zip paths. It
    /// also sets loadFromAB and async on resData.
    /// </summary>
    public static bool checkLoadAB(ResTempData resData,string newURL){

        if (ToolUtils.isRelease () == false || Application.platform == RuntimePlatform.WindowsPlayer) {
            return false;
        }

        if (resData.isCommonAtlas && load2_flag2) {
            resData.loadFromAB = true;
        }

        // HTTP requests are always asynchronous and flagged as bundle loads, whatever their
        // extension.
        if (StringUtils.isHTTP(newURL)) {
            resData.async = true;
            resData.loadFromAB = true;
            return false;
        }

        // Example: a Texture2D whose newURL exists on disk gets loadFromAB true but returns false,
        // so it is read from that file rather than mapped to a bundle path.
        if (SandyIO.exitFile2 (newURL)) {
            if (resData.type == U3dObjectEnum.Texture2D_t) {
                resData.loadFromAB = true;
            }
            if (resData.type == U3dObjectEnum.AudioClip_t) {
                resData.loadFromAB = true;
            }


            return false;
        }

        // The zip test looks at resData.url while the other tests use newURL.
        if (!StringUtils.isAssetBundle (newURL) && resData.url.IndexOf (".zip") == -1 && !StringUtils.isHTTP(newURL)) {
            if (resData.isAtlas) {
                return true;

            }
            if (resData.type == U3dObjectEnum.Gameobject_t) {
                return true;
            }

            if (resData.type == U3dObjectEnum.Texture2D_t) {
                resData.loadFromAB = true;
                return true;
            }

            if (resData.type == U3dObjectEnum.AudioClip_t) {
                resData.loadFromAB = true;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Registers onFrame once per load and resets the timeout counter; calls made while a listener
    /// exists change nothing. The id is passed to TimeManager.skipPause.
    /// </summary>
    private void startFrame()
    {
        if (this.frameId > 0)
        {
            return;
        }
        this.canUpdate = true;
        this.onFrame_n = 0;
        this.frameId = this.addFrameListener(new TimerData.setFunction(this.onFrame), "SandyLoader", new object[0]);
        TimeManager.Instance().skipPause(this.frameId, true);
    }

    /// <summary>
    /// A load may proceed or complete only while this loader, its request and the scene entry from
    /// ResLoadScene are all alive; the completion paths re-check it, so a load whose scene entry
    /// was disposed ends with no event.
    /// </summary>
    private bool checkEnabledLoad()
    {
        if (this.isDispose)
        {
            return false;
        }
        if (this.resData == null || this.child_Dispose_b)
        {
            return false;
        }
        ResLoadAssetBundle result = ResLoadScene.getResLoad(this.resData);
        if (result == null)
        {
            return false;
        }
        if (result.isDispose)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Chooses the transport from the request flags and URL. Branch order matters: Resources first,
    /// then HTTP, then non-release local files, then release zip/pkg, release bundles, the Windows
    /// player and finally file or jar URLs. A true fromQueue loads a synchronous bundle at once
    /// instead of queuing it and silences the start logs.
    /// </summary>
    public void startLoad(bool fromQueue=false)
    {
        if (!this.checkEnabledLoad())
        {
            return;
        }
        this.needWriteCache = false;
        ResLoadScene.recordStartTime(this.resData);
        string r_type = StringUtils.getTypeByURL(this.newURL);

        string r_name = StringUtils.getNameByURL(this.newURL);


        // type2 is the extension of clientURL, empty when no local target is given; the zip
        // branches use it to choose between unzipping and copying.
        string type2 = string.Empty;
        if (!string.IsNullOrEmpty (this.resData.clientURL)) {
            type2 = StringUtils.getTypeByURL (this.resData.clientURL);
        }


        // Resources path: asynchronous requests run a coroutine against the Resources bundle or
        // Resources, synchronous ones complete at once and _dispatchComplete does the
        // Resources.Load.
        if (this.resData.userResourcesLoad)
        {
            if (!string.IsNullOrEmpty (this.resData.clientURL)) {
                this.needWriteCache = true;
            }
            SandyDebug.loadLog(new object[]
            {
                "SandyLoader userResourcesLoad:"+this.newURL,this.resData.scene,this.resData.async,this.resData.type,this.resData.forceUserResouces
            });
            if (this.resData.async)
            {
                this.startFrame();
               
                if (SandyCore.loadResoucesFromAB && this.resData.forceUserResouces == false) {
                    this.loadTask = new Task (_load332 (), true);
                } else {
                    this.loadTask = new Task (_load2 (), true);
                }
            }
            else
            {
                if (ToolUtils.isEditor()) {
                    SandyDebug.loadLog (new object[]{ "async1 ", newURL });
                }
                this.dispatchComplete();
            }

        }
        else if (StringUtils.isHTTP(this.newURL))
        {
            resData.isHttp = true;
            if (StringUtils.isAssetBundle (this.newURL)) {
                this.startFrame ();
                SandyDebug.loadLog(new object[]{ "load5:"+this.resData.resId,this.newURL });
                this.loadTask = new Task (_load (), true);
            } else {
                initQueue();
                if (string.IsNullOrEmpty(this.resData.clientURL))
                {
                    SandyDebug.loadLog(new object[]{ "load1:"+this.resData.resId,this.newURL });
                    this.startFrame();
                    if (checkIsImage (r_type)) {
                        this.loadTask = new Task (_load_img (), true);
                    } else if (checkIsTxt (r_type)) {
                        this.loadTask = new Task (_load_txt (), true);
                    } else {
                        this.loadTask = new Task (_load (), true);
                    }
                        
                }
                else
                {
                    // The stale local copy is deleted before the download when delBefDown_flag is
                    // set.
                    if (delBefDown_flag) {
                        SandyIO.DeleteFile(this.resData.clientURL);
                    }

                    if (!load_flag2) {
                        _load444();
                    } else {
                        DownloadThreadPool.add(this);
                    }
                   


                }
            }

        }
        else if (!ToolUtils.isRelease())
        {
            
            if (StringUtils.isAssetBundle(this.newURL))
            {
                if (this.newURL.IndexOf("jar:file://") != -1)
                {
                    this.newURL = this.newURL.Replace("jar:file://", string.Empty);
                }
                if (this.newURL.IndexOf("!/assets/") != -1)
                {
                    this.newURL = this.newURL.Replace("!/assets/", "!assets/");
                }

                // On PC a missing bundle file fails at once rather than inside the bundle loader.
                if (ToolUtils.isPC()) {
                    if (!SandyIO.exitFile (this.newURL)) {
                        SandyDebug.LogWarning (new object[]{ "file not find", this.newURL });
                        dispatchError ();
                        return;
                    }

                    if (!fromQueue) {
                        SandyDebug.loadLog (new object[]{ "load455:" + this.resData.resId, this.newURL,this.frameId ,this.resData.async,SandyLuaIO.loadNoAsync});
                    }


                    if (this.resData.async && SandyLuaIO.loadNoAsync==false)
                    {
                        this.startFrame();
                        this._loadAB();
                    }
                    else
                    {
                        if (ToolUtils.isEditor()) {
                            SandyDebug.loadLog(new object[]{ "async2 ", newURL,fromQueue });
                        }
                        // Synchronous bundles load immediately when coming from the queue or
                        // marked immLoad; otherwise AssetBundleLoadQueue receives the loader.
                        if (fromQueue || this.resData.immLoad) {
                            this._dispatchComplete (AssetBundle.LoadFromFile (this.newURL));
                        } else {
                            AssetBundleLoadQueue.addLoader (this);
                        }
                    }
                }
                else
                {
                    if (!fromQueue) {
                        SandyDebug.loadLog (new object[]{ "load4:" + this.resData.resId, this.newURL });
                    }

                    if (this.resData.async && SandyLuaIO.loadNoAsync==false)
                    {
                        this.startFrame();
                        this._loadAB();
                    }
                    else if (fromQueue || this.resData.immLoad)
                    {
                        this._dispatchComplete (AssetBundle.LoadFromFile (this.newURL));
                    }
                    else
                    {
                        AssetBundleLoadQueue.addLoader (this);
                    }
                }
            }
            else
            {
                // Non-release archives are unzipped to clientURL on a worker thread only when
                // type2 is empty; results return through the queues.
                if (r_type == "zip" || r_type == "pkg")
                {
                    initQueue();

                    if (this.resData.unziptoCache) {

                    } else {
                        if (type2 == string.Empty) {
                            this.startFrame ();
                            SandyDebug.loadLog (new object[]{ "load333:" + this.resData.resId, this.newURL });
                            ThreadManager.Instance ().unzip.unzip (this.newURL, this.resData.clientURL, this.progressQueue, this.completeQueue, this.errorQueue);
                        }
                    }

                }
                else if (this.checkIsImage(r_type) || this.checkIsSound(r_type))
                {
                    if (this.newURL.IndexOf("file:///") == -1)
                    {
                        this.newURL = "file:///" + this.newURL;
                    }
                    SandyDebug.loadLog(new object[]{ "load12:"+this.resData.resId,this.newURL });
                    this.startFrame();
                    this.loadTask = new Task(_load(), true);
                }
                else if (r_type == "xml" || r_type == "txt" || r_type == "json")
                {
                    SandyDebug.loadLog(new object[]{ "load2:"+this.resData.resId,this.newURL });
                    // Text is read synchronously, so completion is dispatched within this call; a
                    // read exception becomes an error event.
                    try
                    {
                        this.data = SandyIO.LoadFile(this.newURL); 
                    }
                    catch (System.Exception ex)
                    {
                        SandyDebug.loadLog(new object[]
                            {
                                ex.ToString()
                            });
                        this.dispatchError();
                        return;
                    }

                    this.dispatchComplete();
                }
                else
                {
                    SandyDebug.loadLog(new object[]{ "load123:"+this.resData.resId,this.newURL });
                    this.startFrame();
                    this.loadTask = new Task(_load2(), true);
                }
            }
            
        }
        else if(r_type == "zip" || r_type == "pkg")
        {
            //下载方式不采用简单线程方式
            initQueue();
            // unziptoCache: the archive is read into cacheBytes synchronously, and
            // dispatchComplete then starts the unzip as its first phase.
            if (this.resData.unziptoCache) {
                SandyDebug.loadLog(new object[]{ "load7:"+this.newURL,this.resData.clientURL,this.resData.scene });
                try {
                    this.cacheBytes=SandyIO.readFileByte(newURL);
                } catch (System.Exception ex) {
                    SandyDebug.loadLog(new object[]
                        {
                            ex.ToString()
                        });
                    this.dispatchError();
                    return;
                }
                this.dispatchComplete();
            } else {
                if (type2 == string.Empty) {
                    this.startFrame ();
                    SandyDebug.loadLog(new object[]{ "load72:"+this.newURL,this.resData.clientURL,this.resData.scene });
                    ThreadManager.Instance().unzip.unzip (this.newURL, this.resData.clientURL, this.progressQueue, this.completeQueue, this.errorQueue);
                } else {
                


                    // Non-jar archives with a typed clientURL are copied to it directly; jar URLs
                    // fall through to a WWW load whose bytes writeCache stores.
                    if (this.newURL.IndexOf("jar:file://") == -1)
                    {
                        SandyDebug.loadLog(new object[]{ "load73:"+this.newURL,this.resData.clientURL,this.resData.scene });
                        if (ToolUtils.isMacEditor () || ToolUtils.isIphone ()) {
                            this.newURL = this.newURL.Replace ("file:///", "/");
                        }
                        try {
                            SandyIO.copyFile (this.newURL, this.resData.clientURL);
                        } catch (System.Exception ex) {
                            SandyDebug.loadLog (new object[]
                                {
                                    ex.ToString ()
                                });
                            this.dispatchError ();
                            return;
                        }
                        this.dispatchComplete();

                        return;
                    }

                    if (SandyCore.instance.modelLocator != null && SandyCore.instance.modelLocator.ecrypt)
                    {
                        this.ecrypt = true;
                    }
                    SandyDebug.loadLog(new object[]{ "load99:"+this.resData.resId,this.newURL,this.resData.clientURL});

                    if (!string.IsNullOrEmpty (this.resData.clientURL)) {
                        this.needWriteCache = true;
                    }

                    this.startFrame();
                    this.loadTask = new Task(_load(), true);
                }

            }
        }
        else if (StringUtils.isAssetBundle(this.newURL))
        {
            // ecrypt makes _dispatchComplete skip direct WWW reads; the bundle branches below load
            // through BundleGroupLoader or AssetBundle.
            if (SandyCore.instance.modelLocator != null && SandyCore.instance.modelLocator.ecrypt) {
                this.ecrypt = true;
            }
            #region resfix4
            this. newURL = StringUtils.remove2Line(this.newURL);
            #endregion
            if (!fromQueue) {
                SandyDebug.loadLog(new object[]{ "load6:"+this.resData.resId,this.newURL,this.verFile != null,this.resData.async});
            }
            if (this.verFile != null)
            {
                // read2 fills verFile.fileBy; when it stays null the request only logs and returns
                // without dispatching.
                this.verFile.read2();

                if (this.verFile.fileBy != null)
                {
                    if (this.resData.async && SandyLuaIO.loadNoAsync==false)
                    {
                        this.dispatchEvent (SandyEventEnum.loadChangeEvent1);
                        this.startFrame();
                        this._load33();
                    }
                    else
                    {
                        this.dispatchEvent (SandyEventEnum.loadChangeEvent1);
                        if (fromQueue || this.resData.immLoad) {
							this._dispatchComplete(AssetBundle.LoadFromMemory(this.verFile.fileBy));
						} else {
							AssetBundleLoadQueue.addLoader (this);
						}
                    }
                }
                else
                {
                    SandyDebug.loadLog(new object[]
                    {
                        "LoadFromMemory byte is null",
                        this.newURL
                    });
                }
            }
            else
            {


                if (this.newURL.IndexOf("jar:file://") != -1)
                {
                    this.newURL = this.newURL.Replace("jar:file://", string.Empty);
                }
                if (this.newURL.IndexOf("!/assets/") != -1)
                {
                    this.newURL = this.newURL.Replace("!/assets/", "!assets/");
                }

                if (ToolUtils.isMacEditor () || ToolUtils.isIphone ()) {
                    if (this.newURL.IndexOf ("file:///") != -1) {
                        this.newURL = this.newURL.Replace ("file:///", "/");
                    }
                }


                if (ToolUtils.isPC()) {
                    if (!SandyIO.exitFile (this.newURL)) {
                        SandyDebug.LogWarning (new object[]{ "file not find2", this.newURL });
                        dispatchError ();
                        return;
                    }
                }


                if (this.resData.async && SandyLuaIO.loadNoAsync==false)
                {
                    this.startFrame();
                    this._loadAB();
                }
                else
                {
                    if (fromQueue || this.resData.immLoad) {
                        this._dispatchComplete (AssetBundle.LoadFromFile (this.newURL));
                    } else {
                        AssetBundleLoadQueue.addLoader (this);
                    }
                }
            }
        }
        else if (ToolUtils.isWinPlayer())
        {
            SandyDebug.loadLog(new object[]{ "load22:"+this.resData.resId,this.newURL });
            try {
                this.data = SandyIO.LoadFile (this.newURL);
            } catch (System.Exception ex) {
                SandyDebug.loadLog (new object[]
                    {
                        ex.ToString ()
                    });
                this.dispatchError ();
                return;
            }
            this.dispatchComplete ();
            return;
        }
        else if (this.newURL.IndexOf("jar:file://") == -1)
        {
            if (this.newURL.IndexOf("file://") == -1)
            {
                this.newURL = "file:///" + this.newURL;
            }
            SandyDebug.loadLog(new object[]{ "load8:"+this.resData.resId,this.newURL,this.resData.clientURL});
            if (!string.IsNullOrEmpty (this.resData.clientURL)) {
                this.needWriteCache = true;
            }
            this.startFrame();
            this.loadTask = new Task(_load(), true);
        }
        else
        {
            if (SandyCore.instance.modelLocator != null && SandyCore.instance.modelLocator.ecrypt)
            {
                this.ecrypt = true;
            }
            //www和加载记入以及加载方式无法保证顺序
            SandyDebug.loadLog(new object[]{ "load9:"+this.resData.resId,this.newURL,this.resData.clientURL });
            if (!string.IsNullOrEmpty (this.resData.clientURL)) {
                this.needWriteCache = true;
            }
            this.startFrame();
            this.loadTask = new Task(_load(), true);
        }

    }

    /// <summary>
    /// Hands a download to a worker: URL, local path, the three queues and the CRC are packed in
    /// this order into an ArrayList. The queues come from initQueue in startLoad's HTTP branch. The
    /// worker is kept in file so stopping the frame cancels it.
    /// </summary>
    public void startDownload(DownloadFile download)
    {
        if (this.child_Dispose_b)
        {
            return;
        }
        if (this.resData == null)
        {
            return;
        }

        this.startFrame();

        SandyDebug.loadLog(new object[]{ "load11:"+this.newURL ,"client:"+this.resData.clientURL,this.resData.scene});

        System.Collections.ArrayList ar = new System.Collections.ArrayList ();
        ar.Add (this.newURL);
        ar.Add (this.resData.clientURL);
        ar.Add(this.progressQueue);
        ar.Add(this.completeQueue);
        ar.Add(this.errorQueue);
        ar.Add (this.resData.crc);
        this.file = download;
        download.push(ar);
    }


    /// <summary>
    /// Drops listeners from any previous bundle loader so its late events cannot complete this
    /// request, then downloads newURL into clientURL.
    /// </summary>
    private void _load444(){
        if (bundleLoader != null) {
            bundleLoader.removeAllEventListener ();
        }
        bundleLoader = BundleGroupLoaderTask.newLoader(this.resData);
        bundleLoader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this._loadABEnd2), string.Empty);
        bundleLoader.addEventListener(SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback(this._loadABEnd2_e), string.Empty);

        bundleLoader.LoadFromWWW (this.newURL, this.resData.clientURL);
    }

    /// <summary>
    /// Clears error before dispatching, so getError falls back to the WWW error if one exists.
    /// </summary>
    private void _loadABEnd2_e(SandyEvent e){
        this.error = string.Empty;
        this.dispatchError();
    }
    private void _loadABEnd2(SandyEvent e){

        // Events carry their URL pair in data2 and data3; events for another pair are ignored.
        if ((string)e.data2 == this.newURL && (string)e.data3 == this.resData.clientURL) {
            string r_type = StringUtils.getTypeByURL(this.newURL);

            // Downloaded images, sounds and text, unless onlyDownload is set, are reloaded from
            // the local copy: newURL becomes clientURL, writeCache is blocked and startLoad runs
            // again, now taking a local branch.
            if (checkIsImage (r_type) || this.checkIsSound(r_type) || checkIsTxt(r_type))
            {
                if (this.resData.onlyDownload == false) {
                    this.newURL = this.resData.clientURL;
                    this.force_no_writeCache=true;
                    this.startLoad ();
                    return;
                }
            }

            this.dispatchComplete();
        }
    }



    /// <summary>
    /// Resources.LoadAsync for the five supported types; for any other type request2 stays null,
    /// the yield waits one frame and nothing is dispatched.
    /// </summary>
    private IEnumerator _load2()
    {
        if (this.isDispose)
        {
            SandyDebug.loadLog(new object[]
                {"load _load123123123",
                this.newURL});
            this.unload();
            yield break;
        }
        SandyDebug.loadLog(new object[]
            {
                "load _load22222",
                this.newURL
            });

        if (this.resData.type == U3dObjectEnum.Gameobject_t)
        {
            this.request2 = Resources.LoadAsync(this.resData.getValue2(), typeof(GameObject));
        }
        else if (this.resData.type == U3dObjectEnum.Texture2D_t)
        {
            this.request2 = Resources.LoadAsync(this.resData.getValue2(), typeof(Texture2D));
        }
        else if (this.resData.type == U3dObjectEnum.Material_t)
        {
            this.request2 = Resources.LoadAsync(this.resData.getValue2(), typeof(Material));
        }
        else if (this.resData.type == U3dObjectEnum.TextAsset_t)
        {
            this.request2 = Resources.LoadAsync(this.resData.getValue2(), typeof(TextAsset));
        }
        else if (this.resData.type == U3dObjectEnum.AudioClip_t)
        {
            this.request2 = Resources.LoadAsync(this.resData.getValue2(), typeof(AudioClip));
        }
        yield return this.request2;
        this.stopFrame();
        // The loader may be disposed while the request runs, so state is checked again after the
        // yield and released instead of completed.
        if (this.isDispose)
        {
            SandyDebug.LogWarning(new object[]
                {
                    "load error3",
                    this.newURL
                });
            this.unload();
        }
        else if (this.request2 != null)
        {
            this.dispatchComplete();
        }
    }




    /// <summary>
    /// Same flow as _load2, but the assets come from ResManager.resoucesab and the result lands in
    /// request244.
    /// </summary>
    private IEnumerator _load332()//使用assetbundle加载资源
    {
        if (this.isDispose)
        {
            this.unload();
            yield break;
        }
        SandyDebug.loadLog(new object[]
            {
                "load _load22222",
                this.newURL
            });
        if (this.resData.type == U3dObjectEnum.Gameobject_t)
        {
            this.request244 =ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(),typeof(GameObject));
        }
        else if (this.resData.type == U3dObjectEnum.Texture2D_t)
        {
            this.request244 =ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(),typeof(Texture2D));
        }
        else if (this.resData.type == U3dObjectEnum.Material_t)
        {
            this.request244 =ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(),typeof(Material));
        }
        else if (this.resData.type == U3dObjectEnum.TextAsset_t)
        {
            this.request244 =ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(),typeof(TextAsset));
        }
        else if (this.resData.type == U3dObjectEnum.AudioClip_t)
        {
            this.request244 =ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(),typeof(AudioClip));
        }
        yield return this.request244;
        this.stopFrame();
       
        if (this.isDispose)
        {
            SandyDebug.LogWarning(new object[]
                {
                    "load error3",
                    this.newURL
                });
            this.unload();
        }
        else if (this.request244 != null)
        {
            this.dispatchComplete();
        }
    }

    /// <summary>
    /// Stops the coroutine Task and forgets it; stopFrame calls this, so every completion or error
    /// path ends the running Task.
    /// </summary>
    private void stoploadTask(){
        if (loadTask != null) {
            loadTask.Stop ();
            loadTask = null;
        }
    }

    /// <summary>
    /// Builds the bundle from verFile's bytes; completion arrives through _loadABEnd, and no error
    /// listener is registered here.
    /// </summary>
    private void _load33()
    {
        if (verFile == null) {
            return;
        }
        if (bundleLoader != null) {
            bundleLoader.removeAllEventListener ();
        }
        bundleLoader = BundleGroupLoaderTask.newLoader(this.resData);
        bundleLoader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this._loadABEnd), string.Empty);
        bundleLoader.LoadFromMemoryAsync(newURL, this.verFile.fileBy,this.verFile.updateFile);
    }

    /// <summary>
    /// Generic WWW load used for HTTP and local files; it marks the request as HTTP even for file
    /// URLs and exposes the WWW on resData.
    /// </summary>
    private IEnumerator _load()
    {
        if (isDispose)
        {
            this.unload();
            yield break;
        }
        if (ToolUtils.isPC()) {
            SandyDebug.loadLog(new object[]{ ">>>www,",this.resData.resId });
        }
        this.resData.isHttp = true;
        this.loader = new WWW(this.newURL);
        this.resData.wwwloader = this.loader;
        yield return this.loader;
        this.stopFrame();
        this.error = string.Empty;
        if (this.loader != null)
        {
            try
            {
                // error is read inside try, so an exception while reading it leaves error empty
                // and the load continues as success.
                this.error = this.loader.error;
            }
            catch (Exception ex)
            {

            }
        }
        if (!string.IsNullOrEmpty(this.error))
        {
            SandyDebug.loadLog(new object[]{ "www error",this.error,this.newURL });
            dispatchError();
            yield break;
        }
        // After a successful yield a disposed loader releases the WWW and unloads without any
        // event.
        if (this.isDispose)
        {
            try
            {
                if (this.loader != null) {
                    this.loader.Dispose();
                }
            }
            catch (System.Exception ex) {
            }
            this.unload();
        }
        else
        {
            this.dispatchComplete();
        }

    }
        

    /// <summary>
    /// UnityWebRequest texture download with nonReadable true; the texture is taken from the
    /// handler in _dispatchComplete.
    /// </summary>
    private IEnumerator _load_img()
    {
        if (isDispose)
        {
            this.unload();
            yield break;
        }
        if (ToolUtils.isPC()) {
            SandyDebug.loadLog(new object[]{ ">>>_load_img,",this.resData.resId });
        }
        this.webRequest = UnityWebRequest.GetTexture(this.newURL,true);

        this.resData.webRequest = this.webRequest;
        yield return this.webRequest.Send();
        this.stopFrame();
        this.error = string.Empty;
        if (this.webRequest != null)
        {
            try
            {
                this.error = this.webRequest.error;
            }
            catch (Exception ex)
            {

            }
        }
        if (!string.IsNullOrEmpty(this.error))
        {
            SandyDebug.loadLog(new object[]{ "_load_img error",this.error,this.newURL });
            dispatchError();
            yield break;
        }
        if (this.isDispose)
        {
            if (this.webRequest != null)
            {
                this.webRequest.Dispose();
            }
            this.unload();
        }
        else
        {
            this.dispatchComplete();
        }

    }

    /// <summary>
    /// Plain GET for HTTP text; the body is read from downloadHandler.text in _dispatchComplete.
    /// </summary>
    private IEnumerator _load_txt()
    {
        if (isDispose)
        {
            this.unload();
            yield break;
        }
        if (ToolUtils.isPC()) {
            SandyDebug.loadLog(new object[]{ ">>>_load_txt,",this.resData.resId });
        }
        this.webRequest = UnityWebRequest.Get(this.newURL);

        this.resData.webRequest = this.webRequest;
        yield return this.webRequest.Send();
        this.stopFrame();
        this.error = string.Empty;
        if (this.webRequest != null)
        {
            try
            {
                this.error = this.webRequest.error;
            }
            catch (Exception ex)
            {

            }
        }
        if (!string.IsNullOrEmpty(this.error))
        {
            SandyDebug.loadLog(new object[]{ "_load_txt error",this.error,this.newURL });
            dispatchError();
            yield break;
        }
        if (this.isDispose)
        {
            if (this.webRequest != null)
            {
                this.webRequest.Dispose();
            }
            this.unload();
        }
        else
        {
            this.dispatchComplete();
        }

    }

    /// <summary>
    /// Asynchronous bundle load from a file path; old listeners are dropped first so only the
    /// current bundle loader completes this request.
    /// </summary>
    private void _loadAB()
    {
        if (this.bundleLoader != null)
        {
            this.bundleLoader.removeAllEventListener();
        }
        this.bundleLoader = BundleGroupLoaderTask.newLoader(this.resData);
        this.bundleLoader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this._loadABEnd), string.Empty);
        this.bundleLoader.addEventListener(SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback(this._loadABEnd2_e), string.Empty);

        this.bundleLoader.LoadFromFileAsync(this.newURL);
    }
    private void  _loadABEnd(SandyEvent e){
        // Completion for other URLs is ignored, so a loader reused for a new URL cannot finish
        // with a stale bundle.
        if((string)e.data2==this.newURL){
            this.dispatchComplete();
        }
    }


    /// <summary>
    /// Converts a download worker's percentage to a 0-1 fraction rounded to two places: progress 57
    /// gives 0.57 and the label "57%". Non-download messages send 0; messages arriving after file
    /// was cleared by stopFrame are ignored.
    /// </summary>
    public void onLoadProgressByThread(IRequestMessage f, object obj)
    {
        double progress = 0.0;
        DownloadFile fi = f as DownloadFile;
        if (f is DownloadFile)
        {
            if (this.file == null)
            {
                return;
            }
            progress = Math.Round((System.Convert.ToDouble(fi.progress) / System.Convert.ToDouble(100)), 2);


        }

        string s = ((int)(progress * 100)) + "%";
        SandyEvent e = new SandyEvent(SandyEventEnum.onProgressEvent, null, null);
        e.data = System.Convert.ToSingle(progress);
        e.data2 = s;
        e.target = this;
        this.dispatchEvent(e);
    }

    /// <summary>
    /// Exact lowercase comparison, so "PNG" is not treated as an image.
    /// </summary>
    private bool checkIsImage(string type){
        if (type == "jpg" || type == "png") {
            return true;
        }
        return false;
    }

    private bool checkIsSound(string type){
        if (type == "ogg" || type == "mp3" || type == "amr") {
            return true;
        }
        return false;
    }
    private bool checkIsTxt(string type){
        if (type == "xml" || type == "txt" || type == "json") {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Downloaded images and sounds, unless onlyDownload is set, are reloaded from clientURL as in
    /// _loadABEnd2; here text types are not reloaded and keep the worker's result. Unzip results
    /// store obj and complete.
    /// </summary>
    public void onLoadCompleteByThread(IRequestMessage f, object obj)
    {
        if (f is DownloadFile)
        {
            if (this.file == null)
            {
                return;
            }
            string r_type = StringUtils.getTypeByURL(this.newURL);

            if (checkIsImage (r_type) || this.checkIsSound(r_type))
            {

                if (this.resData.onlyDownload == false) {
                    this.newURL = this.resData.clientURL;
                    this.force_no_writeCache=true;
                    this.startLoad ();
                    return;
                }
            }

            this.data = obj;
            this.resData.data = obj;
        }
        else
        {
            this.data = obj;
            this.resData.data = obj;
        }

        this.dispatchComplete();
    }
    /// <summary>
    /// Download errors notify DownloadThreadPool; messages containing "Aborted" end without any
    /// event, so cancelled downloads stay silent. Other errors are logged and dispatched.
    /// </summary>
    public void onLoadErrorByThread(IRequestMessage f, object obj)
    {
        this.error = string.Empty;
        if (f is DownloadFile)
        {
            if (this.file == null)
            {
                return;
            }
            if (obj != null)
            {
                this.error = obj.ToString();
            }
            DownloadThreadPool.downloadError(this);
        }

        if (!string.IsNullOrEmpty(this.error))
        {
            if(error.IndexOf("Aborted")!=-1){
                return;
            }
            RalreLinMonoBehaviour.LogWarning(new object[]
            {
                this.newURL,
                this.error.ToString()
            });

        }
        this.dispatchError();
    }

    /// <summary>
    /// Timeout: with targetFrameRate 30 the loader disposes itself after 1800 frames, about 60
    /// seconds at target rate. Dispose unloads without an error event.
    /// </summary>
    private void onFrame(params object[] args)
    {
        if (this.onFrame_n >= 0)
        {
            this.onFrame_n++;
            if (onFrame_n >= SandyEngConfig.targetFrameRate * 60)
            {

                this.onFrame_n = -1;
                this.Dispose();
                return;
            }
        }
        this.Update();
    }
    /// <summary>
    /// Runs only while the frame listener is registered; queue callbacks from worker threads
    /// execute here on the main thread.
    /// </summary>
    public override void Update()
    {

        base.Update();
        if (this.progressQueue != null)
        {
            this.progressQueue.Update();
        }
        if (this.completeQueue != null)
        {
            this.completeQueue.Update();
        }
        if (this.errorQueue != null)
        {
            this.errorQueue.Update();
        }
        if (this.decFileQueue != null)
        {
            this.decFileQueue.Update();
        }

        if (this.loader != null || this.webRequest != null )
        {
            this.onLoadProgress();
        }
    }
    /// <summary>
    /// Reports WWW or web request progress each frame until completion; an exception reading WWW
    /// progress skips that frame's event.
    /// </summary>
    private void onLoadProgress()
    {
        if (!this.canUpdate)
        {
            return;
        }

        if (this.loader == null && this.webRequest == null)
        {
            return;
        }

        if (this.isLoadComplete)
        {
            return;
        }
        float progress = 0.0f;
        string s = string.Empty;
        if (this.loader != null)
        {
            try
            {
                progress = this.loader.progress;
                s = ((int)(progress * 100)) + "%";
            }
            catch (Exception ex)
            {
                return;
            }
        }
        else if (this.webRequest != null)
        {
            progress = this.webRequest.downloadProgress;
            s = ((int)(progress * 100)) + "%";
        }

        SandyEvent e = new SandyEvent(SandyEventEnum.onProgressEvent, null, null);
        e.data = progress;
        e.data2 = s;
        e.target = this;
        this.dispatchEvent(e);
    }
    /// <summary>
    /// Failure path: releases the request from ResLoadQueue, stops frame updates and downloads,
    /// logs the transport error, notifies ResManager, then dispatches onErrorEvent with resData as
    /// data.
    /// </summary>
    private void dispatchError()
    {

        #region 0524新增依赖资源管理机制
        ResLoadQueue.loaderError(this.resData);
        #endregion
        this.stopFrame();
        if (this.loader != null)
        {
            try
            {
                RalreLinMonoBehaviour.LogWarning(new object[]
                    {
                        this.loader.error,
                        this.resData.resId
                    });
            }
            catch (Exception ex)
            {
            }
        }
        else if (this.webRequest != null)
        {
            RalreLinMonoBehaviour.LogWarning(new object[]
                {
                    this.webRequest.error,
                    this.resData.resId
                });
        }
        
        // Both flags are switched off only around ResManager.loaderError and restored before the
        // event, so listeners see their normal values.
        this.removeAllEvtEnabled = false;
        ResData.enabled_targetDispose=false;
        ResManager.loaderError(this.resData);
        ResData.enabled_targetDispose=true;
        this.removeAllEvtEnabled = true;
        SandyEvent e = new SandyEvent(SandyEventEnum.onErrorEvent, null, null);

        e.data = this.resData;

        e.target = this;
        this.dispatchEvent(e);
    }
    /// <summary>
    /// Error reported by a scene-level bundle entry: unlike dispatchError it does not call
    /// ResManager.loaderError, logs only in the editor and dispatches the event with null data.
    /// </summary>
    public void loadAssetBundleError(ResLoadAssetBundle d)
    {
        #region 0524新增依赖资源管理机制
        ResLoadQueue.loaderError(this.resData);
        #endregion
        this.stopFrame();
        if (this.loader != null)
        {
            if (ToolUtils.isEditor())
            {
                RalreLinMonoBehaviour.LogWarning(new object[]
                    {
                        this.loader.error,
                        this.resData.resId
                    });
            }
        }
        else if (this.webRequest != null)
        {
            if (ToolUtils.isEditor())
            {
                RalreLinMonoBehaviour.LogWarning(new object[]
                    {
                        this.webRequest.error,
                        this.resData.resId
                    });
            }
        }
        
        SandyEvent e = new SandyEvent(SandyEventEnum.onErrorEvent, null, null);

        e.target = this;
        this.dispatchEvent(e);
    }
    /// <summary>
    /// Writes the loaded content to clientURL only for loads that asked for caching and did not
    /// come from that file. Text from Resources is written as a string, and any other request2 type
    /// is only logged. Every other case writes the WWW bytes when a WWW loader exists.
    /// </summary>
    private void writeCache()
    {
        if(needWriteCache && force_no_writeCache==false) 
        {

            if(this.request2 !=null)
            {
                // Text from Resources is stored as its string content; other request2 types only
                // log.
                if (this.resData.type == U3dObjectEnum.TextAsset_t)
                {
                    SandyIO.CreateFile(this.resData.clientURL, this.request2.asset.ToString(), false, false);
                }
                else
                {
                    SandyDebug.LogWarning(new object[]
                     {
                        "writecache is error",
                        this.newURL
                     });
                }
            }
            else if (this.loader != null)
            {
                SandyIO.CreateFileByByte(this.resData.clientURL, this.loader.bytes);
            }
            SandyDebug.loadLog(new object[]
                {
                    "write cache,",
                    this.resData.clientURL
                });
        }
    }

    /// <summary>
    /// Prefers cacheBytes kept for unziptoCache; otherwise it reads the WWW, which must still
    /// exist.
    /// </summary>
    public byte[] getBytes()
    {
        if (this.cacheBytes != null)
        {
            return this.cacheBytes;
        }
        return this.loader.bytes;
    }

    public void clearCacheBytes()
    {
        this.cacheBytes = null;
    }

    /// <summary>
    /// 加载完成
    /// </summary>
    private void dispatchComplete()
    {
        if (!checkEnabledLoad())
        {
            return;
        }
        SandyDebug.loadLog(new object[]
            {
                "SandyLoader , dispatchComplete",
                this.resData.resId,
                this.loader != null,
                this.webRequest !=null
            });

        // Two-phase completion for unziptoCache. The first call keeps the bytes, frees the WWW and
        // starts unzipping. The unzip thread's complete message calls this again, and
        // unziptoCached then stops it from repeating. unziptoCached is reset in load, so a reused
        // loader runs this step again.
        if (this.resData.unziptoCache && unziptoCached==false) {
            unziptoCached = true;
            if (this.loader != null) {
                this.cacheBytes=this.loader.bytes;
                this.loader.Dispose();
                loader = null;
            }
            this.startFrame ();
            SandyDebug.loadLog(new object[]{ "load79:"+this.newURL,this.resData.clientURL,this.resData.scene });
            if (SandyCore.useNewLuaLoader) {
                ThreadManager.Instance ().unzip.unzipToCacheNew (this.newURL, this.progressQueue, this.completeQueue, this.errorQueue, this);
            } else {
                ThreadManager.Instance ().unzip.unzipToCache (this.newURL, this.progressQueue, this.completeQueue, this.errorQueue, this);
            }
            return;
        }


        // isLoadComplete is set before writing so getAudio can decode. The second unzip phase
        // skips writeCache because the WWW was released in the first.
        this.isLoadComplete = true;

        if (unziptoCached==false) {
            this.writeCache ();

        }
        
        this._dispatchComplete();
    }
    /// <summary>
    /// Decoded-file results bypass dispatchComplete, so neither isLoadComplete nor writeCache
    /// applies to them.
    /// </summary>
    private void decFileQueueByThread(IRequestMessage f, object obj)
    {
        this.data = obj;
        this._dispatchComplete();
    }

    public void laterLoad(UnityEngine.Object obj=null){
    }
    /// <summary>
    /// Synchronous counterpart of _dispatchComplete3: loads c_assName from resData.asset and stores
    /// it by type, with GameObjects and other types in gameObj, then finishes through
    /// _dispatchComplete2.
    /// </summary>
    public void laterLoad2()
    {
        if (!checkEnabledLoad())
        {
            //资源已经被销毁
            return;
        }
        UnityEngine.Object obj = this.resData.asset.LoadAsset(this.c_assName);
        if (this.resData.type == U3dObjectEnum.Texture2D_t)
        {
            this.resData.assetTexure = (obj as Texture2D);
        }
        else if (this.resData.type == U3dObjectEnum.TextAsset_t)
        {
            this.resData.assetText = obj.ToString();
        }
        else if (this.resData.type == U3dObjectEnum.AudioClip_t)
        {
            this.resData.assetClip = (obj as AudioClip);
        }
        else
        {
            this.resData.gameObj = obj;
        }
        this._dispatchComplete2();
    }

    /// <summary>
    /// Fills resData from whichever transport produced the result, checked in this order: WWW and
    /// web request (skipped when ecrypt), request2, request244, a bundle from bundleLoader or the
    /// ab argument, then synchronous Resources. A request whose scene is no longer shown is evicted
    /// and disposed without any event.
    /// </summary>
    void _dispatchComplete(AssetBundle ab=null)
    {
        #region 0524新增依赖资源管理机制
        this.stopFrame();

        ResLoadQueue.loaderComplete(this.resData);


        if (ResManager.sceneIsShow (resData.scene) == false) {
            SandyDebug.loadLog(new object[]{ "complete not in scene,",resData.resId,resData.scene });
            this.disposeAndDelCache ();
            return;
        }

                 
        if (this.loader != null && this.ecrypt == false)
        {
            try
            {
                AssetBundle _ab = this.loader.assetBundle;
                this.resData.asset = _ab;
                this.resData.assetTexure = getTexture();

                if (this.resData.type == U3dObjectEnum.TextAsset_t)
                {
                    this.resData.assetText = this.loader.text;
                }
                else if (this.resData.type == U3dObjectEnum.Gameobject_t)
                {
                    // For GameObject bundles the URL stands in as assetText.
                    this.resData.assetText = this.resData.url;
                }

                if (this.resData.type == U3dObjectEnum.AudioClip_t)
                {
                    this.resData.assetClip = getAudio();
                }
            }
            catch (Exception ex)
            {
                SandyDebug.LogWarning(new object[]
                    {
                        "assetbundle error",
                        resData.resId
                    });
            }

        }
        else if (this.webRequest != null && this.ecrypt == false)
        {
            if (this.resData.type == U3dObjectEnum.Texture2D_t)
            {
                try
                {
                    // A response that cannot be decoded as a texture turns the completion into an
                    // error event.
                    this.resData.assetTexure = DownloadHandlerTexture.GetContent(this.webRequest);
                }
                catch (System.Exception ex)
                {
                    this.dispatchError();
                    return;
                }

            }
            else if (this.resData.type == U3dObjectEnum.TextAsset_t)
            {
                this.resData.assetText = this.webRequest.downloadHandler.text;
            }

        }
        else if (this.request2 != null)
        {
            if (this.resData.type == U3dObjectEnum.Gameobject_t)
            {
                this.data = (this.request2.asset as GameObject);
                if (this.resData.isAtlas)
                {
                    this.resData.assetText = "this atlas loaded";
                }
            }
            else if (this.resData.type == U3dObjectEnum.Texture2D_t)
            {
                this.data = (this.request2.asset as Texture2D);
                this.resData.assetTexure = (this.request2.asset as Texture2D);
            }
            else if (this.resData.type == U3dObjectEnum.Material_t)
            {
                this.data = (this.request2.asset as Material);
            }
            else if (this.resData.type == U3dObjectEnum.TextAsset_t)
            {
                this.data = (this.request2.asset as TextAsset);
                this.resData.assetText = (this.request2.asset as TextAsset).ToString();
            }
            else if (this.resData.type == U3dObjectEnum.AudioClip_t)
            {
                this.data = (this.request2.asset as AudioClip);
                this.resData.assetClip = getAudio();
            }
        }
        else if(this.request244 != null)
        {
            if (this.resData.type == U3dObjectEnum.Gameobject_t)
            {
                this.data = (this.request244.asset as GameObject);
                if (this.resData.isAtlas)
                {
                    this.resData.assetText = "this atlas loaded";
                }
            }
            else if (this.resData.type == U3dObjectEnum.Texture2D_t)
            {
                this.data = (this.request244.asset as Texture2D);
                this.resData.assetTexure = (this.request244.asset as Texture2D);
            }
            else if (this.resData.type == U3dObjectEnum.Material_t)
            {
                this.data = (this.request244.asset as Material);
            }
            else if (this.resData.type == U3dObjectEnum.TextAsset_t)
            {
                this.data = (this.request244.asset as TextAsset);
                this.resData.assetText = (this.request244.asset as TextAsset).ToString();
            }
            else if (this.resData.type == U3dObjectEnum.AudioClip_t)
            {
                this.data = (this.request244.asset as AudioClip);
                this.resData.assetClip = getAudio();
            }
        }
        else if (this.bundleLoader != null || ab!=null)
        {
            AssetBundle _ab = null;
            if (this.bundleLoader != null) {
                _ab = this.bundleLoader.assetBundle;
            } else if (ab != null) {
                _ab = ab;
            }
            this.resData.asset = _ab;
            string r_type = StringUtils.getTypeByURL(this.newURL);
            if (downfileType_a == null) {
                downfileType_a = downfileType.Split (',');
            }
            bool flag = false;
            for (int i = 0; i < downfileType_a.Length; i++) {
                // Example: a bundle with newURL ending ".json" has type "json", found in
                // downfileType_a, so it completes without extracting an asset.
                if (downfileType_a [i] == r_type) {
                    flag = true;
                }
            }
            if (flag) {
                
                this._dispatchComplete2();
                return;
            }

            if (_ab == null) {
                RalreLinMonoBehaviour.LogWarning(new object[]
                    {
                        "ab2 not find asset",
                        this.resData.resId
                    });
            }
            bool b8 = false;
            if (this.resData.asset != null)
            {
                // Extraction is skipped only for asynchronous loads coming from an asset loader.
                // Without a main asset, the first name containing ".prefab" is chosen, else the
                // first name: ["assets/a/icon.png","assets/a/panel.prefab"] picks panel.prefab.
                if (!this.fromAssetLoader || !this.resData.async) {
                    if (resData.asset.mainAsset == null) {
                        string[] names = resData.asset.GetAllAssetNames ();

                        if (names.Length > 0) { 
                            string ass_n = names [0];
                            for (int k = 0; k < names.Length; k++) {
                                if (names[k].IndexOf (".prefab") != -1) {
                                    ass_n = names [k];
                                    break;
                                }
                            }

                            ResManager.loaderComplete2 (this.resData);

                            // Asynchronous non-texture loads finish later in the
                            // _dispatchComplete3 coroutine; textures and synchronous loads finish
                            // now through laterLoad2, both after ResManager.loaderComplete2.
                            if (this.resData.async && this.resData.type!=U3dObjectEnum.Texture2D_t) {
                                this.loadTask = new Task (_dispatchComplete3(ass_n), true);
                            } else {
                                c_assName=ass_n;
                                this.laterLoad2 ();
                            }
                            b8 = true;
                            return;
                        } 
                        else 
                        {
                            RalreLinMonoBehaviour.LogWarning (new object[]{ "ab1 not find asset", this.resData.resId });
                        }
                    }
                }
            }


            // Without extraction, texture, text and clip are filled from the bundle's main asset
            // or the WWW through the getters.
            if (b8 == false) {
                resData.assetTexure = this.getTexture ();
                if (this.resData.type == U3dObjectEnum.TextAsset_t) {
                    this.resData.assetText = this.getText ();
                } 
                this.resData.assetClip = this.getAudio ();
            }
        }
        else if (this.resData.userResourcesLoad && this.resData.async == false)
        {
            if (this.resData.type == U3dObjectEnum.Gameobject_t)
            {

                if (SandyCore.loadResoucesFromAB && this.resData.forceUserResouces==false) {
                    this.data = ResManager.resoucesab.LoadAsset (this.resData.getValue2 (), typeof(GameObject)) as GameObject;
                } else {
                    this.data = Resources.Load(this.resData.getValue2(), typeof(GameObject)) as GameObject;
                }

                if (this.resData.isAtlas)
                {
                    this.resData.assetText = "this atlas loaded";
                }
            }
            else if (this.resData.type == U3dObjectEnum.Texture2D_t)
            {
                if (SandyCore.loadResoucesFromAB && this.resData.forceUserResouces==false) {
                    this.data = ResManager.resoucesab.LoadAsset (this.resData.getValue2 (), typeof(Texture2D)) as Texture2D;
                } else {
                    this.data = Resources.Load(this.resData.getValue2(), typeof(Texture2D)) as Texture2D;
                }

                this.resData.assetTexure = (this.data as Texture2D);
            }
            else if (this.resData.type == U3dObjectEnum.Material_t)
            {
                if (SandyCore.loadResoucesFromAB && this.resData.forceUserResouces==false) {
                    this.data = ResManager.resoucesab.LoadAsset (this.resData.getValue2 (), typeof(Material)) as Material;
                } else {
                    this.data = Resources.Load(this.resData.getValue2(), typeof(Material)) as Material;
                }

            }
            else if (this.resData.type == U3dObjectEnum.TextAsset_t)
            {
                if (SandyCore.loadResoucesFromAB && this.resData.forceUserResouces==false) {
                    this.data = ResManager.resoucesab.LoadAsset (this.resData.getValue2 (), typeof(TextAsset)) as TextAsset;
                } else {
                    this.data = Resources.Load(this.resData.getValue2(), typeof(TextAsset)) as TextAsset;
                }

                // Compressed text assets are decompressed before being stored as assetText.
                if (this.resData.isCompress) {
                    this.resData.assetText = SandyLuaUtil.Decompress ((this.data as TextAsset).ToString());
                } else {
                    this.resData.assetText = (this.data as TextAsset).ToString();
                }
            }
            else if (this.resData.type == U3dObjectEnum.AudioClip_t)
            {

                if (SandyCore.loadResoucesFromAB && this.resData.forceUserResouces==false) {
                    this.data = ResManager.resoucesab.LoadAsset (this.resData.getValue2 (), typeof(AudioClip)) as AudioClip;
                } else {
                    this.data = Resources.Load(this.resData.getValue2(), typeof(AudioClip)) as AudioClip;
                }

                this.resData.assetClip = getAudio();
            }
        }
        #endregion
        _dispatchComplete2();

    }


    /// <summary>
    /// Loads the chosen asset asynchronously; disposal, a cleared Task, a missing bundle, a null
    /// request or a null asset all end in unload with no event.
    /// </summary>
    private IEnumerator _dispatchComplete3(string  assName)
    {
        if (isDispose || loadTask==null||resData==null)
        {
            this.unload();
            yield break;
        }

        if (resData.asset == null) {
            this.unload();
            yield break;
        }


        AssetBundleRequest request = resData.asset.LoadAssetAsync(assName);

        yield return request;
        // The yield is done, so the Task is released; a later check of loadTask would see null.
        this.stoploadTask ();
        if (request == null) {
            this.unload ();
            yield break;
        }


        UnityEngine.Object obj = request.asset;
        if (obj == null) {
            this.unload ();
            yield break;
        }
   


        if (this.resData.type == U3dObjectEnum.Texture2D_t)
        {
            this.resData.assetTexure = (obj as Texture2D);

        }
        else if (this.resData.type == U3dObjectEnum.TextAsset_t)
        {
            this.resData.assetText = obj.ToString();
        }
        else if (this.resData.type == U3dObjectEnum.AudioClip_t)
        {
            this.resData.assetClip =(obj as AudioClip) ;
        }
        else
        {
            this.resData.gameObj = obj;
        }

        _dispatchComplete2();
    }

    /// <summary>
    /// Registers atlases and fonts, updates ResManager, then dispatches onCompleteEvent with
    /// resData. b_atlasDispatch records that assetloaderComplete already ran so the Resources step
    /// below does not call it again.
    /// </summary>
    private void _dispatchComplete2()
    {
        
        bool b_atlasDispatch = false;

        if (this.resData.isFont){
            if (this.resData.userResourcesLoad) {
                b_atlasDispatch=true;
                ResManager.assetloaderComplete (this.resData, this.data as UnityEngine.Object);
            }
        }

        else if (this.resData.isAtlas)
        {
            if (this.resData.userResourcesLoad && this.data!=null)
            {
                SandyThemeManager.putAtlas(this.resData, this.data as UnityEngine.Object);
                b_atlasDispatch = true;
                ResManager.assetloaderComplete(this.resData, this.data as UnityEngine.Object);
            }
            else if(this.data!=null){
                SandyThemeManager.putAtlas(this.resData, this.data as UnityEngine.Object);
                b_atlasDispatch = true;
                ResManager.assetloaderComplete(this.resData, this.data as UnityEngine.Object);
            }
            else
            {
                // Without data an atlas is taken from the bundle's main asset or from gameObj
                // filled by laterLoad2 or _dispatchComplete3; neither present only logs.
                if (this.resData.asset != null)
                {
                    if (this.resData.asset.mainAsset != null)
                    {
                        SandyThemeManager.putAtlas(this.resData, this.resData.asset.mainAsset);
                    }
                    else if (this.resData.gameObj != null)
                    {
                        GameObject objz = this.resData.gameObj as GameObject;

                        SandyThemeManager.putAtlas(this.resData, objz);
                    }
                    else
                    {
                        SandyDebug.LogError(new object[] { "SandyLoader _dispatchComplete 133 resData.asset is null", this.resData.resId });
                    }
                }
                else
                {
                    SandyDebug.LogError(new object[] { "SandyLoader _dispatchComplete 12 resData.asset is null", this.resData.resId });
                }
            }
        }
        #region 0524新增依赖资源管理机制
        // Only cacheable requests are recorded as complete in ResManager.
        if (this.resData.isCache)
        {
            ResManager.loaderComplete(this.resData);
        }

        if (this.resData.userResourcesLoad && b_atlasDispatch == false)
        {

            ResManager.assetloaderComplete(this.resData, this.data as UnityEngine.Object);
        }
        #endregion
        SandyEvent e = new SandyEvent(SandyEventEnum.onCompleteEvent, null, null);
        e.data = this.resData;
        e.target = this;
        this.dispatchEvent(e);
    }



    /// <summary>
    /// Completes from an entry that is already loaded instead of loading: any in-flight transport
    /// is cleared, the asset, texture, text and clip are copied from d.assetData, atlases are
    /// registered, and onCompleteEvent is dispatched.
    /// </summary>
    public void loadAssetBundleComplete(ResLoadAssetBundle d)
    {
      
        #region 0524新增依赖资源管理机制
        ResLoadQueue.loaderComplete(this.resData);
        ResLoadScene.addResRef(this.resData);
        this.stopFrame();
        this.clearLoader();



        this.resData.isHttp = d.assetData.isHttp;
        this.resData.asset = d.assetData.getAsset();
        this.resData.assetTexure = d.assetData.assetTexure;
        this.resData.assetText = d.assetData.assetText;
        this.resData.assetClip = d.assetData.assetClip;



        if (this.resData.isAtlas)
        {
            if (d.assetData.u3dObj != null)
            {
                SandyThemeManager.putAtlas(this.resData, d.assetData.u3dObj);
               
            }
            else if (d.assetData.gameObj != null)
            {
                SandyThemeManager.putAtlas(this.resData, d.assetData.gameObj);

            }
            else
            {
                SandyDebug.LogWarning(new object[]
                    {
                        "asset atlas not find",
                        this.resData.resId
                    });
            }
        }
        SandyDebug.loadLog(new object[]
            {
                "sandyloader,loadAssetBundleComplete2",
                this.resData.resId,
                this.fromAssetLoader,this.resData.assetTexure != null
            });

        #endregion
        SandyEvent e = new SandyEvent(SandyEventEnum.onCompleteEvent, null, null);
        e.data = this.resData;
        e.target = this;
        this.dispatchEvent(e);
    }

    /// <summary>
    /// Stop order: frame updates off, coroutine Task stopped, listener removed, download cancelled,
    /// timeout counter off. Every completion and error path calls this first.
    /// </summary>
    private void stopFrame()
    {
        this.canUpdate = false;
        stoploadTask ();
        this.removeFrameListener(this.frameId);
        this.frameId = 0;
        if (this.file != null)
        {
            this.file.stopload(this.newURL, this.resData.clientURL);
        }
        this.file = null;
        this.onFrame_n = -1;
    }

    public void stopLoad()
    {
        this.stopFrame ();
        if (loadTask != null) {
            loadTask.Stop();
            loadTask = null;
        }
    }

    /// <summary>
    /// Releases transports, the result and cached bytes, removes the loader from
    /// AssetBundleLoadQueue and tells ResLoadQueue and ResManager; resData itself stays assigned.
    /// </summary>
    public void unload()
    {
        c_assName = string.Empty;
        this.disposeLoad();

        this.data = null;

        cacheBytes = null;
        this.isLoadComplete = false;
        AssetBundleLoadQueue.removeLoader(this);
        #region 0524
        ResLoadQueue.loaderUnload(this.resData);
        ResManager.loaderUnload(this.resData, this);
        #endregion

    }


    /// <summary>
    /// 在pattern加回收后
    /// </summary>
    public void unload2(){
        c_assName = string.Empty;
        this.disposeLoad();

        this.data = null;
        this.isLoadComplete = false;
        ResManager.loaderStartNextUnload(resData, this,false);
    }

    private void disposeLoad(){
        this.stopFrame();

        this.clearLoader();
    }

    /// <summary>
    /// Disposes the web request and WWW inside try so a failing Dispose cannot stop the cleanup,
    /// then nulls every transport reference.
    /// </summary>
    public void clearLoader()
    {
        if (this.file != null)
        {
            this.file.stopload(this.newURL, this.resData.clientURL);
        }
        this.file = null;
        this.request2 = null;
        this.request244 = null;
        if (this.webRequest != null)
        {
            try
            {
                this.webRequest.Dispose();
            }
            catch (Exception ex)
            {
            }
        }
        this.webRequest = null;

        if (this.loader != null)
        {
            try
            {
                this.loader.Dispose();
            }
            catch (Exception ex)
            {
            }
        }

        this.loader = null;

    }

    /// <summary>
    /// Evicts the request's cache entry, then disposes this loader, which also unloads it.
    /// </summary>
    public void disposeAndDelCacheFromImage(bool imm=false){
        if (resData != null) {
            ResManager.removeFromCache (this.resData, imm);
        }
        this.Dispose();

    }

    public void disposeAndDelCache(bool imm = false)
    {
        if (this.file != null)
        {
            this.file.stopload(this.newURL, this.resData.clientURL);
        }
        this.file = null;

        if (this.resData != null)
        {
            ResManager.removeFromCache(this.resData, imm);
        }
        this.Dispose();

    }

    /// <summary>
    /// Matches on resIdNoScene, so the same resource requested from another scene also counts.
    /// </summary>
    public bool checkCanDispose(ResData d){
        if (resData != null && d != null) {
            if (resData.resIdNoScene == d.resIdNoScene) {
                return true;
            }
        }
        return false;
    }

    #region 0604
    /// <summary>
    /// Set once by Dispose; afterwards load refuses, startDownload returns and checkEnabledLoad
    /// fails, so the loader cannot be reused.
    /// </summary>
    public bool child_Dispose_b=false;
    /// <summary>
    /// Runs only once: unload, then the base disposal, which also guards against re-entry through
    /// isDispose.
    /// </summary>
    public override void Dispose()
    {
        if (this.isDispose)
        {
            return;
        }
        if (this.child_Dispose_b)
        {
            return;
        }
        this.child_Dispose_b = true;

        this.unload();

        base.Dispose();
    }

    #endregion

    /// <summary>
    /// Text is taken in this order: data as a string, data as a TextAsset, non-empty WWW text, then
    /// resData.assetText. Requests that are not text types log a warning and get an empty string.
    /// </summary>
    public string getText()
    {
        if (this.resData == null)
        {
            return string.Empty;
        }
        if (this.resData.type != U3dObjectEnum.TextAsset_t)
        {
            RalreLinMonoBehaviour.LogWarning(new object[]
                {
                    "load cont error not textasset",
                    this.url
                });
            return string.Empty;
        }
        if (this.data != null)
        {
            if (this.data.GetType() == typeof(string))
            {
                return this.data as string;
            }
            if (this.data.GetType() == typeof(TextAsset))
            {
                return	(this.data as TextAsset).text;
            }
        }
        

        string s = string.Empty;
        if (this.loader != null)
        {
            s = this.loader.text;
        }
        if (!string.IsNullOrEmpty(s))
        {
            return s;
        }
        s = this.resData.assetText;
        return s;
    }

    /// <summary>
    /// A stored error wins; otherwise the WWW error, or empty when no WWW exists.
    /// </summary>
    public string getError()
    {
        if (!string.IsNullOrEmpty(this.error))
        {
            return this.error;
        }
        if (this.loader != null)
        {
            return this.loader.error;
        }
        return string.Empty;
    }

    /// <summary>
    /// assetbundle会存在内存冗余，这里进行了优化
    /// </summary>
    /// <returns></returns>
    public Texture2D getTexture()
    {
        if (this.resData.type != U3dObjectEnum.Texture2D_t)
        {
            return null;
        }
        if (this.data != null && this.data.GetType() == typeof(Texture2D))
        {
            return this.data as Texture2D;
        }
        if (this.resData.assetTexure != null)
        {
            return this.resData.assetTexure;
        }
        //兼容hand_book
        if (this.resData.asset != null && this.resData.asset.mainAsset !=null) {
            return this.resData.asset.mainAsset as Texture2D;
        }
        if (this.loader != null)
        {
            if (this.resData.imgSize > 0)
            {
                Texture2D tu = null;

                if (ToolUtils.isAndroid ()) {
                    tu = new Texture2D (this.resData.imgSize, this.resData.imgSize, TextureFormat.ETC2_RGBA8, false, false);
                } else if (ToolUtils.isPC ()) {
                    tu = new Texture2D (this.resData.imgSize, this.resData.imgSize, TextureFormat.DXT5, false, false);
                } else if (ToolUtils.isIphone ()) {
                    tu = new Texture2D (this.resData.imgSize, this.resData.imgSize, TextureFormat.PVRTC_RGBA4, false, false);
                }




                tu.Apply(true, true);
                this.loader.LoadImageIntoTexture(tu);
                this.resData.assetTexure = tu;

                // The WWW is disposed once the texture has been taken, while the field keeps
                // referring to it.
                this.loader.Dispose();


            }
            else
            {
                    Texture2D _t = this.loader.textureNonReadable;

                    if (_t != null)
                    {
                        this.resData.assetTexure = _t;
                        this.loader.Dispose();
                        return _t;
                    }
            }
        }
        else if (this.webRequest != null)
        {
            // Web request textures are decoded on every call and not stored in resData here.
            return DownloadHandlerTexture.GetContent(this.webRequest);
        }
        return this.resData.assetTexure;
    }

    /// <summary>
    /// assetbundle会存在内存冗余，这里进行了优化
    /// </summary>
    /// <returns></returns>
    public AudioClip getAudio()
    {
        // Sources in order: data, the bundle main asset, assetClip, then an OGG clip streamed from
        // the WWW, which requires isLoadComplete. Exceptions while decoding are swallowed and the
        // method returns assetClip.
        if (this.resData.type != U3dObjectEnum.AudioClip_t)
        {
            return null;
        }
        if (this.data != null && this.data.GetType() == typeof(AudioClip))
        {
            return this.data as AudioClip;
        }

        if (this.resData.asset != null && this.resData.asset.mainAsset !=null) {
            return this.resData.asset.mainAsset as AudioClip;
        }

        if (this.resData.assetClip != null)
        {
            return this.resData.assetClip;
        }

        if (this.loader != null && this.isLoadComplete == true)
        {
            try{
                AudioClip clip =null;
                //以AudioClip方式使用ogg
                clip = this.loader.GetAudioClip(false, true, AudioType.OGGVORBIS);
                if (clip != null)
                {
                    this.resData.assetClip = clip;
                    return clip;
                }
            }catch(Exception e){
                //未知音频错误
            }

        }
        return this.resData.assetClip;
    }

    public AssetBundle getAssetbundle()
    {
        return this.resData.asset;
    }

    /// <summary>
    /// Only the bundle's main asset is considered; GameObjects loaded through Resources live in
    /// data and are not returned here.
    /// </summary>
    public override GameObject getGameObject()
    {
        if (this.resData == null)
        {
            return null;
        }
        if (this.resData.asset != null)
        {
            return this.resData.asset.mainAsset as GameObject;
        }
        return null;
    }

    public void __load22(){
        

    }
    public void __load23(){
        
    }

    /// <summary>
    /// Returns a new instance of a prefab on each call. PC and Windows player builds without
    /// forcePC instantiate from Resources. Elsewhere a prefab cached in objFromAB_map is reused, or
    /// the bundle is loaded, its prefab chosen as in _dispatchComplete, cached under def and
    /// instantiated.
    /// </summary>
    public GameObject getGameObjectFromAssetBundle(string _ph){
	    string def=SandyVer.res_v+_ph;

        if (ToolUtils.isPC () || ToolUtils.isWinPlayer ()) {
            if (!SandyCore.forcePC) {
                return UnityEngine.Object.Instantiate (Resources.Load (def)) as GameObject;
            }
		}
        if (objFromAB_map.ContainsKey (def)) {
            return UnityEngine.Object.Instantiate (objFromAB_map[def]) as GameObject;
        }


        // Example: with _ph "Login/Panel", url1 is getGamePathURL() + "/res/ui/" + lowercase(res_v
        // + "Login/Panel") + ".assetbundle"; the cache key def keeps its original case.
        string url1= SandyServices.getGamePathURL()+"/res/ui/"+def.ToLower()+".assetbundle";;


        AssetBundle ab = null;
        bool haveResInPKG = false;

        SandyDebug.loadLog(new object[]
            {
                "getGameObjectFromAssetBundle1",
                url1,
                haveResInPKG
            });

        if (ToolUtils.isRelease()) {
            url1 = VersionControl.checkNewUIFile (url1, this, ref haveResInPKG);
		}
        url1=SandyServices.getPhoneUrl(url1);

        SandyDebug.loadLog(new object[]
            {
                "getGameObjectFromAssetBundle2",
                url1,
                haveResInPKG
            });
        // The in-package path reads this.verFile, so it needs a verFile set by checkNewUIFile for
        // this URL.
        if (haveResInPKG) {
            this.verFile.read2 ();
            ab = AssetBundle.LoadFromMemory (this.verFile.fileBy);
        } else {
            
            ab = AssetBundle.LoadFromFile (url1);
        }

        if (ab == null) {
            return null;
        }
        string[] names = ab.GetAllAssetNames ();
        if (names.Length > 0) {
            string ass_n = names [0];
            for (int k = 0; k < names.Length; k++) {
                if (names [k].IndexOf (".prefab") != -1) {
                    ass_n = names [k];
                    break;
                }
            }


            // Dictionary.Add throws on a repeated key; the ContainsKey check above returns first,
            // so each def is added once.
            objFromAB_map.Add (def, ab.LoadAsset (ass_n));
            return UnityEngine.Object.Instantiate (objFromAB_map [def]) as GameObject;
        }
        return null;
    }


}
