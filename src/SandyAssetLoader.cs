/*
 * Loads one Unity asset (GameObject, Texture2D, Material, TextAsset or AudioClip) for a scene and
 * delivers it through a completion event and, when set, the request's dataCallback or Lua data
 * proxy. load validates the request, works on a copy in resData, rewrites its url into newURL and
 * decides the source, then _startLoad either hands the request to ResManager.loader or fetches a
 * bundle through the inner SandyLoader loader3. startLoad, reached from onLoad3Complete or from
 * outside, chooses between coroutine loads run as Tasks (_load, _load2, _load332) and their
 * synchronous counterparts. Most paths end in dispatchComplete, which drops the result if the
 * scene is gone, records references and cache, and either finishes at once through
 * checkLaterLoader or, for synchronous GameObjects, queues itself on AssetBundleLoadQueue so
 * laterLoad finishes later. getValue and getValue2 probe the request fields, loader3 and the
 * ResManager record in a fixed order to find the loaded object.
 */
using System;
using System.Text;

public class SandyAssetLoader : RalreLinComponent, IResManage, ISandyLoader
{
  /// <summary>
  /// Backing field for isAssetLoader; load sets it before any of its early returns.
  /// </summary>
  private bool _isAssetLoader;

  public bool isAssetLoader
  {
    get
    {
      return this._isAssetLoader;
    }
    set
    {
      this._isAssetLoader = value;
    }
  }

  public void setVerFile(UpdateVerFile fi)
  {
  }

  /// <summary>
  /// Result handed to listeners: the instantiated copy for GameObjects, otherwise the loaded asset
  /// itself; unload does not clear it.
  /// </summary>
  public UnityEngine.Object data;

  public string url
  {
    get
    {
      return this.resData.url;
    }
  }

  /// <summary>
  /// True between startFrame and stopFrame, that is while a coroutine load is running.
  /// </summary>
  public bool isLoading
  {
    get
    {
      return this.canUpdate;
    }
  }

  /// <summary>
  /// Path the load actually uses, which may differ from resData.url; whether it contains an asset
  /// bundle suffix later decides if onLoad3Complete continues with startLoad.
  /// </summary>
  private string newURL;

  public string assetId
  {
    get
    {
      return this.resData.assetId;
    }
  }

  /// <summary>
  /// Returns an empty string before any request has been accepted, whereas url and assetId read
  /// resData directly.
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

  /// <summary>
  /// Task wrapping the running coroutine; stoploadTask stops it and clears it.
  /// </summary>
  private Task loadTask;

  /// <summary>
  /// Set by both dispatchComplete overloads and cleared by unload.
  /// </summary>
  private bool isLoadComplete;

  /// <summary>
  /// When true, non-release atlas requests are loaded instead of being completed immediately (see
  /// the check before resAdds is set).
  /// </summary>
  public bool fromImage;

  /// <summary>
  /// Entry point for a load request; any failed guard below returns silently or with a log only, so
  /// no error or completion event reaches listeners.
  /// </summary>
  public void load(ResTempData dat)
  {
    // Set first so the flag holds even when a guard below rejects the request.
    this.isAssetLoader = true;
    if (!SandyCore.inited)
    {
      return;
    }
    if (this.isDispose)
    {
      SandyDebug.LogError(new object[]{"sandyassetloader is dispose", dat.url});
      return;
    }
    if (string.IsNullOrEmpty(dat.scene))
    {
      SandyDebug.LogError(new object[]{"scene is null,", dat.resId});
      return;
    }
    // The same getValue2 key later names the asset for Resources and shared-bundle loads, so
    // requests without it are ignored.
    if (string.IsNullOrEmpty(dat.getValue2()))
    {
      return;
    }
    // Urls containing either of these bundle folder forms are rejected with a log and no event.
    if (dat.url.IndexOf("/.assetbundle") != -1)
    {
      SandyDebug.loadLog(new object[]{"path2 is error", dat.url});
      return;
    }
    if (dat.url.IndexOf("/assetbundle") != -1)
    {
      SandyDebug.loadLog(new object[]{"path2 is error", dat.url});
      return;
    }
    // A request for a scene that is no longer shown is dropped before any state is touched.
    if (!ResManager.sceneIsShow(dat.scene))
    {
      SandyDebug.LogWarning(new object[]{"complete not in scene22222,", dat.resId, dat.scene});
      return;
    }
    // Previous results and loader3 are cleared and unload resets queues and requests before
    // resData is replaced, so a reused loader starts clean; all later rewrites act on resData.
    this.data = null;
    this.loader3 = null;
    this.unload();
    this.resData = dat.createCopyData();
    // For each resLang entry found in the url the bundle folder gets the version prefix, e.g. with
    // res_v "v2" the part "/res/bundle/" becomes "/res/v2bundle/" (no separator is added).
    for (int i = 0; i < SandyLoader.resLang.Count; i++)
    {
      if (this.resData.url.IndexOf(SandyLoader.resLang[i]) != -1)
      {
        this.resData.url = this.resData.url.Replace("/res/bundle/", "/res/" + SandyVer.res_v + "bundle/");
      }
    }
    this.newURL = string.Empty;
    bool isUniquePath = false;
    if (StringUtils.isAssetBundle(this.resData.url))
    {
      this.resData.loadFromAB = true;
    }
    // In release builds newURL comes from VersionControl.checkNewUIFile; an empty url with a slash
    // in assetId is split, e.g. assetId "ui/panel/login" gives url "ui/panel/login" and assetId
    // "login". Outside release the url is used unchanged.
    if (ToolUtils.isRelease())
    {
      if (string.IsNullOrEmpty(this.resData.url))
      {
        if (!string.IsNullOrEmpty(this.resData.assetId))
        {
          if (this.resData.assetId.IndexOf("/") != -1)
          {
            this.resData.url = this.resData.assetId;
            string[] array = this.resData.assetId.Split(new char[]
            {
              '/'
            });
            this.resData.assetId = array[array.Length - 1];
            SandyDebug.loadLog(new object[]{"asset loader change1", this.resData.url, this.resData.assetId});
            this.newURL = VersionControl.checkNewUIFile(this.resData.url, this, ref isUniquePath);
          }
          else
          {
            this.newURL = VersionControl.checkNewUIFile(this.resData.assetId, this, ref isUniquePath);
            this.resData.url = this.newURL;
          }
        }
        else
        {
          this.newURL = VersionControl.checkNewUIFile(this.resData.url, this, ref isUniquePath);
        }
      }
      else
      {
        this.newURL = VersionControl.checkNewUIFile(this.resData.url, this, ref isUniquePath);
      }
    }
    else
    {
      this.newURL = this.resData.url;
    }
    // Atlases are counted for statistics, as common ones for scene50 or when flagged common,
    // otherwise under their scene.
    if (this.resData.isAtlas)
    {
      if (this.resData.scene == SandySceneEnum.scene50 || this.resData.isCommonAtlas)
      {
        UGUIstatistics.addCommonAtlas(this.resData.atlas);
      }
      else
      {
        UGUIstatistics.addAtlasByScene(this.resData.atlas, this.resData.scene);
      }
    }
    // With loadABNoAsync set, bundle urls are forced to load synchronously.
    if (SandyLuaIO.loadABNoAsync && StringUtils.isAssetBundle(this.newURL))
    {
      this.resData.async = false;
    }
    if (SandyLoader.checkLoadAB(this.resData, this.newURL))
    {
    }
    // When checkLoadAB accepts the request, release builds use Resources only if forceUserResouces
    // is set; other builds always use Resources.
    if (SandyLoader.checkLoadAB(this.resData, this.newURL))
    {
      if (ToolUtils.isRelease())
      {
        if (this.resData.forceUserResouces)
        {
          this.resData.userResourcesLoad = true;
        }
        else
        {
          this.resData.userResourcesLoad = false;
        }
      }
      else
      {
        this.resData.userResourcesLoad = true;
      }
    }
    // A newURL that already names an asset bundle always goes through the bundle path, overriding
    // the choice above.
    if (this.newURL.IndexOf(".assetbundle") != -1)
    {
      this.resData.userResourcesLoad = false;
    }
    else
    {
      if (SandyLoader.checkLoadAB(this.resData, this.newURL))
      {
        // Builds a bundle path from the url, e.g. "UI/Icon/Hero.png" becomes "ui/icon/hero" and
        // newURL becomes SandyServices.ui + "/ui/icon/hero.assetbundle"; userResourcesLoad keeps
        // the value chosen above.
        this.resData.url = this.resData.url.ToLower();
        this.resData.url = this.resData.url.Replace(".png", string.Empty);
        this.resData.url = this.resData.url.Replace(".jpg", string.Empty);
        this.resData.url = this.resData.url.Replace(".ogg", string.Empty);
        this.resData.url = this.resData.url.Replace(".mp3", string.Empty);
        this.newURL = SandyServices.ui + "/" + this.resData.url + ".assetbundle";
      }
      // An atlas the theme manager already holds needs no load: the queue is told it finished, a
      // reference is added if a scene record exists and completion is dispatched with resData as
      // data.
      if (this.resData.isAtlas && SandyThemeManager.containerAtlas(this.resData.atlas))
      {
        ResLoadQueue.loaderComplete(this.resData);
        if (ResLoadScene.getResLoad(this.resData) != null)
        {
          ResLoadScene.getResLoad(this.resData).addResRef(this.resData);
        }
        SandyEvent sandyEvent = new SandyEvent(SandyEventEnum.onCompleteEvent, null, null);
        sandyEvent.data = this.resData;
        sandyEvent.target = this;
        base.dispatchEvent(sandyEvent);
        return;
      }
      // Outside release, scene-specific atlases not requested from an image complete at once
      // without loading anything.
      if (!this.fromImage && !ToolUtils.isRelease() && this.resData.isAtlas && !this.resData.isCommonAtlas)
      {
        ResLoadQueue.loaderComplete(this.resData);
        SandyEvent sandyEvent2 = new SandyEvent(SandyEventEnum.onCompleteEvent, null, null);
        sandyEvent2.data = this.resData;
        sandyEvent2.target = this;
        base.dispatchEvent(sandyEvent2);
        return;
      }
    }
    // compid tags the request with this loader's id before the shared record is looked up.
    this.resData.resAdds = this.compid.ToString();
    this.resData.url = StringUtils.remove2Line(this.resData.url);
    this.resData.assetId = StringUtils.remove2Line(this.resData.assetId);
    this.resData.assetId2 = StringUtils.remove2Line(this.resData.assetId2);
    // A resource ResManager already reports complete is reused through loadAssetBundleComplete,
    // unless the request has multiple resources.
    if (ResManager.checkLoadComplete(this.resData, true) && !this.resData.haveMultRes)
    {
      SandyDebug.loadLog(new object[]{"asset loader aready load end", this.resData.resId});
      this.loadAssetBundleComplete(ResManager.getResLoad(this.resData));
      return;
    }
    // resData.target points back to this loader before the load is handed off.
    this.resData.target = this;
    this._startLoad();
  }

  /// <summary>
  /// Marks the loader as loading; nothing changes while a frame listener id is held.
  /// </summary>
  private void startFrame()
  {
    if (this.frameId > 0)
    {
      return;
    }
    this.canUpdate = true;
  }

  /// <summary>
  /// Ends a load: clears the loading flag, stops the task, detaches the frame listener and resets
  /// frameId to 0.
  /// </summary>
  private void stopFrame()
  {
    this.canUpdate = false;
    this.stoploadTask();
    base.removeFrameListener(this.frameId);
    this.frameId = 0;
  }

  private void stoploadTask()
  {
    if (this.loadTask != null)
    {
      this.loadTask.Stop();
      this.loadTask = null;
    }
  }

  /// <summary>
  /// A load may proceed only while neither this loader nor its scene record in ResLoadScene is
  /// disposed and resData exists.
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
    if (ResLoadScene.getResLoad(this.resData) == null)
    {
      return false;
    }
    if (ResLoadScene.getResLoad(this.resData).isDispose)
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Performs the actual fetch once the source is known; the userResourcesLoad branch reads from
  /// Resources or the shared bundle, the url branch reads from a bundle ResManager already holds.
  /// </summary>
  public void startLoad(bool fromQueue = false)
  {
    if (!this.checkEnabledLoad())
    {
      return;
    }
    // Start time is recorded before branching so every fetch path below is timed.
    ResLoadScene.recordStartTime(this.resData);
    if (this.resData.userResourcesLoad)
    {
      SandyDebug.loadLog(new object[]{"load userResourcesLoad:" + this.resData.assetId, this.resData.async, this.resData.forceUserResouces});
      if (this.resData.async)
      {
        this.startFrame();
        // With loadResoucesFromAB set the asset comes from ResManager.resoucesab, unless
        // forceUserResouces demands Resources.
        if (SandyCore.loadResoucesFromAB && !this.resData.forceUserResouces)
        {
          this.loadTask = new Task(this._load332(), true);
        }
        else
        {
          this.loadTask = new Task(this._load2(), true);
        }
        this.loadTask.setSkipPause(true);
      }
      else
      {
        if (ToolUtils.isEditor())
        {
          SandyDebug.loadLog(new object[]{"async3 ", this.resData.resId});
        }
        if (SandyCore.loadResoucesFromAB && !this.resData.forceUserResouces)
        {
          this.__load233();
        }
        else
        {
          this.__load23();
        }
      }
      return;
    }
    SandyDebug.loadLog(new object[]{"SandyAssetLoader-1", this.resData.resId, this.resData.async});
    if (!string.IsNullOrEmpty(this.resData.url))
    {
      // Only a bundle ResManager reports as complete can be read; otherwise this call logs and
      // does nothing.
      if (ResManager.checkLoadComplete(this.resData, false))
      {
        if (this.resData.async)
        {
          SandyDebug.loadLog(new object[]{"SandyAssetLoader-3", this.resData.resId});
          this.startFrame();
          this.loadTask = new Task(this._load(), true);
          this.loadTask.setSkipPause(true);
        }
        else
        {
          SandyDebug.loadLog(new object[]{"SandyAssetLoader-4", this.resData.resId});
          if (ToolUtils.isEditor())
          {
            SandyDebug.loadLog(new object[]{"async4 ", this.newURL});
          }
          // Synchronous bundle reads are queued on AssetBundleLoadQueue instead of running here.
          AssetBundleLoadQueue.addGameLoader2(this);
        }
      }
      else
      {
        SandyDebug.loadLog(new object[]{"SandyAssetLoader-4 is null", this.resData.resId});
      }
    }
    else if (!ToolUtils.isRelease())
    {
      if (this.resData.async)
      {
        SandyDebug.loadLog(new object[]{"SandyAssetLoader-5", this.resData.resId});
        this.startFrame();
        this.loadTask = new Task(this._load2(), true);
        this.loadTask.setSkipPause(true);
      }
      else
      {
        if (ToolUtils.isEditor())
        {
          SandyDebug.loadLog(new object[]{"async5 ", this.newURL});
        }
        SandyDebug.loadLog(new object[]{"SandyAssetLoader-6", this.resData.resId});
        this.__load23();
      }
    }
  }

  /// <summary>
  /// First dispatch after load: Resources requests and bundles already complete go to
  /// ResManager.loader, missing bundles are fetched by loader3, and an empty url goes to
  /// ResManager.loader outside release or loader3 in release.
  /// </summary>
  private void _startLoad()
  {
    SandyDebug.loadLog(new object[]{"in asset , startLoad", this.resData.resId, this.resData.userResourcesLoad, this.resData.type, this.resData.async, this.resData.loadFromAB});
    if (this.resData.userResourcesLoad)
    {
      ResManager.loader(this.resData, true);
      return;
    }
    if (!string.IsNullOrEmpty(this.resData.url))
    {
      if (!ResManager.checkLoadComplete(this.resData, false))
      {
        SandyDebug.loadLog(new object[]{"SandyAssetLoader-2", this.resData.resId});
        this.startLoader2();
      }
      else
      {
        SandyDebug.loadLog(new object[]{"SandyAssetLoader-22", this.resData.resId});
        ResManager.loader(this.resData, true);
      }
    }
    else if (!ToolUtils.isRelease())
    {
      SandyDebug.loadLog(new object[]{"SandyAssetLoader-77", this.resData.resId});
      ResManager.loader(this.resData, true);
    }
    else
    {
      SandyDebug.loadLog(new object[]{"SandyAssetLoader-7", this.resData.resId});
      this.startLoader2();
    }
  }

  /// <summary>
  /// loader3 is created once and its listeners are attached only then, so reuse across loads does
  /// not duplicate handlers; each load passes a fresh copy of resData with the url set explicitly.
  /// </summary>
  private void startLoader2()
  {
    if (this.loader3 == null)
    {
      this.loader3 = new SandyLoader();
      this.loader3.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(this.onLoad3Complete), string.Empty);
      this.loader3.addEventListener(SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback(this.loadError), string.Empty);
      this.loader3.addEventListener(SandyEventEnum.loadChangeEvent1, new SandyEvent.EventCallback(this.loadChangeEvent1), string.Empty);
    }
    ResTempData resTempData = new ResTempData();
    this.resData.copy(resTempData);
    this.loader3.fromAssetLoader = true;
    resTempData.url = this.resData.url;
    this.loader3.load(resTempData);
  }

  /// <summary>
  /// Reduces assetId to its last path segment, e.g. "ui/panel/login" to "login", when loader3
  /// reports the change event.
  /// </summary>
  private void loadChangeEvent1(SandyEvent e)
  {
    if (this.resData.assetId.IndexOf('/') != -1)
    {
      string[] array = this.resData.assetId.Split(new char[]
      {
        '/'
      });
      this.resData.assetId = array[array.Length - 1];
    }
  }

  /// <summary>
  /// After loader3 finishes, a bundle newURL continues with startLoad to pull the asset out of the
  /// bundle; any other url completes directly, with getValue later reading loader3's data.
  /// </summary>
  private void onLoad3Complete(SandyEvent evt)
  {
    if (this.isDispose)
    {
      this.unload();
      return;
    }
    SandyDebug.loadLog(new object[]{"assetloader, loader load onLoad3Complete", this.resData.resId});
    if (StringUtils.isAssetBundle(this.newURL))
    {
      this.startLoad(false);
    }
    else
    {
      this.dispatchComplete();
    }
  }

  /// <summary>
  /// Tells ResLoadQueue the request failed and raises an error event carrying no data.
  /// </summary>
  private void loadError(SandyEvent evt1 = null)
  {
    ResLoadQueue.loaderError(this.resData);
    SandyEvent sandyEvent = new SandyEvent(SandyEventEnum.onErrorEvent, null, null);
    sandyEvent.target = this;
    base.dispatchEvent(sandyEvent);
  }

  /// <summary>
  /// Stops loader3 as well as this loader's frame and task; requests and resData are kept.
  /// </summary>
  public void stopLoad()
  {
    if (this.loader3 != null)
    {
      this.loader3.stopLoad();
    }
    this.stopFrame();
    this.stoploadTask();
  }

  /// <summary>
  /// Asynchronous read from a bundle held by ResManager, started by _load.
  /// </summary>
  protected UnityEngine.AssetBundleRequest request;

  /// <summary>
  /// Coroutine that reads the named asset asynchronously from the bundle ResManager holds for
  /// resData.
  /// </summary>
  private System.Collections.IEnumerator _load()
  {
    if (this.resData == null)
    {
      this.stopLoad();
      this.loadError(null);
      yield break;
    }
    // unload clears request, so after the error the tail below dispatches no completion.
    if (string.IsNullOrEmpty(this.resData.assetId))
    {
      SandyDebug.LogWarning(new object[]{"assetid is none", this.resData.resId});
      this.unload();
      this.loadError(null);
    }
    else
    {
      ResData resData = ResManager.getRes(this.resData);
      if (resData == null)
      {
        RalreLinMonoBehaviour.LogWarning(new object[]{"sandyassetloader error2", this.resData.url});
        this.stopLoad();
        this.loadError(null);
        yield break;
      }
      string assId = this.resData.assetId;
      if (this.resData.type == U3dObjectEnum.Gameobject_t)
      {
        if (resData.asset == (UnityEngine.AssetBundle)null)
        {
          this.stopLoad();
          this.loadError(null);
          yield break;
        }
        // Prefab names are matched by substring against lower-cased bundle entries, e.g. assetId
        // "Hero" resolves to "assets/ui/hero.prefab"; with no match assetId is used as is.
        string[] allnames = resData.asset.GetAllAssetNames();
        if (allnames.Length > 0)
        {
          for (int i = 0; i < allnames.Length; i++)
          {
            if (allnames[i].IndexOf(assId.ToLower() + ".prefab") != -1)
            {
              assId = allnames[i];
              break;
            }
          }
        }
        this.request = resData.LoadAssetAsync(assId, typeof(UnityEngine.GameObject));
      }
      else if (this.resData.type == U3dObjectEnum.Texture2D_t)
      {
        this.request = resData.LoadAssetAsync(assId, typeof(UnityEngine.Texture2D));
      }
      else if (this.resData.type == U3dObjectEnum.Material_t)
      {
        this.request = resData.LoadAssetAsync(assId, typeof(UnityEngine.Material));
      }
      else if (this.resData.type == U3dObjectEnum.TextAsset_t)
      {
        this.request = resData.LoadAssetAsync(assId, typeof(UnityEngine.TextAsset));
      }
      else if (this.resData.type == U3dObjectEnum.AudioClip_t)
      {
        this.request = resData.LoadAssetAsync(assId, typeof(UnityEngine.AudioClip));
      }
      // Waits for the request; a type not listed above leaves request unset and the tail
      // dispatches nothing.
      yield return this.request;
    }
    // The task is stopped before dispatching; a loader disposed meanwhile is unloaded instead of
    // completing.
    this.stoploadTask();
    if (this.isDispose)
    {
      this.unload();
    }
    else if (this.request != null)
    {
      this.dispatchComplete();
    }
    yield break;
  }

  /// <summary>
  /// Synchronous counterpart of _load, reading the asset into data directly.
  /// </summary>
  public void __load22()
  {
    if (!this.checkEnabledLoad())
    {
      return;
    }
    ResData res = ResManager.getRes(this.resData);
    if (res == null)
    {
      return;
    }
    if (this.resData == null)
    {
      return;
    }
    string text = this.resData.assetId;
    // Prefab names are resolved by the same substring match as in _load.
    if (res.getAsset() != (UnityEngine.AssetBundle)null)
    {
      if (this.resData.type == U3dObjectEnum.Gameobject_t)
      {
        string[] allAssetNames = res.asset.GetAllAssetNames();
        if (allAssetNames.Length > 0)
        {
          for (int i = 0; i < allAssetNames.Length; i++)
          {
            if (allAssetNames[i].IndexOf(text.ToLower() + ".prefab") != -1)
            {
              text = allAssetNames[i];
              break;
            }
          }
        }
        this.data = res.LoadAsset(text, typeof(UnityEngine.GameObject));
      }
      else if (this.resData.type == U3dObjectEnum.Texture2D_t)
      {
        this.data = res.LoadAsset(text, typeof(UnityEngine.Texture2D));
      }
      else if (this.resData.type == U3dObjectEnum.Material_t)
      {
        this.data = res.LoadAsset(text, typeof(UnityEngine.Material));
      }
      else if (this.resData.type == U3dObjectEnum.TextAsset_t)
      {
        this.data = res.LoadAsset(text, typeof(UnityEngine.TextAsset));
      }
      else if (this.resData.type == U3dObjectEnum.AudioClip_t)
      {
        this.data = res.LoadAsset(text, typeof(UnityEngine.AudioClip));
      }
    }
    // Completion is dispatched even when the bundle has no asset; getValue then falls back to
    // loader3 or the ResManager record.
    this.dispatchComplete();
  }

  /// <summary>
  /// Asynchronous read from the shared ResManager.resoucesab bundle, started by _load332.
  /// </summary>
  protected UnityEngine.AssetBundleRequest request244;

  /// <summary>
  /// Coroutine reading the asset named by getValue2 from the shared bundle, then finishing like
  /// _load.
  /// </summary>
  private System.Collections.IEnumerator _load332()
  {
    if (this.resData.type == U3dObjectEnum.Gameobject_t)
    {
      this.request244 = ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(), typeof(UnityEngine.GameObject));
    }
    else if (this.resData.type == U3dObjectEnum.Texture2D_t)
    {
      this.request244 = ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(), typeof(UnityEngine.Texture2D));
    }
    else if (this.resData.type == U3dObjectEnum.Material_t)
    {
      this.request244 = ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(), typeof(UnityEngine.Material));
    }
    else if (this.resData.type == U3dObjectEnum.TextAsset_t)
    {
      this.request244 = ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(), typeof(UnityEngine.TextAsset));
    }
    else if (this.resData.type == U3dObjectEnum.AudioClip_t)
    {
      this.request244 = ResManager.resoucesab.LoadAssetAsync(this.resData.getValue2(), typeof(UnityEngine.AudioClip));
    }
    yield return this.request244;
    this.stoploadTask();
    if (this.isDispose)
    {
      this.unload();
    }
    else if (this.request244 != null)
    {
      this.dispatchComplete();
    }
    yield break;
  }

  /// <summary>
  /// Asynchronous Resources read started by _load2.
  /// </summary>
  private UnityEngine.ResourceRequest request2;

  /// <summary>
  /// Coroutine reading from Resources, by getValue2 when userResourcesLoad is set and by assetId
  /// otherwise.
  /// </summary>
  private System.Collections.IEnumerator _load2()
  {
    if (this.resData.type == U3dObjectEnum.Gameobject_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.getValue2(), typeof(UnityEngine.GameObject));
      }
      else
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.assetId, typeof(UnityEngine.GameObject));
      }
    }
    else if (this.resData.type == U3dObjectEnum.Texture2D_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.getValue2(), typeof(UnityEngine.Texture2D));
      }
      else
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.assetId, typeof(UnityEngine.Texture2D));
      }
    }
    else if (this.resData.type == U3dObjectEnum.Material_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.getValue2(), typeof(UnityEngine.Material));
      }
      else
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.assetId, typeof(UnityEngine.Material));
      }
    }
    else if (this.resData.type == U3dObjectEnum.TextAsset_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.getValue2(), typeof(UnityEngine.TextAsset));
      }
      else
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.assetId, typeof(UnityEngine.TextAsset));
      }
    }
    else if (this.resData.type == U3dObjectEnum.AudioClip_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.getValue2(), typeof(UnityEngine.AudioClip));
      }
      else
      {
        this.request2 = UnityEngine.Resources.LoadAsync(this.resData.assetId, typeof(UnityEngine.AudioClip));
      }
    }
    yield return this.request2;
    this.stoploadTask();
    if (this.isDispose)
    {
      this.unload();
    }
    else if (this.request2 != null)
    {
      this.dispatchComplete();
    }
    yield break;
  }

  /// <summary>
  /// Synchronous Resources read into data using the same key choice as _load2, followed by
  /// completion.
  /// </summary>
  public void __load23()
  {
    if (!this.checkEnabledLoad())
    {
      return;
    }
    if (this.resData.type == U3dObjectEnum.Gameobject_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = UnityEngine.Resources.Load(this.resData.getValue2(), typeof(UnityEngine.GameObject));
      }
      else
      {
        this.data = UnityEngine.Resources.Load(this.resData.assetId, typeof(UnityEngine.GameObject));
      }
    }
    else if (this.resData.type == U3dObjectEnum.Texture2D_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = UnityEngine.Resources.Load(this.resData.getValue2(), typeof(UnityEngine.Texture2D));
      }
      else
      {
        this.data = UnityEngine.Resources.Load(this.resData.assetId, typeof(UnityEngine.Texture2D));
      }
    }
    else if (this.resData.type == U3dObjectEnum.Material_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = UnityEngine.Resources.Load(this.resData.getValue2(), typeof(UnityEngine.Material));
      }
      else
      {
        this.data = UnityEngine.Resources.Load(this.resData.assetId, typeof(UnityEngine.Material));
      }
    }
    else if (this.resData.type == U3dObjectEnum.TextAsset_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = UnityEngine.Resources.Load(this.resData.getValue2(), typeof(UnityEngine.TextAsset));
      }
      else
      {
        this.data = UnityEngine.Resources.Load(this.resData.assetId, typeof(UnityEngine.TextAsset));
      }
    }
    else if (this.resData.type == U3dObjectEnum.AudioClip_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = UnityEngine.Resources.Load(this.resData.getValue2(), typeof(UnityEngine.AudioClip));
      }
      else
      {
        this.data = UnityEngine.Resources.Load(this.resData.assetId, typeof(UnityEngine.AudioClip));
      }
    }
    this.dispatchComplete();
  }

  /// <summary>
  /// Synchronous read from the shared bundle into data, keyed like __load23, followed by
  /// completion.
  /// </summary>
  public void __load233()
  {
    if (this.resData.type == U3dObjectEnum.Gameobject_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.getValue2(), typeof(UnityEngine.GameObject));
      }
      else
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.assetId, typeof(UnityEngine.GameObject));
      }
    }
    else if (this.resData.type == U3dObjectEnum.Texture2D_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.getValue2(), typeof(UnityEngine.Texture2D));
      }
      else
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.assetId, typeof(UnityEngine.Texture2D));
      }
    }
    else if (this.resData.type == U3dObjectEnum.Material_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.getValue2(), typeof(UnityEngine.Material));
      }
      else
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.assetId, typeof(UnityEngine.Material));
      }
    }
    else if (this.resData.type == U3dObjectEnum.TextAsset_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.getValue2(), typeof(UnityEngine.TextAsset));
      }
      else
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.assetId, typeof(UnityEngine.TextAsset));
      }
    }
    else if (this.resData.type == U3dObjectEnum.AudioClip_t)
    {
      if (this.resData.userResourcesLoad)
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.getValue2(), typeof(UnityEngine.AudioClip));
      }
      else
      {
        this.data = ResManager.resoucesab.LoadAsset(this.resData.assetId, typeof(UnityEngine.AudioClip));
      }
    }
    this.dispatchComplete();
  }

  /// <summary>
  /// Frame callback signature that forwards to Update.
  /// </summary>
  private void onFrame(params object[] args)
  {
    this.Update();
  }

  public override void Update()
  {
    base.Update();
    this.onLoadProgress();
  }

  /// <summary>
  /// Checks the bundle request first and the Resources request second; the shared-bundle request is
  /// not considered.
  /// </summary>
  private bool isDone()
  {
    if (this.request != null)
    {
      return this.request.isDone;
    }
    return this.request2 != null && this.request2.isDone;
  }

  /// <summary>
  /// Progress of the bundle request, else the Resources request, else 0.
  /// </summary>
  private float getprogress()
  {
    if (this.request != null)
    {
      return this.request.progress;
    }
    if (this.request2 != null)
    {
      return this.request2.progress;
    }
    return 0f;
  }

  private bool haveValue()
  {
    return this.request2 != null || this.request != null;
  }

  /// <summary>
  /// Finds the loaded object by probing, in order: the Resources request, the shared-bundle
  /// request, the bundle request, loader3's bundle main asset, loader3's data, the data field and
  /// the ResManager record; the first non-null wins.
  /// </summary>
  private UnityEngine.Object getValue()
  {
    UnityEngine.Object @object = null;
    if (this.request2 != null)
    {
      @object = this.request2.asset;
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.request244 != null)
    {
      @object = this.request244.asset;
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.request != null)
    {
      // Exceptions from reading the asset are swallowed so the probe moves on to the next source.
      try
      {
        @object = this.request.asset;
        if (@object != (UnityEngine.Object)null)
        {
          return @object;
        }
      }
      catch (Exception)
      {
      }
    }
    if (this.loader3 != null && this.loader3.resData.asset != (UnityEngine.AssetBundle)null)
    {
      @object = this.loader3.resData.asset.mainAsset;
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.loader3 != null)
    {
      @object = this.loader3.getData();
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.data != (UnityEngine.Object)null)
    {
      return this.data;
    }
    if (ResManager.getResLoad(this.resData) != null)
    {
      @object = ResManager.getResLoad(this.resData).mainAssets;
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    return null;
  }

  /// <summary>
  /// Same probe as getValue but without the data field, which by the time checkLaterLoader caches
  /// may hold an instantiated copy rather than the loaded asset; Resources request errors are also
  /// swallowed here.
  /// </summary>
  private UnityEngine.Object getValue2()
  {
    UnityEngine.Object @object = null;
    if (this.request2 != null)
    {
      try
      {
        @object = this.request2.asset;
      }
      catch (Exception)
      {
      }
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.request244 != null)
    {
      @object = this.request244.asset;
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.request != null)
    {
      try
      {
        @object = this.request.asset;
      }
      catch (Exception)
      {
      }
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.loader3 != null && this.loader3.resData.asset != (UnityEngine.AssetBundle)null)
    {
      @object = this.loader3.resData.asset.mainAsset;
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (this.loader3 != null)
    {
      @object = this.loader3.getData();
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    if (ResManager.getResLoad(this.resData) != null)
    {
      @object = ResManager.getResLoad(this.resData).mainAssets;
      if (@object != (UnityEngine.Object)null)
      {
        return @object;
      }
    }
    return null;
  }

  /// <summary>
  /// Returns text only for TextAsset requests; the asset's text is decompressed when isCompress is
  /// set, and loader3's text is the fallback.
  /// </summary>
  public string getText()
  {
    if (this.resData.type != U3dObjectEnum.TextAsset_t)
    {
      return string.Empty;
    }
    if (this.getValue() != (UnityEngine.Object)null)
    {
      if (this.resData.isCompress)
      {
        return SandyLuaUtil.Decompress(this.getValue().ToString());
      }
      return this.getValue().ToString();
    }
    else
    {
      if (this.loader3 != null)
      {
        return this.loader3.getText();
      }
      return string.Empty;
    }
  }

  /// <summary>
  /// Expects the value to be a TextAsset; its bytes are decoded as UTF-8 before decryption, and
  /// loader3's text is decrypted as the fallback.
  /// </summary>
  public string getDecryptText()
  {
    if (this.getValue() != (UnityEngine.Object)null)
    {
      byte[] bytes = (this.getValue() as UnityEngine.TextAsset).bytes;
      return SEncrypt.ByteDecrypt(Encoding.UTF8.GetString(bytes));
    }
    if (this.loader3 != null)
    {
      return SEncrypt.ByteDecrypt(this.loader3.getText());
    }
    return string.Empty;
  }

  private void onLoadProgress()
  {
    if (!this.canUpdate)
    {
      return;
    }
  }

  /// <summary>
  /// Used when ResManager already holds the resource: its stored object goes straight to a
  /// dispatchComplete overload without a new load.
  /// </summary>
  public void loadAssetBundleComplete(ResLoadAssetBundle d)
  {
    this.dispatchComplete(d.assetData.u3dObj);
  }

  /// <summary>
  /// Logs the failure only; no error event is raised.
  /// </summary>
  public void loadAssetBundleError(ResLoadAssetBundle d)
  {
    RalreLinMonoBehaviour.trace(new object[]{"------loadAssetBundleError---"});
  }

  /// <summary>
  /// Completes with an object passed in as is, without instantiation; unlike the other overload it
  /// does not check the scene or notify ResLoadQueue.
  /// </summary>
  private void dispatchComplete(UnityEngine.GameObject obj)
  {
    this.stopFrame();
    this.isLoadComplete = true;
    ResLoadScene.addResRef(this.resData);
    this.data = obj;
    // GameObject results are parented under resData.parent when one is set.
    if (this.resData.parent != (UnityEngine.Transform)null && this.resData.type == U3dObjectEnum.Gameobject_t)
    {
      SandyUITools.addChild(this.data as UnityEngine.GameObject, this.resData.parent.gameObject, true);
    }
    if (this.resData.type == U3dObjectEnum.Gameobject_t)
    {
      // The request data is handed to the object's SandyComponent, or to its SandyMonoBehaviour
      // when no SandyComponent exists.
      SandyComponent component = (this.data as UnityEngine.GameObject).GetComponent<SandyComponent>();
      if (component != (UnityEngine.Object)null)
      {
        component.resData = this.resData;
      }
      else
      {
        SandyMonoBehaviour component2 = (this.data as UnityEngine.GameObject).GetComponent<SandyMonoBehaviour>();
        if (component2 != (UnityEngine.Object)null)
        {
          component2.resData = this.resData;
        }
      }
    }
    // A C# dataCallback takes priority; the Lua data proxy is called only when no callback is set
    // and its id is positive.
    if (this.resData.dataCallback != null)
    {
      this.resData.dataCallback(this.data, this.resData);
    }
    else if (this.resData.dataProxyId > 0)
    {
      SandyCallLuaTool.callLua("LuaDataProxy.callFunc_dataCallback", new object[]
      {
        this.resData.dataProxyId,
        this.data,
        this.resData,
        this.resData.scene
      });
    }
    SandyEvent sandyEvent = new SandyEvent(SandyEventEnum.onCompleteEvent, null, null);
    sandyEvent.target = this;
    sandyEvent.data = this.data;
    base.dispatchEvent(sandyEvent);
  }

  /// <summary>
  /// Records whether dispatchComplete already passed the result to ResManager, so checkLaterLoader
  /// does not cache it a second time.
  /// </summary>
  private bool tmp_saveCach;

  /// <summary>
  /// Calls without an argument resolve to this overload; obj, when given, replaces the loaded asset
  /// as the source to finish with.
  /// </summary>
  private void dispatchComplete(UnityEngine.Object obj = null)
  {
    this.tmp_saveCach = false;
    // If the scene was left during loading, the result and cache entry are discarded and no event
    // is raised.
    if (!ResManager.sceneIsShow(this.resData.scene))
    {
      SandyDebug.loadLog(new object[]{"complete not in scene,", this.resData.resId, this.resData.scene});
      this.disposeAndDelCache();
      return;
    }
    SandyDebug.loadLog(new object[]{"SandyAssetLoader , dispatchComplete", this.resData.resId});
    this.stopFrame();
    this.isLoadComplete = true;
    ResLoadQueue.loaderComplete(this.resData);
    ResLoadScene.addResRef(this.resData);
    // Synchronous loads that will be instantiated and already hold data are cached now.
    if (!this.resData.notInstantiate && !this.resData.async && this.data != (UnityEngine.Object)null)
    {
      this.tmp_saveCach = true;
      ResManager.assetloaderComplete(this.resData, this.data);
    }
    // Synchronous GameObjects are not instantiated here; the loader queues itself and laterLoad
    // finishes later, with obj kept in laterLoadTmpObj. Without any loaded value the request fails
    // instead.
    if (!this.resData.notInstantiate && !this.resData.async && this.resData.type == U3dObjectEnum.Gameobject_t)
    {
      string resType = this.resData.getResType();
      if (obj == (UnityEngine.Object)null)
      {
        if (this.getValue() == (UnityEngine.Object)null)
        {
          SandyDebug.loadLog(new object[]{"sandyassetloader getvalue is null again again again1", this.resData.resId});
          this.loadError(null);
          return;
        }
        this.laterLoadTmpObj = null;
        AssetBundleLoadQueue.addGameLoader(this);
      }
      else
      {
        this.laterLoadTmpObj = obj;
        AssetBundleLoadQueue.addGameLoader(this);
      }
    }
    else
    {
      this.checkLaterLoader(obj);
    }
  }

  /// <summary>
  /// Object remembered from dispatchComplete for the deferred finish in laterLoad.
  /// </summary>
  private object laterLoadTmpObj;

  /// <summary>
  /// Final step: instantiates or picks the result, caches, parents, passes resData on, calls back,
  /// unloads and raises the completion event.
  /// </summary>
  private void checkLaterLoader(UnityEngine.Object obj = null)
  {
    if (this.resData == null)
    {
      return;
    }
    if (!this.resData.notInstantiate && !this.isDispose)
    {
      if (this.resData.type == U3dObjectEnum.Gameobject_t)
      {
        string resType = this.resData.getResType();
        if (obj == (UnityEngine.Object)null)
        {
          if (this.getValue() == (UnityEngine.Object)null)
          {
            SandyDebug.loadLog(new object[]{"sandyassetloader getvalue is null again again again2", this.resData.resId});
            this.loadError(null);
            return;
          }
          // Instantiation failures are swallowed, leaving data as it was.
          try
          {
            this.data = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.getValue());
          }
          catch (Exception)
          {
          }
        }
        else
        {
          try
          {
            this.data = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
          }
          catch (Exception)
          {
          }
        }
      }
      else if (obj == (UnityEngine.Object)null)
      {
        this.data = this.getValue();
      }
      else
      {
        this.data = obj;
      }
    }
    // Caches the source asset from getValue2 unless dispatchComplete already did or an explicit
    // obj was supplied.
    if (!this.resData.notInstantiate && !this.tmp_saveCach && obj == (UnityEngine.Object)null)
    {
      ResManager.assetloaderComplete(this.resData, this.getValue2());
    }
    if (this.resData.parent != (UnityEngine.Transform)null && !this.isDispose && this.resData.type == U3dObjectEnum.Gameobject_t && this.data != (UnityEngine.Object)null)
    {
      SandyUITools.addChild(this.data as UnityEngine.GameObject, this.resData.parent.gameObject, true);
    }
    if (this.resData.type == U3dObjectEnum.Gameobject_t && this.data != (UnityEngine.Object)null)
    {
      SandyComponent component = (this.data as UnityEngine.GameObject).GetComponent<SandyComponent>();
      if (component != (UnityEngine.Object)null)
      {
        component.resData = this.resData;
      }
      else
      {
        SandyMonoBehaviour component2 = (this.data as UnityEngine.GameObject).GetComponent<SandyMonoBehaviour>();
        if (component2 != (UnityEngine.Object)null)
        {
          component2.resData = this.resData;
        }
      }
    }
    if (this.resData.dataCallback != null)
    {
      this.resData.dataCallback(this.data, this.resData);
    }
    else if (this.resData.dataProxyId > 0)
    {
      SandyCallLuaTool.callLua("LuaDataProxy.callFunc_dataCallback", new object[]
      {
        this.resData.dataProxyId,
        this.data,
        this.resData,
        this.resData.scene
      });
    }
    SandyDebug.loadLog(new object[]{"sandyAssetLoader load end ,", this.data != (UnityEngine.Object)null, this.resData.resId});
    // unload runs before the event so queues and requests are released; data survives and is sent
    // with the event.
    this.unload();
    SandyEvent sandyEvent = new SandyEvent(SandyEventEnum.onCompleteEvent, null, null);
    sandyEvent.target = this;
    sandyEvent.data = this.data;
    base.dispatchEvent(sandyEvent);
  }

  /// <summary>
  /// Deferred finish for queued loads: an obj argument wins over the remembered laterLoadTmpObj,
  /// and without either the loaded value is used.
  /// </summary>
  public void laterLoad(UnityEngine.Object obj = null)
  {
    if (!this.checkEnabledLoad())
    {
      return;
    }
    if (obj != (UnityEngine.Object)null)
    {
      this.checkLaterLoader(obj);
    }
    else if (this.laterLoadTmpObj == null)
    {
      this.checkLaterLoader(null);
    }
    else
    {
      this.checkLaterLoader(this.laterLoadTmpObj as UnityEngine.Object);
    }
  }

  /// <summary>
  /// Resets the load: leaves AssetBundleLoadQueue and ResLoadQueue, stops frame and task and clears
  /// all requests; data and resData are kept.
  /// </summary>
  public void unload()
  {
    this.laterLoadTmpObj = null;
    AssetBundleLoadQueue.removeLoader(this);
    ResLoadQueue.loaderUnload(this.resData);
    this.stopFrame();
    if (this.loadTask != null)
    {
      this.loadTask.Stop();
      this.loadTask = null;
    }
    // loader3 is unloaded only for GameObject requests.
    if (this.resData != null && this.resData.type == U3dObjectEnum.Gameobject_t && this.loader3 != null)
    {
      this.loader3.unload();
    }
    this.isLoadComplete = false;
    this.request = null;
    this.request2 = null;
    this.request244 = null;
  }

  /// <summary>
  /// Matches by resIdNoScene, so the same resource requested under different scenes counts as
  /// equal.
  /// </summary>
  public bool checkCanDispose(ResData d)
  {
    return this.resData != null && d != null && this.resData.resIdNoScene == d.resIdNoScene;
  }

  /// <summary>
  /// Guarded by child_Dispose_b so repeated calls do nothing after the first; checkEnabledLoad also
  /// refuses further loads once it is set.
  /// </summary>
  public override void Dispose()
  {
    if (this.child_Dispose_b)
    {
      return;
    }
    this.child_Dispose_b = true;
    this.unload();
    if (this.loader3 != null)
    {
      this.loader3.Dispose();
    }
    this.loader3 = null;
    base.Dispose();
  }

  /// <summary>
  /// Removes the cache entry for resData and loader3's cache before disposing.
  /// </summary>
  public void disposeAndDelCache()
  {
    ResManager.removeFromCache(this.resData, false);
    if (this.loader3 != null)
    {
      this.loader3.disposeAndDelCache(false);
    }
    // loader3 is cleared first so Dispose does not dispose it a second time.
    this.loader3 = null;
    this.Dispose();
  }

  public void onLoadProgressByThread(IRequestMessage f, object obj)
  {
  }

  public void onLoadCompleteByThread(IRequestMessage f, object obj)
  {
  }

  public void onLoadErrorByThread(IRequestMessage f, object obj)
  {
  }

  public void laterLoad2()
  {
  }

  /// <summary>
  /// Frame listener id; startFrame does nothing while it is above 0 and stopFrame resets it to 0.
  /// </summary>
  private int frameId;

  /// <summary>
  /// Id written as text into resData.resAdds on each load.
  /// </summary>
  public int compid;

  /// <summary>
  /// Inner loader that fetches bundles or files; created lazily by startLoader2 and reused across
  /// loads.
  /// </summary>
  private SandyLoader loader3;

  /// <summary>
  /// Loading flag exposed as isLoading, set by startFrame and cleared by stopFrame.
  /// </summary>
  private bool canUpdate;

  /// <summary>
  /// Set once by Dispose.
  /// </summary>
  private bool child_Dispose_b;
}
