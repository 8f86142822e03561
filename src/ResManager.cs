/*
 * Routes resource load requests, each described by a ResTempData, to one ResLoadScene per scene
 * name, and forwards loader events (completion, error, unload) to the ResLoadAssetBundle record
 * that ResLoadScene.getResLoad finds for the request. It also keeps a short-name-to-path table
 * built from one asset bundle, a list of objects waiting for delayed disposal that resUpdate polls
 * once per frame, and a set of scene names marked as shown. ResTempData carries a request's URL,
 * asset id, scene and load options, and its resId strings are the keys used to find records. init
 * registers a fixed set of default scenes once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class ResManager
{
    /// <summary>
    /// Holds the last bundle passed to setResoucesAB.
    /// </summary>
    public static AssetBundle resoucesab;
    static bool _inited = false;
    /// <summary>
    /// Maps a short name to a full asset path inside resoucesab; filled by setResoucesAB and read
    /// by ResTempData.getValue2 with a lowercased key.
    /// </summary>
    public static Dictionary<string, string> resouce_lists = new Dictionary<string, string>();
    /// <summary>
    /// One ResLoadScene per scene name, created the first time loader sees that scene.
    /// </summary>
    private static Dictionary<string, ResLoadScene> sceneDict = new Dictionary<string, ResLoadScene>();
    /// <summary>
    /// When false, loaderUnload returns at once and nothing is unbound or removed.
    /// </summary>
    public static bool loaderUnload_enabled = true;

    public static void init()
    {
        // Guarded so that repeated calls register the default scenes only once.
        if (_inited) return; _inited = true;
        // SceneEnum.scene0 and SceneEnum.scene7 below are not among the names unRegsterScene
        // refuses by name, so removeByScene can unregister them; the SandySceneEnum scenes here
        // are.
        registerScene(SandySceneEnum.scene50);
        registerScene(SandySceneEnum.scene60);
        registerScene(SandySceneEnum.scene70);
        registerScene(SandySceneEnum.scene80);
        registerScene(SandySceneEnum.scene90);
        registerScene(SandySceneEnum.scene100);
        registerScene(SandySceneEnum.scene1);
        registerScene(SceneEnum.scene0);
        registerScene(SceneEnum.scene7);

    }
    /// <summary>
    /// Builds the short name by stripping the "assets/gui/resources/" prefix and cutting at the
    /// first dot, so "assets/gui/resources/icons/hero.png" is stored under "icons/hero", and
    /// "a.b.png" under just "a". On a duplicate short name the first path is kept and the later one
    /// is only logged.
    /// </summary>
    public static void setResoucesAB(AssetBundle b)
    {
        resoucesab = b;
        string[] tmpNames = b.GetAllAssetNames();
        for (int i = 0; i < tmpNames.Length; i++)
        {
            string tmpN = tmpNames[i];
            tmpN = tmpN.Replace("assets/gui/resources/", string.Empty);
            tmpN = (tmpN.Split('.'))[0];
            if (resouce_lists.ContainsKey(tmpN))
            {
                SandyDebug.LogWarning(">>", tmpNames[i]);
            }
            else
            {
                resouce_lists.Add(tmpN, tmpNames[i]);
            }
        }
    }
    private static bool _laterDisposeResBool = false;
    public static bool laterDisposeResBool
    {
        get { return _laterDisposeResBool; }
        set { _laterDisposeResBool = value; }
    }
    /// <summary>
    /// A request with an empty scene is logged and dropped; otherwise the scene's ResLoadScene is
    /// fetched or created and the request is passed to it unchanged.
    /// </summary>
    public static void loader(ResTempData dat, bool isAsset = false)
    {
        if (string.IsNullOrEmpty(dat.scene))
        {
            SandyDebug.LogWarning("ResManager scene is null", dat.resId);
          
            return;

        }
        ResLoadScene rls = null;
        if (sceneDict.ContainsKey(dat.scene))
        {
            rls = sceneDict[dat.scene];
        }
        else
        {
            rls = new ResLoadScene();
            rls.scene = dat.scene;
            sceneDict.Add(dat.scene, rls);
        }
        rls.loader(dat, isAsset);
    }
    public static void loader2(ResTempData dat, ResLoadQueueItem rlqi, bool isAsset)
    {
   
    }
    /// <summary>
    /// Both overloads go straight to the static ResLoadScene.getResLoad, so the lookup does not
    /// depend on sceneDict.
    /// </summary>
    public static ResLoadAssetBundle getResLoad(ResTempData dat)
    {
        return ResLoadScene.getResLoad(dat);
    }
    public static ResLoadAssetBundle getResLoad(string dat)
    {
        return ResLoadScene.getResLoad(dat);
    }

    /// <summary>
    /// Releases a loader from a resource that has not finished loading; a finished resource is left
    /// as it is. When no master loader is set, the first bound loader becomes master and is started
    /// unless it is the one leaving. Only the master loader is unbound here: if getBindTargetTotal
    /// reports zero the resource is also removed from ResLoadScene, otherwise mastership passes to
    /// the next bound loader, which is started. A loader that is not master stays bound.
    /// </summary>
    public static void loaderUnload(ResTempData dat, IResManage loader)
    {
        if (dat == null) return;
        if (!loaderUnload_enabled) return;
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
            bool tIsDel = false;
            // Asset loaders test isCompleted; other loaders count as unfinished only while both
            // isCompleted2 and isCompleted3 are false.
            if (loader.isAssetLoader)
            {
                if (!tResLoad.isCompleted)
                {
                    tIsDel = true;
                }
            }
            else
            {
                if ((!tResLoad.isCompleted2) && (!tResLoad.isCompleted3))
                {
                    tIsDel = true;
                }
            }

            if (tIsDel)
            {
                if (tResLoad.masterLoad == null)
                {
                    tResLoad.masterLoad = tResLoad.getFirst();
                    if (tResLoad.masterLoad != null && tResLoad.masterLoad != loader)
                    {
                        tResLoad.masterLoad.startLoad();
                    }
                }

                if (loader != null && tResLoad.masterLoad == loader)//主loader
                {
                    if (tResLoad.getBindTargetTotal(loader) == 0)
                    {
                        SandyDebug.loadLog("loaderUnload",dat.resId);

                        tResLoad.removeBindTarget(loader);
                        ResLoadScene.removeRes(dat);
                    }
                    else
                    {
                        tResLoad.removeBindTarget(loader);
                        tResLoad.masterLoad = tResLoad.getFirst();
                        if (tResLoad.masterLoad != null && tResLoad.masterLoad != loader)
                        {
                            tResLoad.masterLoad.startLoad();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the same unfinished test as loaderUnload but only hands mastership from this loader to
    /// the next bound one; it never removes the resource, ignores loaderUnload_enabled and does not
    /// pick a master when none is set.
    /// </summary>
    public static void loaderStartNextUnload(ResTempData dat, IResManage loader, bool disErr = true)
    {
        if (dat == null) return;
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
            bool tIsDel = false;
            if (loader.isAssetLoader)
            {
                if (!tResLoad.isCompleted)
                {
                    tIsDel = true;
                }
            }
            else
            {
                if ((!tResLoad.isCompleted2) && (!tResLoad.isCompleted3))
                {
                    tIsDel = true;
                }
            }

           
            if (tIsDel)
            {
                if (loader != null && tResLoad.masterLoad == loader)//主loader
                {
                    tResLoad.removeBindTarget(loader);
                    tResLoad.masterLoad = tResLoad.getFirst();
                    if (tResLoad.masterLoad != null && tResLoad.masterLoad != loader)
                    {
                        tResLoad.masterLoad.startLoad();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns true after forwarding to the record; with no record it logs a warning and returns
    /// false.
    /// </summary>
    public static bool loaderComplete(ResTempData dat)
    {
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
        SandyDebug.loadLog("ResManager , res loader complete,", dat.resId, dat.asset != null);

            tResLoad.loaderComplete(dat);

            return true;
        } else
        {
            SandyDebug.LogWarning("loaderComplete error,", dat.resId);
            return false;
        }
    }
    /// <summary>
    /// Same flow as loaderComplete, but calls the record's loaderComplete2.
    /// </summary>
    public static bool loaderComplete2(ResTempData dat)//加载完成
    {
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
            SandyDebug.loadLog("ResManager , res loader complete2222,", dat.resId, dat.asset != null);

            tResLoad.loaderComplete2(dat);

            return true;
        } else
        {
            SandyDebug.LogWarning("loaderComplete error222,", dat.resId);

            return false;
        }
    }
    /// <summary>
    /// The record, if any, is told first; the request is then removed from ResLoadScene with the
    /// same true flag that removeFromCache passes as imm, and this removal runs even when no record
    /// was found.
    /// </summary>
    public static void loaderError(ResTempData dat, bool isAsset = false)
    {
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
            tResLoad.loaderError(isAsset);
        }
        ResLoadScene.removeRes(dat, true);
    }
    /// <summary>
    /// A null object returns false before the lookup, so the record is never told about a missing
    /// asset.
    /// </summary>
    public static bool assetloaderComplete(ResTempData dat, UnityEngine.Object d)
    {
        if (d == null)
        {
            SandyDebug.LogWarning2("asset res not find", dat.resId);
            return false;
        }
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
        SandyDebug.loadLog("ResManager , res assetloader complete,", dat.resId, d != null);
            tResLoad.assetloaderComplete(d);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Disposes only the bundle held in the record's assetData and keeps the record; returns true
    /// whenever a record exists, even if assetData is null.
    /// </summary>
    public static bool assetloaderUnload(ResTempData dat)
    {
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
            SandyDebug.loadLog("ResManager , assetloaderUnload,", dat.resId);
            if (tResLoad.assetData != null)
                tResLoad.assetData.disposeAB();
            return true;
        }
        return false;
    }
    /// <summary>
    /// isAsset selects isCompleted; otherwise only isCompleted2 is read, unlike loaderUnload, which
    /// also accepts isCompleted3. A missing record gives false.
    /// </summary>
    public static bool checkLoadComplete(ResTempData dat,bool isAsset = false)
    {
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if(tResLoad!=null)
        {
            if (isAsset)
            {
                return tResLoad.isCompleted;
            } else
            {
                return tResLoad.isCompleted2;
            }
        }
        return false;
    }
    public static ResData getRes(ResTempData dat)
    {
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
            return tResLoad.assetData;
        }
        return null;
    }
    /// <summary>
    /// Returns null when there is no record; otherwise whatever the record's ResData.getAsset
    /// returns.
    /// </summary>
    public static AssetBundle getAssetBundle(ResTempData dat)
    {
        ResData t = getRes(dat);
        if(t!=null)
        {
            return t.getAsset();
        }
        return null;
    }
    /// <summary>
    /// Frees the scene's resources, stops its load queue, then tries to unregister the scene; that
    /// last step is refused for noDel scenes and the fixed names in unRegsterScene.
    /// </summary>
    public static void removeByScene(string type)
    {
        
        ResLoadScene.removeByScene(type);
        ResLoadQueue.stop(type);
        unRegsterScene(type);
    }
    /// <summary>
    /// Applies the removal to every ResLoadScene in sceneDict.
    /// </summary>
    public static void removeByType(int type)
    {
        Dictionary<string, ResLoadScene>.Enumerator enumerator = sceneDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            enumerator.Current.Value.removeByType(type);
        }
        enumerator.Dispose();
    }
    /// <summary>
    /// Does nothing for null input or when no record exists; imm is passed through to
    /// ResLoadScene.removeRes.
    /// </summary>
    public static void removeFromCache(ResTempData dat,bool imm = false)
    {
        if (dat == null)
        {
            return;
        }
        ResLoadAssetBundle tResLoad = getResLoad(dat);
        if (tResLoad != null)
        {
            ResLoadScene.removeRes(dat, imm);
        }
    }
    /// <summary>
    /// The first line counts objects still waiting in resAssets, followed by each scene's own log
    /// lines.
    /// </summary>
    public static List<string> log()
    {
        List<string> ret = new List<string>();
        ret.Add("wait dispose," + resAssets.Count);
        foreach (KeyValuePair<string, ResLoadScene> o in sceneDict)
        {
            ret.AddRange(o.Value.log());
        }
        return ret;
    }
    /// <summary>
    /// Objects waiting for delayed disposal; addResAssets skips one already present, so each
    /// appears at most once.
    /// </summary>
    public static List<IlaterDispose> resAssets = new List<IlaterDispose>();
    private static int currFrame = 0;

    public static void addResAssets(IlaterDispose ab)
    {
        if(resAssets.IndexOf(ab) == -1)
        {
            resAssets.Add(ab);
        }
    }
    public static void removeResAssets(IlaterDispose ab)
    {
        if (resAssets.IndexOf(ab) != -1)
        {
            resAssets.Remove(ab);
        }
    }
    /// <summary>
    /// Runs in three passes: checkAdd with the current frame on every entry while copying them to a
    /// snapshot, then checkDispose on the snapshot, collecting those that return true, then removal
    /// of the collected ones. Iterating the snapshot keeps the checkDispose pass steady even if
    /// resAssets changes during it, and nothing is removed until every entry has been checked.
    /// </summary>
    public static void resUpdate()
    {
        currFrame = Time.frameCount;
        tmp_resAssets.Clear();
        tmp_scs.Clear();
        tmp_resAssets2.Clear();
        for (int i = 0; i < resAssets.Count;i++ )
        {
            resAssets[i].checkAdd(currFrame);
            tmp_resAssets2.Add(resAssets[i]);
        }
        for (int i = 0; i < tmp_resAssets2.Count; i++)
        {
            if (tmp_resAssets2[i].checkDispose(currFrame))
            {
                tmp_resAssets.Add(tmp_resAssets2[i]);
            }
        }
        for (int i = 0; i < tmp_resAssets.Count;i++ )
        {
            removeResAssets(tmp_resAssets[i]);
        }
    }
    /// <summary>
    /// Scratch lists reused by resUpdate, which clears them at its start instead of allocating new
    /// ones each frame.
    /// </summary>
    public static List<string> tmp_scs = new List<string>();
    static List<IlaterDispose> tmp_resAssets = new List<IlaterDispose>();
    static List<IlaterDispose> tmp_resAssets2 = new List<IlaterDispose>();

    /// <summary>
    /// When any entry's disposeNow returns true, the loop stops and the whole pass restarts from
    /// index 0 by recursion, so it ends only after a full pass in which every entry returns false.
    /// Each true result adds one level of recursion.
    /// </summary>
    public static void disposeNow()
    {
        for (int i = 0; i < resAssets.Count; i++)
        {
            if (resAssets[i].disposeNow(Time.frameCount))
            {
                disposeNow();
                break;
            }
        }
    }
    public static void disposeAllResAssets()
    {
   
    }


    /// <summary>
    /// Scene names marked as shown; registerScene checks IndexOf before adding, so each name is
    /// stored once.
    /// </summary>
    static System.Collections.ArrayList currShowScenes = new System.Collections.ArrayList();
    static System.Collections.ArrayList noDelScenes = new System.Collections.ArrayList();
    /// <summary>
    /// A scene registered with noDel is also added to noDelScenes, so unRegsterScene returns early
    /// for it.
    /// </summary>
    public static void registerScene(string sc, bool noDel = false) {
        // An empty or null name is ignored.
        if (string.IsNullOrEmpty(sc))
        {
            return;
        }
        if (currShowScenes.IndexOf(sc) == -1) {
            SandyDebug.Log("registerScene,",sc);
            currShowScenes.Add(sc);
        }
        if (noDel && noDelScenes.IndexOf(sc) == -1) {
            noDelScenes.Add(sc);
        }
    }

    /// <summary>
    /// Refuses names registered with noDel and the fixed names checked below; any other name is
    /// removed from currShowScenes if present.
    /// </summary>
    public static void unRegsterScene(string sc) {
        if (noDelScenes.IndexOf(sc) != -1) {
            return;
        }
        if (sc == SandySceneEnum.scene50
            || sc == SandySceneEnum.scene60
            || sc == SandySceneEnum.scene70
            || sc == SandySceneEnum.scene80
            || sc == SandySceneEnum.scene90
            || sc == SandySceneEnum.scene100
            || sc == SandySceneEnum.scene1
            || sc == SceneEnum.scene2
            )
        {
            return;
        }
        if (currShowScenes.IndexOf(sc) != -1) {
            SandyDebug.Log("unRegsterScene,",sc);
            currShowScenes.Remove(sc);
        }
    }

    public static bool sceneIsShow(string sc) {
        if (currShowScenes.IndexOf(sc) != -1) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Normalizes resData.url in place with remove2Line. Only a non-HTTP URL with checkURLBool set
    /// is checked through VersionControl.checkNewUIFile, which sets hasUpdateFlag by ref; in a
    /// non-release build, userResourcesLoad skips that check. HTTP URLs always return false.
    /// </summary>
    public static bool checkResHaveUpdate(ResTempData resData)
    {
        resData.url = StringUtils.remove2Line(resData.url);
        string tmp = string.Empty;
        bool hasUpdateFlag = false;
        if(!StringUtils.isHTTP(resData.url))
        {
            if(ToolUtils.isRelease())
            {
                if (resData.checkURLBool)
                {
                    tmp = VersionControl.checkNewUIFile(resData.url, null, ref hasUpdateFlag);
                }
                else
                {
                    tmp = resData.url;
                }
                    
            }
            else
            {
                if (resData.userResourcesLoad)
                {
                    tmp = resData.url;
                } else
                {
                    if (resData.checkURLBool)
                    {
                        tmp = VersionControl.checkNewUIFile(resData.url, null, ref hasUpdateFlag);
                    }
                    else
                    {
                        tmp = resData.url;
                    }
                }
                   
            }
        } else
        {
            tmp = resData.url;
        }
        return hasUpdateFlag;
    }
}


/// <summary>
/// Mutable description of one load request: location (url, assetId, assetId2), owning scene,
/// callbacks, loaded results and many load options. clear restores the declared defaults so an
/// instance can be reused.
/// </summary>
public class ResTempData
{
    public delegate void DataCallback(UnityEngine.Object go,ResTempData d);
    public DataCallback dataCallback;
    public DataCallback dataCallback2;
    public int dataProxyId;
    public string Password;
    /// <summary>
    /// Default -1; it is passed on by copy, copy2, copy3 and createCopyData.
    /// </summary>
    public float avoidTime = -1;
    public int imgSize = 0;
    public bool destroyOnChangeScene = true;
    public string scene = string.Empty;
    public string poolSign = string.Empty;
    public string url = string.Empty;
    public bool forceUserResouces = false;//强制使用加载本地资源
    public bool haveResInPKG = false;
    /// <summary>
    /// Cache for getResType; reset only by clear.
    /// </summary>
    private string _fileType = string.Empty;
    public string dataStr = string.Empty;
    public float volume = 1f;
    public bool soundLoop = true;
    public bool soundOnly = false;
    public bool sceneSound = false;
    public bool isPeiyin = false;
    public bool popSound = false;
    public bool forcePlayFromStart = false;

    public bool isCache = true;//是否要加入cache变量保存
    public string clientURL = string.Empty;

    public bool onlyDownload = false;
    public Transform parent;
    public AssetBundle asset;
    public Texture2D assetTexure;
    public string assetText;
    public AudioClip assetClip;
    protected UnityEngine.Object _gameObj;

    public bool checkURLBool = true;
    public string assetId = string.Empty;
    public string assetId2 = string.Empty;
    public WWW wwwloader;
    public UnityEngine.Networking.UnityWebRequest webRequest;
    public bool isHttp = false;
    private int _type = U3dObjectEnum.Gameobject_t;
    public IResManage target;
    public object data;
    public bool @async = true;
    
    public Transform transform;
    public string crc = string.Empty;
    private string _atlas= string.Empty;
    public string atlasBindCacheScene = string.Empty;
    public float fieldOfView;
    public bool isFont = false;
    public bool isSwf = false;
    public bool noCache = false;
    public Vector3 camPos = Vector3.zero;
    public Quaternion camRot = Quaternion.identity;
    public string resAdds = string.Empty;
    public bool notInstantiate = false;
    public bool forceAsync = false;
    public bool immLoad = false;
    public bool unziptoCache = false;
    public bool loadFromAB = false;
    /// <summary>
    /// _removed records whether getURL has already normalized url, assetId and assetId2.
    /// </summary>
    private bool _userResourcesLoad =false;
    public bool haveMultRes = false;
    public bool isCompress = false;
    public bool isCommonAtlas = false;
    private bool _removed = false;

    /// <summary>
    /// Computed from url on the first call and cached; if getURL has already stripped the extension
    /// from url, this sees the stripped value.
    /// </summary>
    public string getResType()
    {
        if (string.IsNullOrEmpty(_fileType))
        {
        _fileType = StringUtils.getTypeByURL(url);
        }
        return _fileType;
    }
    public virtual UnityEngine.Object gameObj
    {
        get
        {
            return this._gameObj;
        }
        set
        {
            this._gameObj = value;
        }
    }
    public int type
    {
        get
        {
            return this._type;
        }
        set
        {
            this._type = value;
        }
    }
    /// <summary>
    /// Stored lowercase; null or empty becomes string.Empty, and isAtlas is true exactly when the
    /// stored value is not empty.
    /// </summary>
    public string atlas
    {
        get
        {
            return this._atlas;
        }
        set
        {
            if (string.IsNullOrEmpty(value))
                this._atlas = string.Empty;
            else
            this._atlas = value.ToLower();
        }
    }
    public bool userResourcesLoad
    {
        get
        {
            return this._userResourcesLoad;
        }
        set
        {
            this._userResourcesLoad = value;
        }
    }
    /// <summary>
    /// Copies every field, private ones included, field by field, so reference fields such as
    /// callbacks, target, asset and the web loaders are shared with the copy. _removed is not
    /// copied, so the copy's first getURL normalizes its strings again.
    /// </summary>
    public ResTempData createCopyData()
    {
        var res = new ResTempData()
        {dataCallback = this.dataCallback,dataCallback2 = this.dataCallback2,dataProxyId = this.dataProxyId,Password = Password,avoidTime = avoidTime, imgSize = imgSize, destroyOnChangeScene=this.destroyOnChangeScene, scene = this.scene, poolSign=this.poolSign, url = this.url,forceUserResouces = this.forceUserResouces,haveResInPKG = this.haveResInPKG,_fileType = _fileType , dataStr = this.dataStr,
            volume = this.volume,soundLoop = this.soundLoop,soundOnly = this.soundOnly, sceneSound = this.sceneSound,  isPeiyin = this.isPeiyin,popSound = this.popSound , forcePlayFromStart = forcePlayFromStart, parent = parent,asset = asset,assetTexure  = assetTexure, assetText = assetText, assetClip = assetClip, _gameObj = _gameObj,isCache = isCache,clientURL = clientURL,
            onlyDownload = onlyDownload,checkURLBool = checkURLBool,assetId = assetId,assetId2 = assetId2, wwwloader = wwwloader, webRequest = webRequest,
            isHttp = isHttp, _type = this._type, target = this.target, data = this.data,transform = transform, _atlas = this._atlas, atlasBindCacheScene = this.atlasBindCacheScene,
            isFont = isFont, isSwf = isSwf, noCache = noCache, notInstantiate = this.notInstantiate, @async = this.@async,forceAsync = forceAsync,immLoad=immLoad, crc = crc, unziptoCache = unziptoCache , loadFromAB = loadFromAB , _userResourcesLoad = _userResourcesLoad,resAdds =resAdds, haveMultRes = haveMultRes , isCompress = isCompress ,isCommonAtlas = isCommonAtlas,
            };
    
        return res;
    }

    /// <summary>
    /// Resets every field to its declared default, including _removed, so a reused instance
    /// normalizes its URL again on the next getURL.
    /// </summary>
    public void clear()
    {
        dataCallback = null;
        dataCallback2 = null;
        dataProxyId = 0;
        Password = string.Empty;
        avoidTime = -1;
        imgSize = 0;
        destroyOnChangeScene = true;
        scene = string.Empty;
        poolSign = string.Empty;
        url = string.Empty;
        forceUserResouces = false;
        haveResInPKG = false;
        _fileType = string.Empty;
        dataStr = string.Empty;
        volume = 1f;
        soundLoop = true;
        soundOnly = false;
        sceneSound = false;
        isPeiyin = false;
        popSound = false;
        forcePlayFromStart = false;
        parent = null;
        asset = null;
         assetTexure  = null;
         assetText = string.Empty;
            assetClip = null;
        _gameObj = null;
        isCache = true;
        clientURL = string.Empty;
        onlyDownload = false;
        checkURLBool = true;
        assetId = string.Empty;
        assetId2 = string.Empty;
        wwwloader = null;
        webRequest = null;
        isHttp = false;
        _type = U3dObjectEnum.Gameobject_t;
        target = null;
        data = null;
        transform = null;
        _atlas = string.Empty;
        atlasBindCacheScene = string.Empty;
        isFont = false;
        isSwf = false;
        noCache = false;
        notInstantiate = false;
        @async = true;
        forceAsync = false;
        immLoad = false;
        crc = string.Empty;
        unziptoCache = false;
        loadFromAB = false;
        _userResourcesLoad = false;
        resAdds = string.Empty;
        haveMultRes = false;
        isCompress = false;
        isCommonAtlas = false;
        _removed = false;
    }
    /// <summary>
    /// Uses url, or assetId when url is empty, and looks it up lowercased in
    /// ResManager.resouce_lists. With an entry "icons/hero" for
    /// "assets/gui/resources/icons/hero.png", an input of "Icons/Hero" returns the full path; with
    /// no entry the input is returned with its case kept.
    /// </summary>
    public string getValue2()
    {
        string tmp = string.Empty;
        if(string.IsNullOrEmpty(url))
        {
            tmp = assetId;
        } else
        {
            tmp  = url;
        }
            
        if(ResManager.resouce_lists.ContainsKey(tmp.ToLower()))
        {
            tmp = ResManager.resouce_lists[tmp.ToLower()];
        }
        return tmp;
    }
    /// <summary>
    /// Copies load options only, not url, assetId, callbacks or loaded objects; type, atlas and
    /// userResourcesLoad go through their property setters, so atlas is lowercased again.
    /// </summary>
    public void copy(ResTempData d)
    {
        d.destroyOnChangeScene = this.destroyOnChangeScene;
        d.scene = this.scene;
        d.poolSign = this.poolSign;
        d.isCache = this.isCache;
        d.type = this.type;
        d.immLoad = this.immLoad;
        d.forceAsync = this.forceAsync;
        d.isFont = this.isFont;
        d.atlas = this.atlas;
        d.notInstantiate = this.notInstantiate;
        d.@async = this.@async;
        d.unziptoCache = this.unziptoCache;
        d.crc = this.crc;
        d.userResourcesLoad = this.userResourcesLoad;
        d.resAdds = this.resAdds;
        d.haveMultRes = this.haveMultRes;
        d.isSwf = this.isSwf;
        d.isCompress = this.isCompress;
        d.avoidTime = this.avoidTime;
        d.isCommonAtlas = this.isCommonAtlas;

        d.isHttp = this.isHttp;
        d.imgSize = this.imgSize;
        d.haveResInPKG = this.haveResInPKG;
        d.loadFromAB = loadFromAB;
    }
    /// <summary>
    /// Hands the bundle over through ResData.loadABComplete rather than by assignment.
    /// </summary>
    public void copy2(ResData dd)
    {
        dd.@async = @async;
        dd.poolSign = this.poolSign;
        dd.scene = this.scene;
        dd.destroyOnChangeScene = this.destroyOnChangeScene;
        dd.url = this.url;
        dd.loadABComplete(this.asset);
        dd.assetId = this.assetId;
        dd.target = this.target;
        dd.atlas = this.atlas;
        dd.type = this.type;
        dd.isSwf = this.isSwf;
        dd.avoidTime = this.avoidTime;
        dd.loadFromAB = loadFromAB;
    }
    /// <summary>
    /// Copies location and options (url, asset, assetId and flags) but not callbacks, clientURL or
    /// target.
    /// </summary>
    public void copy3(ResTempData dd)
    {
        dd.poolSign = this.poolSign;
        dd.scene = this.scene;
        dd.destroyOnChangeScene = this.destroyOnChangeScene;
        dd.url = this.url;
        dd.asset = this.asset;
        dd.assetId = this.assetId;
        dd.atlas = this.atlas;
        dd.type = this.type;
        dd.isSwf = this.isSwf;
        dd.isCompress = this.isCompress;
        dd.avoidTime = this.avoidTime;
        dd.isCommonAtlas = this.isCommonAtlas;

        dd.@async = @async;

        dd.isHttp = this.isHttp;
        dd.imgSize = this.imgSize;
        dd.haveResInPKG = this.haveResInPKG;
        dd.haveMultRes = haveMultRes;
        dd.loadFromAB = loadFromAB;
        dd.immLoad = immLoad;
        dd.forceAsync = forceAsync;
    }

    /// <summary>
    /// Two requests match when url and clientURL are equal as stored, before any getURL
    /// normalization.
    /// </summary>
    public bool equal(ResTempData d)
    {
        if(d == null)
        {
            return false;
        }
        if(d.url == this.url && d.clientURL == this.clientURL)
        {
            return true;
        }
        return false;
    }

    public bool isAtlas
    {
        get
        {
            return !string.IsNullOrEmpty(atlas) ;
        }
    }

    /// <summary>
    /// Built from getResId and scene joined with "|", so the same URL and asset in two scenes give
    /// two different ids.
    /// </summary>
    public string resId
    {
        get
        {
            return StringUtils.appendString( getResId() ,"|" , scene);
        }
    }
    /// <summary>
    /// Logs an error when getResIdNoAsset is empty, but still builds and returns the id.
    /// </summary>
    public string resIdNoAsset
    {
        get
        {
            if(string.IsNullOrEmpty(getResIdNoAsset()))
            {
                SandyDebug.LogError("ResTempData erro3",resId);
            }
            return StringUtils.appendString(getResIdNoAsset(), "|", scene);
        }
    }

    /// <summary>
    /// With no URL the id comes from assetId alone, and an error is logged if assetId is empty too;
    /// otherwise it is the URL-only form.
    /// </summary>
    public string resIdNoScene
    {
        get
        {
            if (string.IsNullOrEmpty( getURL()))
            {
                if (string.IsNullOrEmpty(assetId))
                {

                    SandyDebug.LogError("ResTempData erro1", resId);
                }
                return StringUtils.appendString(assetId, "/", string.Empty);
            } else
            {
            return getResIdNoAsset();
            }
        }
    }
    public string resIdNoScene2
    {
        get
        {
            return StringUtils.appendString(resIdNoScene, "/", resAdds);
        }
    }

    /// <summary>
    /// Three cases: no URL gives an id from assetId alone (logged, with string.Empty returned, when
    /// assetId is empty too); URL without assetId gives the URL form; URL with assetId joins both
    /// with "/".
    /// </summary>
    private string getResId()
    {

        if(string.IsNullOrEmpty( getURL() ))
        {
            if(string.IsNullOrEmpty( assetId ) )
            {
                SandyDebug.LogError("ResTempData erro2", assetId,url);
                return string.Empty;
            } else
            {
                return StringUtils.appendString(string.Empty, "/", assetId);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(assetId))
            {
                return StringUtils.appendString(getURL(), "/", string.Empty);
            }
            else
            {
                return StringUtils.appendString(getURL(), "/", assetId);
            }

        }
    }
    private string getResIdNoAsset()
    {
        return StringUtils.appendString(getURL() , "/" , string.Empty);
    }
    /// <summary>
    /// The first call normalizes url, assetId and assetId2 with remove2Line once, guarded by
    /// _removed. A URL with "?" returns the part before it and leaves the field unchanged, so
    /// "ui/bg.png?v=2" gives "ui/bg.png"; otherwise ".png" and ".jpg" are removed from the stored
    /// url itself, so "ui/bg.png" becomes "ui/bg" for all later reads.
    /// </summary>
    public string getURL()
    {
        if (!_removed)
        {
            _removed = true;
            url = StringUtils.remove2Line(url);
            assetId = StringUtils.remove2Line(assetId);
            assetId2 = StringUtils.remove2Line(assetId2);
        }
        if(url.IndexOf('?') != -1)
        {
        return url.Split('?')[0];
        }
        url = url.Replace(".png",string.Empty);
        url = url.Replace(".jpg", string.Empty);
        return url ;
    }

    /// <summary>
    /// Goes through ResManager.checkResHaveUpdate, which also rewrites url with remove2Line.
    /// </summary>
    public bool checkResHaveUpdate()
    {
        return ResManager.checkResHaveUpdate(this);
    }
}
