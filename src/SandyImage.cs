/*
 * Displays a picture on a UI object through either a sprite-based Image or a RawImage texture, and
 * loads that picture from a string source. Setting source normalises the path, cancels pending
 * work and then branches. When an Image is present, an atlas sprite is picked from
 * SandyThemeManager, or the atlas is loaded first through atlasloader. Otherwise a texture is
 * loaded through loader, with up to three attempts when a local cache path is involved. The
 * download helpers schedule loads through stoppable Task coroutines and prefer an already cached
 * local file over the HTTP address. Shared state (_source, resData, loader, atlasloader,
 * loadTimes) decides which loader callbacks are still current. myAwake must run before image or
 * texture are read, so most public entry points call it first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine.UI;

public class SandyImage : SandyComponent, IResRef
{
    /// <summary>
    /// Set once setNativeSize has been called, so every later sprite or texture completion resizes
    /// the component to the new picture's native size.
    /// </summary>
    private bool bNative = false;
    private string _source;
    /// <summary>
    /// Records the last requested value even when it matches the current source or comes from a
    /// download call. UnloadAsset only writes it to the log.
    /// </summary>
    public string cache_source = string.Empty;
    public string loadimgFromBind = null;

    /// <summary>
    /// A negative value means no fill amount has been stored yet. myAwake copies it to the Image
    /// only when it is 0 or more.
    /// </summary>
    private float _fillAmount = -1;

    public SandyLoader loader;
    public SandyLoader atlasloader;

    public RawImage texture;
    public Image image;
    private UnityEngine.Sprite[] sprites;
    private Material org_material = null;
    private string _spriteName = string.Empty;

    /// <summary>
    /// Copied into resData.imgSize on every texture load request.
    /// </summary>
    public int imgSize = 0;

    [HideInInspector]
    public bool immLoad = false;

    /// <summary>
    /// Failed attempts for the current request, raised by onErrorHandle. _loadImg gives up at 3. A
    /// new source and unLoad both reset it to 0.
    /// </summary>
    public int loadTimes = 0;

    [HideInInspector]
    public bool loadasync = true;

    public bool loadImage_async = true;
    public bool loadAtlas_async = true;

    [HideInInspector]
    public string loadBindScene = string.Empty;


    /// <summary>
    /// Sources listed here get the SandyVer.res_v prefix even on a RawImage. Sources for an Image
    /// always get it. Entries are matched as whole strings.
    /// </summary>
    public static List<string> resLang = new List<string>();

    public static void addResLang(string s)
    {
        // Empty strings and duplicates are ignored, so each entry appears once.
        if (!string.IsNullOrEmpty(s) && resLang.IndexOf(s) == -1)
        {
            resLang.Add(s);
        }
    }

    public string source
    {
        get { return _source; }
        set
        {
            // Must run first so isAssetImage can see an Image component found during awake.
            myAwake();
            if (isAssetImage())
            {
                if (!string.IsNullOrEmpty(value) && !value.StartsWith(SandyVer.res_v))
                {
                    value = SandyVer.res_v + value;
                }
            }
            else
            {
                if (resLang.IndexOf(value) != -1)
                {
                    if (!string.IsNullOrEmpty(value) && !value.StartsWith(SandyVer.res_v))
                    {
                        value = SandyVer.res_v + value;
                    }
                }
            }

            cache_source = value;
            // Compared after the prefix is added, so "a" and res_v + "a" count as the same source.
            // A repeat only fires onCompleteEvent and does not reload.
            if (source == value)
            {
                SandyEvent completeEvt = new SandyEvent(SandyEventEnum.onCompleteEvent);
                completeEvt.target = this;
                dispatchEvent(completeEvt);
                return;
            }
            this._source = value;
            loadTimes = 0;

            // Cancels any pending download, delayed asset load or retry so that an older task
            // cannot overwrite the new source.
            clearSource();

            loadImg();

        }
    }

    /// <summary>
    /// Stops all three kinds of pending task. It does not touch the loaders or the displayed
    /// picture.
    /// </summary>
    public void clearSource()
    {
        loadimgFromBind = string.Empty;
        clearDownloadImgCoroutine();
        clearLoadAssetImgCoroutine();
        stopLoadImgErrorCor();
    }

    /// <summary>
    /// Without an Image the getter returns the stored value, so a fill amount can still be read on
    /// a RawImage.
    /// </summary>
    public override float fillAmount
    {
        get
        {
            if (image != null)
            {
                return image.fillAmount;
            }
            return this._fillAmount;
        }
        set
        {
            myAwake();
            if (image != null)
            {
                image.fillAmount = value;
            }
            this._fillAmount = value;
        }
    }

    /// <summary>
    /// Shows a texture without going through a loader. Alpha is forced to 1 and onCompleteEvent
    /// fires. While loader is set, getData still returns the loader's texture, not this one.
    /// </summary>
    public void setTexture(UnityEngine.Texture t)
    {
        myAwake();
        texture.texture = t;
        alpha = 1f;
        show(false);

        SandyEvent completeEvt = new SandyEvent(SandyEventEnum.onCompleteEvent);
        completeEvt.target = this;
        dispatchEvent(completeEvt);

    }
	
	public void setTextureFromScreenShot()
	{
        setTexture(ScreenShotTools.Instance().getSpecialScreenTex());
	}

    /// <summary>
    /// w and h only size the new texture. Texture2D.LoadImage replaces that size with the decoded
    /// image's own dimensions.
    /// </summary>
    public void setTextureByByte(byte[] b,int w,int h)
	{
		int width = w;
		int height = h;
        myAwake();
        Texture2D textLoadScr = new Texture2D(width, height);
        textLoadScr.LoadImage(b);
		
		setTexture(textLoadScr);
	}

    /// <summary>
    /// tp 0 encodes JPG at quality q. Any other tp encodes PNG and ignores q. Nothing is added when
    /// getData returns null.
    /// </summary>
    public void addPhotoBytes(int tp,int q)
    {
        if(getData() != null)
        {
            if(tp == 0)
            {
                uploadingPhoto.addPhotoBytes(getData().EncodeToJPG(q));
            }else
            {
                uploadingPhoto.addPhotoBytes(getData().EncodeToPNG());
            }
        }
    }

    /// <summary>
    /// n indexes uploadingPhoto.photoBytesList. The decoded size again replaces w and h.
    /// </summary>
    public void setTextureFromUploadByte(int n,int w,int h)
    {
        int width = w;
        int height = h;
        myAwake();
        Texture2D textLoadScr = new Texture2D(width, height);
        textLoadScr.LoadImage(uploadingPhoto.photoBytesList[n]);
        
        setTexture(textLoadScr);
    }


    public Texture getTexture()
    {
        myAwake();
        return texture.texture;
    }

    public bool baseOnWidth
    {
        set
        {
        }
    }

    /// <summary>
    /// The presence of an Image decides the atlas sprite path over the RawImage texture path. This
    /// is only meaningful after myAwake.
    /// </summary>
    public bool isAssetImage()
    {
        return image != null;
    }

    /// <summary>
    /// A live loader takes priority over whatever the RawImage shows. Without a loader the RawImage
    /// texture is returned when it is a Texture2D, otherwise null.
    /// </summary>
    public Texture2D getData()
    {
        if (loader == null)
        {
            if (texture != null)
            {
                return texture.texture as Texture2D;
            }
            return null;
        }
        return loader.getTexture();
    }

    public Sprite getSprite()
    {
        if (image == null)
        {
            return null;
        }
        return image.sprite;
    }

    public void checkMaterialKeyword()
    {
        _checkImageSpriteEmptyUseMaterial(image);
        _checkMaterialKeyword(image);
    }

    /// <summary>
    /// Runs its body once, guarded by _myAwake. It caches the RawImage and Image components and
    /// their original materials. When both exist, org_material ends up holding the Image's material
    /// because that assignment comes second.
    /// </summary>
    protected override void myAwake()
    {
        if (_myAwake)
        {
            return;
        }

        base.myAwake();

        try
        {
            if (texture == null)
            {
                texture = gameObject.GetComponent<RawImage>();
                if (texture != null)
                {
                    org_material = texture.material;
                }
            }
        }
        catch (System.Exception e)
        {
            // An exception here returns before the Image lookup and fill amount step, leaving
            // image unset for this call.
            return;
        }

        if (image == null)
        {
            image = gameObject.GetComponent<Image>();
            if (image != null)
            {
                org_material = image.material;
                checkMaterialKeyword();
            }
        }
        // Applies a fill amount that was stored before an Image became available.
        if (_fillAmount >= 0.0f && image != null)
        {
            image.fillAmount = _fillAmount;
        }


        UGUIstatistics.setImageSprite(image);
        checkMaterialKeyword();
    }

    /// <summary>
    /// Drops the sprite and texture references before base cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        if (image != null)
        {
            image.sprite = null;
        }
        image = null;
        if (texture != null)
        {
            texture.texture = null;
        }
        texture = null;
        base.OnDestroy();
    }

    private void loadImgFromBindfun()
    {
        if (string.IsNullOrEmpty(loadimgFromBind))
        {
            return;
        }
    }

    /// <summary>
    /// Clearing resData first makes late callbacks from a previous request stop at their resData
    /// null check.
    /// </summary>
    private void loadImg()
    {
        resData = null;
        if (isAssetImage())
        {
            this.loadAssetImg();
        }
        else
        {
            _loadImg(false, string.Empty);
        }

    }

    /// <summary>
    /// Splits "path.sprite" at the last dot. For example, "ui/atlas/common.btn_ok" gives atlas path
    /// "ui/atlas/common" and sprite "btn_ok". Without a dot the whole source is the atlas path. An
    /// empty source unloads instead.
    /// </summary>
    private void loadAssetImg()
    {
        if (string.IsNullOrEmpty(source) == true)
        {
            unLoad();
            return;
        }
        string _tempSource = this._source;
        int index = _tempSource.LastIndexOf(".");
        if (index != -1)
        {
            this._spriteName = _tempSource.Substring(index + 1);
            _tempSource = _tempSource.Substring(0, index);
        }
        _loadAssetImg(_tempSource);
    }

    /// <summary>
    /// If the atlas is already registered with SandyThemeManager, the sprite is applied at once and
    /// a resource reference is added for the atlas. Otherwise the atlas is loaded, and
    /// onLoaderComplete finishes the job.
    /// </summary>
    private void _loadAssetImg(string s)
    {
        sprites = null;
        UIAtlas config = SandyThemeManager.getAtlas(s);
        if(config == null)
        {
            this.loadImgAtlas();
            return;
        }
        if (checkInAtlas(config))
        {
            sprites = config.sprites;
            
            // Splits at the first dot. With "ui/atlas/common.btn_ok" the url becomes
            // "ui/atlas/common" and the atlas name becomes "common".
            string []u =  source.Split('.');
            ResTempData data = SandyUITools.createResData();
            data.type = U3dObjectEnum.Gameobject_t;
            data.url = u[0];
            u = u[0].Split('/');
            data.atlas = u[u.Length - 1];
            data.userResourcesLoad = true;
            data.async = loadAtlas_async;
            data.immLoad = immLoad;

            // Falls back to the bound popup's scene when no scene or scene50 is set. A non-empty
            // loadBindScene overrides both, as in setDataScene.
            if (string.IsNullOrEmpty(data.scene) || data.scene == SandySceneEnum.scene50)
            {
                string bindScene = bindPop;
                if (!string.IsNullOrEmpty(bindScene))
                {
                    data.scene = bindScene;
                }
            }

            if (!string.IsNullOrEmpty(this.loadBindScene))
            {
                data.scene = loadBindScene;
            }
            // The reference is added only when ResLoadScene already tracks a load for this data.
            if(ResLoadScene.getResLoad(data) != null)
            {
                ResLoadScene.getResLoad(data).addResRef(data);
            }
        }

        // Reached when the atlas has no matching sprite or no Image exists. Alpha and visibility
        // are then left untouched.
        if (sprites == null)
        {
            SandyDebug.Log("SandyImage loadAssetImg UIAtlas is not add SandyThemeManager -> ", name, s, _source);
            return;
        }

        // A preset alpha of 0 or more wins over the last value assigned through alpha.
        if (this.preSet_alpha >= 0)
        {
            this.alpha = this.preSet_alpha;
        }
        else
        {
            this.alpha = this._alpha;
        }
        show(false);
        if (bNative)
        {
            setNativeSize();
        }
    }

    /// <summary>
    /// Builds the atlas request and stores it as resData, so onLoaderComplete can tell whether a
    /// completion is still current. Listeners are attached only when the atlas loader is first
    /// created.
    /// </summary>
    private void loadImgAtlas()
    {
        // Only logs. Loading continues with the whole source as the atlas url.
        if(source.IndexOf(".") == -1)
        {
            SandyDebug.LogError("image source is error", source, gameObject.name);
        }
        string[] u = source.Split('.');

        ResTempData data = SandyUITools.createResData();
        data.type = U3dObjectEnum.Gameobject_t;
        data.url = u[0];
        u = u[0].Split('/');
        data.atlas = u[u.Length - 1];
        data.userResourcesLoad = true;
        data.async = loadAtlas_async;
        data.immLoad = immLoad;

        resData = data;

        setDataScene();

        // A repeated request for the url the atlas loader already holds does not restart the load.
        if (atlasloader != null && atlasloader.url == data.url)
        {
            return;
        }

        if (atlasloader == null)
        {
            atlasloader = new SandyLoader();
            atlasloader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(onLoaderComplete));
            atlasloader.addEventListener(SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback(onLoadAtlasError));
        }
        atlasloader.fromImage = true;
        atlasloader.load(resData);
        
    }

    /// <summary>
    /// Drops completions after disposal, after unload (resData null) or for an atlas url that is no
    /// longer requested. It then re-reads the sprite name from the current _source and looks the
    /// atlas up again in SandyThemeManager.
    /// </summary>
    private void onLoaderComplete(SandyEvent e)
    {
        if (isDispose || destroyFromSys)
        {
             return;
        }
        // Accessing gameObject can throw once the component is gone, so any exception is treated
        // as a reason to stop.
        try
        {
            if (this.gameObject == null)
            {
                return;
            }
        }
        catch (Exception exception)
        {
            return;
        }

        if (resData == null)
        {
            return;
        }

        if (atlasloader != null && atlasloader.url != resData.url)
        {
            return;
        }

        sprites = null;
        string _tempSource = this._source;
        if(string.IsNullOrEmpty(_tempSource))
        {
            return;
        }
        int index = _tempSource.LastIndexOf(".");
        if (index != -1)
        {
            this._spriteName = _tempSource.Substring(index + 1);
            _tempSource = _tempSource.Substring(0, index);
        }
        UIAtlas config = SandyThemeManager.getAtlas(_tempSource);
        if (config != null)
        {
            if (checkInAtlas(config))
            {
                if (config != null)
                {
                    sprites = config.sprites;
                }
            }
        }

        if (sprites == null)
        {
            SandyDebug.LogWarning("SandyImage loadAssetImg UIAtlas is not add SandyThemeManager -> ", name, _tempSource, _source);
            return;
        }

        if (this.preSet_alpha >= 0)
        {
            this.alpha = this.preSet_alpha;
        }
        else
        {
            this.alpha = this._alpha;
        }
        show(false);
        if (bNative)
        {
            setNativeSize();
        }
    }

    /// <summary>
    /// Only logs. There is no retry and no onErrorEvent for atlas failures.
    /// </summary>
    private void onLoadAtlasError(SandyEvent e)
    {
        SandyDebug.LogWarning("load atlas error", source);
    }

    /// <summary>
    /// Puts the chosen sprite on the Image and restores the original material. An empty sprite name
    /// picks the first non-null sprite. Otherwise config.parser(false) runs before sprite_map is
    /// searched by name. Returns false without an Image or atlas, when the sprite list is empty, or
    /// when the name is not found.
    /// </summary>
    private bool checkInAtlas(UIAtlas config)
    {
        if(image == null)
        {
            return false;
        }
        if(config == null)
        {
            return false;
        }
        Sprite[] ss = config.sprites;
        if (ss != null && ss.Length > 0)
        {
            if (string.IsNullOrEmpty(this._spriteName))
            {
                for (int i = 0, len = ss.Length; i < len; i++)
                {
                    if (ss[i] != null)
                    {
                        image.sprite = ss[i];
                        image.material = org_material;
                        checkMaterialKeyword();
                        return true;
                    }
                }
            }
            else
            {
                config.parser(false);

                if(config.sprite_map != null && config.sprite_map.ContainsKey(_spriteName))
                {
                    image.sprite = config.sprite_map[_spriteName];
                    image.material = org_material;
                    checkMaterialKeyword();
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Also sets bNative, so later load completions resize again.
    /// </summary>
    public void setNativeSize()
    {
        bNative = true;
        if (image != null)
        {
            image.SetNativeSize();
        }
        if (texture != null)
        {
            texture.SetNativeSize();
        }
    }

    /// <summary>
    /// A forced load, so an empty source still ends with onCompleteEvent.
    /// </summary>
    public override void startLoadInQueue()
    {
        _loadImg(true, string.Empty);
    }

    /// <summary>
    /// Clears the source along with the loaded content.
    /// </summary>
    public override void stopLoadInQueue()
    {
        unLoad();
    }

    /// <summary>
    /// Unloads and still fires onCompleteEvent, so listeners see completion even though nothing was
    /// shown.
    /// </summary>
    public override void removeLoadInQueue()
    {
        unLoad();
        SandyEvent completeEvt = new SandyEvent(SandyEventEnum.onCompleteEvent);
        completeEvt.target = this;
        dispatchEvent(completeEvt);
    }

//分帧下载图片

    public void clearDownloadImgCoroutine()
    {
        try
        {
            if (m_curDownloadImgCoroutine != null)
            {
                m_curDownloadImgCoroutine.Stop();
            }
        }
        catch (System.Exception e)
        {
        }
        m_curDownloadImgCoroutine = null;
        m_curDownloadingIEnumerator = null;
    }

    /// <summary>
    /// The running delayed-download task, kept so that it can be stopped.
    /// </summary>
    private Task m_curDownloadImgCoroutine;
    /// <summary>
    /// Holds the enumerator only between its creation and its wrapping into a Task.
    /// </summary>
    private IEnumerator m_curDownloadingIEnumerator;

    /// <summary>
    /// 延迟下载图片
    /// </summary>
    /// <param name="httpUrl"></param> 下载路径
    /// <param name="localURL"></param> 存储地址
    private void delayDownloadImgCoroutine(string httpUrl, string localURL, float time)
    {
        clearDownloadImgCoroutine();
        if (time <= 0)
        {
            startDownloadImg(httpUrl, localURL);
        }
        else
        {
            m_curDownloadingIEnumerator = _delayDownloadImgCoroutine(httpUrl, localURL, time);
            checkStartDownloadingIEnumerator();
        }
    }

    private IEnumerator _delayDownloadImgCoroutine(string httpUrl, string localURL, float time)
    {
        yield return new WaitForSeconds(time);
        startDownloadImg(httpUrl, localURL);

        m_curDownloadImgCoroutine = null;
    }

    /// <summary>
    /// Wraps the pending enumerator in a Task and keeps the Task so clearDownloadImgCoroutine can
    /// stop it.
    /// </summary>
    private void checkStartDownloadingIEnumerator()
    {
        if (m_curDownloadingIEnumerator != null)
        {
            m_curDownloadImgCoroutine = new Task(m_curDownloadingIEnumerator);
            m_curDownloadingIEnumerator = null;
        }
    }

    /// <summary>
    /// 开始下载图片
    /// </summary>
    /// <param name="httpUrl"></param> 下载路径
    /// <param name="localURL"></param> 存储地址
    private void startDownloadImg(string httpUrl, string localURL)
    {
        loadTimes = 0;
        if (SandyIO.exitFile(localURL))//在uu+文件存储中存在
        {
            if (source == localURL)//当前加载并不是httpUrl,是已经下载完成的uu+地址-
            {
                // The cached file is already the current source, so nothing is reloaded and no
                // event fires.
                return;
            }
            this._source = localURL;
            bool checkFileSizeBool = false;
            try
            {
                if (SandyIO.getFileSize(localURL) < 10)
                {
                    SandyIO.DeleteFile(localURL);
                    checkFileSizeBool = true;
                }
            }
            catch (Exception e) { }
            SandyDebug.loadLog("download img1111", httpUrl, localURL, checkFileSizeBool);
            if (checkFileSizeBool)
            {
                this._source = httpUrl;
                _loadImg(false, localURL);
            }
            else
            {
                // Loads the cached file with no client path. onErrorHandle therefore does not
                // retry a failure here.
                _loadImg(false, string.Empty);
            }
        }
        else
        {
            SandyDebug.loadLog("download img2222", httpUrl, localURL);
            if (source == httpUrl)//已经是远端下载地址
            {
                return;
            }
            this._source = httpUrl;//设置图片url
            // Passing localURL as the client path turns on the retry logic in onErrorHandle.
            _loadImg(false, localURL);//渲染图片,下载开始
        }
    }

    /// <summary>
    /// 分帧下载图片
    /// </summary>
    /// <param name="httpUrl"></param>
    /// <param name="localURL"></param>
    public void downloadImg(string httpUrl, string localURL)
    {
        cache_source = httpUrl;
        myAwake();
        delayDownloadImgCoroutine(httpUrl, localURL, 0);
    }

    /// <summary>
    /// With maxtime above 0 the delay is a random value between time and maxtime. Otherwise time is
    /// used as is. Either way the download is delayed and cancellable.
    /// </summary>
    public void downloadImg2(string httpUrl, string localURL ,float time,float maxtime)
    {

        cache_source = httpUrl;
        myAwake();
        if(maxtime>0)
        {
            delayDownloadImgCoroutine(httpUrl, localURL, UnityEngine.Random.Range(time, maxtime));
        }else
        {
            delayDownloadImgCoroutine(httpUrl, localURL, time);
        }
    }

    /// <summary>
    /// Delays only when both times are positive. Otherwise the source is set at once through the
    /// setter.
    /// </summary>
    public void delayLoadAssetImg(string localURL, float time, float maxtime)
    {
        myAwake();
        if (time > 0 && maxtime > 0)
        {
            delayLoadAssetImgCoroutine(localURL, UnityEngine.Random.Range(time, maxtime));
        }
        else
        {
            source = localURL;
        }
    }
//---------------------------------------------------------------------------------------------------

    public void clearLoadAssetImgCoroutine()
    {
        try
        {
            if (m_curLoadAssetImgCoroutine != null)
            {
                m_curLoadAssetImgCoroutine.Stop();
            }
        }
        catch(System.Exception e)
        {

        }
        m_curLoadAssetIEnumerator = null;
        m_curLoadAssetImgCoroutine = null;
    }

    private Task m_curLoadAssetImgCoroutine;
    private IEnumerator m_curLoadAssetIEnumerator;

    /// <summary>
    /// Same pattern as delayDownloadImgCoroutine, but it finishes by assigning source through the
    /// setter.
    /// </summary>
    private void delayLoadAssetImgCoroutine(string localURL, float time)
    {
        clearLoadAssetImgCoroutine();
        if (time <= 0)
        {
            source = localURL;
        }
        else
        {
            m_curLoadAssetIEnumerator = _delayLoadAsssetImgCoroutine(localURL, time);
            checkStartLoadAssetIEnumerator();
        }
    }

    private IEnumerator _delayLoadAsssetImgCoroutine(string localURL, float time)
    {
        yield return new WaitForSeconds(time);
        source = localURL;

        m_curLoadAssetIEnumerator = null;

    }

    private void checkStartLoadAssetIEnumerator()
    {
        if (m_curLoadAssetIEnumerator != null)
        {
            m_curLoadAssetImgCoroutine = new Task(m_curLoadAssetIEnumerator);
            m_curLoadAssetIEnumerator = null;
        }
    }

    /// <summary>
    /// 删除缓存的文件
    /// </summary>
    /// <param name="localURL"></param>
    public void deleteFile(string localURL)
    {
        SandyIO.DeleteFile(localURL);
    }

    /// <summary>
    /// 存储texture到本地
    /// </summary>
    public void writePng(string url)
    {
        if (SandyIO.exitFile(url))
        {
            return;
        }
        if (getData() == null)
        {
            return;
        }
        byte[] bytes = getData().EncodeToPNG();
        try
        {
            FileInfo t = new FileInfo(url);
            SandyIO.createDirectory(t.Directory.FullName);
        }
        catch (Exception e)
        {
            SandyMonoBehaviour.LogWarning("not write", url);
            return;
        }
        FileStream file = new FileStream(url, FileMode.CreateNew, FileAccess.Write);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(bytes, 0, bytes.Length);
        writer.Close();
        file.Close();
    }

    /// <summary>
    /// 开始本贞加载图片
    /// </summary>
    /// <param name="force">是否是强制的,强制的会有complete事件</param>
    /// <param name="localURL"></param>
    private void _loadImg(bool force = false, string localURL = "")
    {
        if (isDispose || destroyFromSys)
        {
            return;
        }
        clearSource();
        if (this.texture == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(source) == true)//当前source为null,停止加载
        {
            unLoad();
            if (force)
            {
                SandyEvent completeEvt = new SandyEvent(SandyEventEnum.onCompleteEvent);
                completeEvt.target = this;
                dispatchEvent(completeEvt);
            }
            return;
        }
        if (this.loadTimes >= 3)
        {
            loadTimes = 0;
            SandyDebug.loadLog("image load error");
            SandyEvent errorEvt = new SandyEvent(SandyEventEnum.onErrorEvent);
            errorEvt.target = this;
            dispatchEvent(errorEvt);
            return;
        }
        // A loader whose children were disposed is replaced. An existing live loader is reused
        // after unload2, which is why callbacks are filtered with checkIsLoadSame.
        if (loader != null && loader.child_Dispose_b == true)
        {
            loader = null;
        }
        if (loader == null)
        {
            loader = new SandyLoader();
            loader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(onLoadComplete));
            loader.addEventListener(SandyEventEnum.onErrorEvent, new SandyEvent.EventCallback(onErrorHandle));
            loader.addEventListener(SandyEventEnum.onProgressEvent, new SandyEvent.EventCallback(onProgressHandle));
        }
        else
        {
            loader.unload2();
        }
        resData = SandyUITools.createResData();
        resData.type = U3dObjectEnum.Texture2D_t;
        setDataScene();
        string urlImg = _source;
        // Strips the extension from local resource paths only. For example, "res/img/bg.png"
        // becomes "res/img/bg", while an HTTP url keeps its extension.
        if (urlImg.LastIndexOf(".") != -1 && isImgFromResource(urlImg) && !StringUtils.isHTTP(urlImg))
        {
            urlImg = urlImg.Substring(0, urlImg.LastIndexOf("."));
        }

        resData.async = loadImage_async;
        resData.url = StringUtils.remove2Line(urlImg);
        // A non-empty client path is what onErrorHandle uses to decide to retry.
        resData.clientURL = localURL;
        resData.userResourcesLoad = true;
        resData.imgSize = this.imgSize;
        loader.fromImage = true;
        loader.load(resData);
        loadGroup = string.Empty;
    }

    /// <summary>
    /// Requires resData to be set. It uses the bound popup's scene when none or scene50 is set, and
    /// loadBindScene overrides both.
    /// </summary>
    private void setDataScene()
    {
        if (string.IsNullOrEmpty(resData.scene) || resData.scene == SandySceneEnum.scene50)
        {
            string bindScene = bindPop;
            if (!string.IsNullOrEmpty(bindScene))
            {
                resData.scene = bindScene;
            }
        }

        if (!string.IsNullOrEmpty(this.loadBindScene))
        {
            resData.scene = loadBindScene;
        }
    }

    /// <summary>
    /// A plain substring test, so the marker can appear anywhere in the path.
    /// </summary>
    private bool isImgFromResource(string s)
    {
        if (s.IndexOf("res/img/") != -1 || s.IndexOf("res/img2") != -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Re-issues the last prepared request on the existing loader. It does nothing when there is no
    /// loader or no request.
    /// </summary>
    public void loadImgInQueue()
    {
        if (loader == null)
        {
            return;
        }
        if (resData == null)
        {
            return;
        }
        loader.load(resData);
    }

    /// <summary>
    /// Re-dispatches data and data2 from the current request only. The new event carries no target.
    /// </summary>
    private void onProgressHandle(SandyEvent evt)
    {
        if (resData == null)
        {
            return;
        }
        if (checkIsLoadSame(evt) == false)
        {
            return;
        }
        SandyEvent evt2 = new SandyEvent(SandyEventEnum.onProgressEvent);
        evt2.data = evt.data;
        evt2.data2 = evt.data2;
        dispatchEvent(evt2);
    }

    /// <summary>
    /// Retries one second later, and only for requests that carry a client path. A failure without
    /// one ends silently, with no onErrorEvent.
    /// </summary>
    private void onErrorHandle(SandyEvent evt)
    {
        if (isDispose == true)
        {
            return;
        }
        if (resData == null)
        {
            return;
        }
        if (checkIsLoadSame(evt) == false)
        {
            return;
        }
        if (!string.IsNullOrEmpty(resData.clientURL))
        {
            this.loadTimes += 1;
            try
            {
                loadImgErrorCor = new Task(later_loadAgin());
            }
            catch (Exception e)
            {
            }
        }
    }

    private Task loadImgErrorCor;
    private IEnumerator later_loadAgin()
    {
        yield return new WaitForSeconds(1f);
        loadImgErrorCor = null;
        // Checked again because the image may have been disposed or unloaded during the wait.
        if (isDispose == false && resData != null && !string.IsNullOrEmpty(resData.clientURL))
        {
            SandyDebug.forceLog("img load error ", resData.url);
            this._loadImg(false, resData.clientURL);
        }
    }

    public void stopLoadImgErrorCor()
    {
        try
        {
            if (loadImgErrorCor != null)
            {
                loadImgErrorCor.Stop();
            }
            loadImgErrorCor = null;
        }
        catch (Exception e)
        {
           
        }
    }

    /// <summary>
    /// Returns false only when the event comes from a loader whose own request differs from
    /// resData. Events without a loader target or request data pass.
    /// </summary>
    private bool checkIsLoadSame(SandyEvent evt)
    {
        if (resData != null && evt != null && evt.target != null)
        {
            SandyLoader t = evt.target as SandyLoader;
            if (t != null && t.resData != null && !t.resData.equal(resData))
            {
                SandyDebug.loadLog("not find", resData.url);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Puts the loader's texture on the RawImage and names it after the url. A null texture returns
    /// without onCompleteEvent. Otherwise native size and alpha are reapplied before completion
    /// fires.
    /// </summary>
    private void onLoadComplete(SandyEvent evt)
    {
        if (isDispose == true || destroyFromSys==true)
        {
            return;
        }
        if (this.texture == null)
        {
            return;
        }
        if (checkIsLoadSame(evt) == false)
        {
            return;
        }
        string s = string.Empty;
        if (resData != null)
        {
            s = StringUtils.getNameByURL(resData.url);
        }
        Texture2D t2 = getData();
        this.texture.texture = t2;
        if (resData != null && t2 != null)
        {
            t2.name = s;
        }
        if (texture.texture == null)
        {
            return;
        }
        show(false);
        if (bNative)
        {
            setNativeSize();
        }

        if (this.preSet_alpha >= 0)
        {
            this.alpha = this.preSet_alpha;
        }
        else
        {
            this.alpha = this._alpha;
        }
        SandyEvent completeEvt = new SandyEvent(SandyEventEnum.onCompleteEvent);
        completeEvt.target = this;
        dispatchEvent(completeEvt);
    }

    /// <summary>
    /// Does nothing without a material, when the shader already has this name, or when
    /// ShaderManager cannot find it.
    /// </summary>
    public void setShader(string s)
    {
        if (this.texture == null)
        {
            return;
        }
        if (this.texture.material == null)
        {
            return;
        }
        if (this.texture.material.shader.name == s)
        {
            return;
        }
        Shader shader = ShaderManager.Find(s);
        if (shader == null)
        {
            return;
        }
        this.texture.material.shader = shader;
    }

    /// <summary>
    /// Restores the materials cached in myAwake. The Image also gets its keywords rechecked.
    /// </summary>
    public void resetShader()
    {
        if (this.texture != null)
        {
            texture.material = org_material;
        }
        if (this.image != null)
        {
            image.material = org_material;
            checkMaterialKeyword();
        }
    }

    /// <summary>
    /// Sprites with an alpha split texture need the ETC1 gray material. Passing false restores the
    /// original material on both components.
    /// </summary>
    public void toGray(bool b)
    {
        myAwake();

        if (b)
        {
            if (this.texture != null)
            {
                texture.material = UIMaterialManager.instance.getMaterialUIGray();
            }
            if (this.image != null)
            {
                if(this.image.sprite != null && this.image.sprite.associatedAlphaSplitTexture != null)
                {
                    this.image.material = UIMaterialManager.instance.getMaterialUIGrayETC1();
                }
                else
                {
                    image.material = UIMaterialManager.instance.getMaterialUIGray();
                }
            }
        }
        else
        {
            if (this.texture != null)
            {
                texture.material = org_material;
            }
            if (this.image != null)
            {
                image.material = org_material;
                checkMaterialKeyword();
            }
        }
    }

    /// <summary>
    /// 卸载统一方法，在CResImg类的Dispose方法里，com.sandy.base.SandyGameLayout类的removeUnNessaryRes方法里会用到
    /// </summary>
    public void unLoad()//也会有di.dispose在时候再调用
    {
        loadTimes = 0;
        stopLoadImgErrorCor();
        clearDownloadImgCoroutine();
        ImageLoadQueue.removeImage(this);
        _source = string.Empty;
        _spriteName = string.Empty;

        _unLoad(true);
    }

    /// <summary>
    /// The un flag only controls whether the loaders unload their content. Listeners are always
    /// removed and both loaders dropped. resData is cleared last, so late callbacks are ignored.
    /// </summary>
    private void _unLoad(bool un = true)
    {
        clearDownloadImgCoroutine();
        if (this.image != null)
        {
            this.image.sprite = null;
        }
        if (this.texture != null)
        {
            this.texture.texture = null;
        }
        if (loader != null)
        {
            if (un)
            {
                loader.unload();
            }
            loader.removeAllEventListener();
        }
        loader = null;

        if (atlasloader != null)
        {
            if (un)
            {
                atlasloader.unload();
            }
            atlasloader.removeAllEventListener();
        }

        atlasloader = null;
        resetShader();
        _unloadSprite();
        this.resData = null;
    }

    private void _unloadSprite()
    {
        this.sprites = null;
    }

    /// <summary>
    /// Does nothing on PC. An HTTP-loaded texture is destroyed, and any other texture goes through
    /// Resources.UnloadAsset. The loader cleanup and unLoad run only when a loader exists.
    /// </summary>
    public void UnloadAsset(bool imm = false)
    {
        SandyDebug.loadLog("UnloadAsset", this.cache_source);
        if (ToolUtils.isPC())
        {
            return;
        }

        clearDownloadImgCoroutine();

        if (this.texture != null && this.texture.texture != null)
        {
            UnityEngine.Texture t = this.texture.texture;
            this.texture.texture = null;

            // Checked before loader is cleared below, because isHttp comes from the loader that
            // produced the texture.
            if(this.loader != null && this.loader.isHttp )
            {
                UnityEngine.Object.Destroy(t);
                t = null;
            }

            if (t != null)
            {
                try
                {
                    Resources.UnloadAsset(t);
                }
                catch (Exception e)
                {

                }
            }
            t = null;
        }

        if (loader != null)
        {
            loader.disposeAndDelCache(imm);
            // Cleared before unLoad so _unLoad does not unload the same loader a second time.
            loader = null;
            unLoad();
        }
    }

    /// <summary>
    /// Stops Dispose from running twice, alongside the base isDispose flag.
    /// </summary>
    bool child_dispose = false;
    /// <summary>
    /// 释放内存
    /// </summary>
    public override void Dispose()
    {
        if (isDispose)
        {
            return;
        }

        if (child_dispose == true)
        {
            return;
        }
        child_dispose = true;
        stopLoadImgErrorCor();
        clearDownloadImgCoroutine();

        if (encodedTxt != null)
        {
            UnityEngine.Object.Destroy(encodedTxt);
        }
        encodedTxt = null;

        clearDownloadImgCoroutine();
        ImageLoadQueue.removeImage(this);
        if (this.image != null)
        {
            this.image.sprite = null;
        }
        if (this.texture != null)
        {
            this.texture.texture = null;
        }
        base.Dispose();
        if (loader != null)
        {
            loader.Dispose();
        }
        loader = null;
        if (atlasloader != null)
        {
            atlasloader.Dispose();
        }
        atlasloader = null;

        resData = null;
        sprites = null;

        image = null;
        m_saveMaterial = null;
        org_material = null;
        _unloadSprite();
    }

    /// <summary>
    /// The loaders delete their cache entries, non-immediately, and are cleared before Dispose, so
    /// Dispose does not dispose them again.
    /// </summary>
    public void disposeAndDelCache()
    {
        clearDownloadImgCoroutine();
        ImageLoadQueue.removeImage(this);
        if (loader != null)
        {
            loader.disposeAndDelCache(false);
        }
        loader = null;
        if (atlasloader != null)
        {
            atlasloader.disposeAndDelCache(false);
        }
        atlasloader = null;
        Dispose();
    }

    ///透明度
    private float _alpha = 1;
    /// <summary>
    /// A value below 0 means unset. When 0 or more it replaces _alpha after every successful load.
    /// </summary>
    public float preSet_alpha = -1;
    public float alpha
    {
        get { return _alpha; }
        // The RawImage takes priority over the Image. The color is written only when its alpha
        // actually differs.
        set
        {
            myAwake();
            this._alpha = value;
            if (texture != null)
            {
                Color _color = texture.color;
                if (_color.a != value)
                {
                    _color.a = value;
                    texture.color = _color;
                }
            }
            else if (image != null)
            {
                Color _color = image.color;
                if (_color.a != value)
                {
                    _color.a = value;
                    image.color = _color;
                }
            }
        }
    }

    private Color _color = Color.white;
    public Color color
    {
        get { return _color; }
        // Replaces the whole color, alpha included, but leaves _alpha unchanged, so a later load
        // completion reapplies the stored alpha.
        set
        {
            this._color = value;
            myAwake();
            if (texture != null)
            {
                texture.color = value;
            }
            else if (image != null)
            {
                image.color = value;
            }
        }
    }

    /// <summary>
    /// Applies to whichever of the two components exist.
    /// </summary>
    public void setImageRaycastTarget(bool _value)
    {
        myAwake();
        if (image != null)
        {
            image.raycastTarget = _value;
        }
        if (texture != null)
        {
            texture.raycastTarget = _value;
        }
    }

    /// <summary>
    /// For click, mouse up/down and drag events, the Image's raycastTarget is turned on so the
    /// Image receives pointer input. RawImage is not changed. The base handler always runs
    /// afterwards.
    /// </summary>
    protected override void _callMouseEvt(string evtName)
    {
        if (evtName == SandyEventEnum.onClickEvent)
        {
            myAwake();
            if (image != null)
            {
                image.raycastTarget = true;
            }
        }
        if (evtName == SandyEventEnum.onMouseUpEvent)
        {
            myAwake();
            if (image != null)
            {
                image.raycastTarget = true;
            }
        }
        if (evtName == SandyEventEnum.onMouseDownEvent)
        {
            myAwake();
            if (image != null)
            {
                image.raycastTarget = true;
            }
        }
        if( evtName == SandyEventEnum.onDragStart)
        {
            myAwake();
            if (image != null)
            {
                image.raycastTarget = true;
            }
        }
        if (evtName == SandyEventEnum.onDragDropMove)
        {
            myAwake();
            if (image != null)
            {
                image.raycastTarget = true;
            }
        }
        if (evtName == SandyEventEnum.onDragDropRelease)
        {
            myAwake();
            if (image != null)
            {
                image.raycastTarget = true;
            }
        }
        base._callMouseEvt(evtName);
    }

    public void playDissolve()
    {
    }

    private Material m_saveMaterial;

    public void restoreMaterial()
    {
    }

    private SandyTweenImageFillAmount fillAmountTween;

    /// <summary>
    /// The tween is created once with its completion listener. Later calls only replace the
    /// duration and endpoints. The fill value travels in the x component of the Vector3 endpoints.
    /// </summary>
    public void playFillAmount(float from, float to, float time)
    {
        myAwake();
        if (fillAmountTween == null)
        {
            fillAmountTween = new SandyTweenImageFillAmount(gameObject, time);
            fillAmountTween.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(onFillAmountEnd));
        }
        fillAmountTween.duration = time;
        fillAmountTween.fromPos = new Vector3(from, 0, 0);
        fillAmountTween.toPos = new Vector3(to, 0, 0);
        fillAmountTween.play();
    }

    /// <summary>
    /// Only fires onFillAmountEndEvent when the fill ends at 1 or more, so tweens toward lower
    /// values finish silently.
    /// </summary>
    private void onFillAmountEnd(SandyEvent e)
    {
        if(fillAmount >= 1.0f)
        {
            SandyEvent completeEvt = new SandyEvent(SandyEventEnum.onFillAmountEndEvent);
            completeEvt.target = this;
            dispatchEvent(completeEvt);
        }
    }

    /// <summary>
    /// The texture from the QR encoder, destroyed in Dispose.
    /// </summary>
    private Texture2D encodedTxt;
    private QRCodeEncode qrController;


	/// <summary>
	/// 生成二维码 w,h 生成图片大小
	/// </summary>
	public void createQRcode(string url , int w , int h)
	{
		// Encodes only when a RawImage exists. The encoder component is added on the first call
		// and reused after that.
		myAwake();
		if(texture != null)
		{
			if(qrController == null)
			{
				qrController = gameObject.AddComponent<QRCodeEncode>();
			}
			if(qrController != null)
			{
				qrController.onQREncodeFinished += qrEncodeFinished;
			}
			string data = url;
			qrController.Encode(data,w , h);
		}
	}
	
	/// <summary>
	/// Shows the encoded texture directly. While a loader exists, getData still returns the
	/// loader's texture instead.
	/// </summary>
	void qrEncodeFinished(Texture2D tex)
	{
		if(tex!=null)
		{
            encodedTxt = tex;
            this.texture.texture = tex;
        }
		else
		{
			SandyDebug.LogWarning("createQRcode error");
		}
	}
}
