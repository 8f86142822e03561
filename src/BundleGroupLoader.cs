using UnityEngine;
using System.Collections;

/// <summary>
/// Loads one bundle, or downloads one file, for the SandyLoaders of one resource
/// (BundleGroupLoaderTask keeps one per resIdNoScene): from a file (LoadFromFileAsync), from the
/// bytes of a patch package (LoadFromMemoryAsync) or over HTTP into clientURL (LoadFromWWW). A
/// request for what is already loaded, or loading, is answered with that. Listeners hear once:
/// onCompleteEvent (data = assetBundle, data2 = url, data3 = clientURL) or onErrorEvent, and are
/// then dropped. laterDispose keeps the bundle a second of frames (ResManager.resAssets) in case it
/// is asked again (relive).
/// </summary>
public class BundleGroupLoader : RalreLinMonoBehaviour, IlaterDispose
{
    public int loadType = 0;
    /// <summary>
    /// The patch package the bytes came from (LoadFromMemoryAsync).
    /// </summary>
    public string pkgPath = string.Empty;
    /// <summary>
    /// Frames waited so far for a deferred dispose.
    /// </summary>
    public int dispose_total = 0;

    private AssetBundle _assetBundle;
    private string url = string.Empty;
    private string clientURL = string.Empty;
    private string key = string.Empty;
    private bool loading = false;
    private bool loaded = false;
    private bool laterDisposed = false;
    private Task loadTask;
    private WWW www;

    public BundleGroupLoader()
    {
    }

    public AssetBundle assetBundle
    {
        get
        {
            return this._assetBundle;
        }
    }

    public void LoadFromFileAsync(string url)
    {
        if (this.checkLoaded(url, string.Empty))
        {
            return;
        }
        this.loadType = LoadType.LoadFromFile;
        this.startTask(this._loadFromFile(url));
    }

    public void LoadFromMemoryAsync(string url, byte[] bytes, string updateFile)
    {
        if (this.checkLoaded(url, string.Empty))
        {
            return;
        }
        this.loadType = LoadType.LoadFromMemory;
        this.pkgPath = updateFile;
        this.startTask(this._loadFromMemory(bytes));
    }

    /// <summary>
    /// Downloads url and writes it to clientURL. Nothing stays in memory.
    /// </summary>
    public void LoadFromWWW(string url, string clientURL)
    {
        if (this.loading && this.url == url && this.clientURL == clientURL)
        {
            return;
        }
        this.unload();
        this.url = url;
        this.clientURL = clientURL;
        this.loadType = LoadType.LoadUserData;
        this.loading = true;
        this.loadTask = new Task(this._loadFromWWW(), true);
    }

    /// <summary>
    /// True when the request is already answered (loaded: at once) or under way (loading: its end
    /// answers it).
    /// </summary>
    private bool checkLoaded(string url, string clientURL)
    {
        if (this.url == url && this.clientURL == clientURL)
        {
            if (this.loaded && this._assetBundle != null)
            {
                this.dispatchComplete();
                return true;
            }
            if (this.loading)
            {
                return true;
            }
        }
        this.unload();
        this.url = url;
        this.clientURL = clientURL;
        return false;
    }

    private void startTask(IEnumerator e)
    {
        this.loading = true;
        this.loadTask = new Task(e, true);
    }

    private IEnumerator _loadFromFile(string path)
    {
        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(path);
        yield return request;
        this.endLoad(request.assetBundle);
    }

    private IEnumerator _loadFromMemory(byte[] bytes)
    {
        if (bytes == null)
        {
            this.endLoad(null);
            yield break;
        }
        AssetBundleCreateRequest request = AssetBundle.LoadFromMemoryAsync(bytes);
        yield return request;
        this.endLoad(request.assetBundle);
    }

    private void endLoad(AssetBundle ab)
    {
        this.loadTask = null;
        this.loading = false;
        if (this.isDispose)
        {
            if (ab != null)
            {
                ab.Unload(true);
            }
            return;
        }
        if (ab == null)
        {
            LogWarning("BundleGroupLoader, bundle not loaded,", this.url);
            this.dispatchError();
            return;
        }
        this._assetBundle = ab;
        this.loaded = true;
        this.dispatchComplete();
    }

    private IEnumerator _loadFromWWW()
    {
        this.www = new WWW(this.url);
        yield return this.www;
        this.loadTask = null;
        this.loading = false;
        if (this.isDispose || this.www == null)
        {
            yield break;
        }
        string error = this.www.error;
        if (!string.IsNullOrEmpty(error))
        {
            LogWarning("BundleGroupLoader, download error,", this.url, error);
            this.clearWWW();
            this.dispatchError();
            yield break;
        }
        if (!string.IsNullOrEmpty(this.clientURL))
        {
            SandyIO.CreateFileByByte(this.clientURL, this.www.bytes);
        }
        this.clearWWW();
        this.loaded = true;
        this.dispatchComplete();
    }

    private void clearWWW()
    {
        if (this.www != null)
        {
            try
            {
                this.www.Dispose();
            }
            catch (System.Exception)
            {
            }
        }
        this.www = null;
    }

    private void dispatchComplete()
    {
        SandyEvent e = new SandyEvent(SandyEventEnum.onCompleteEvent, null, null);
        e.data = this._assetBundle;
        e.data2 = this.url;
        e.data3 = this.clientURL;
        e.target = this;
        this.dispatchEvent(e);
        this.removeAllEventListener();
    }

    private void dispatchError()
    {
        SandyEvent e = new SandyEvent(SandyEventEnum.onErrorEvent, null, null);
        e.data2 = this.url;
        e.data3 = this.clientURL;
        e.target = this;
        this.dispatchEvent(e);
        this.removeAllEventListener();
    }

    /// <summary>
    /// Stops the load and lets the bundle go; the loader can load again.
    /// </summary>
    public void unload()
    {
        if (this.loadTask != null)
        {
            this.loadTask.Stop();
        }
        this.loadTask = null;
        this.loading = false;
        this.loaded = false;
        this.clearWWW();
        if (this._assetBundle != null)
        {
            this._assetBundle.Unload(false);
        }
        this._assetBundle = null;
    }

    /// <summary>
    /// Taken again (BundleGroupLoaderTask.newLoader): a deferred dispose is called off.
    /// </summary>
    public void relive()
    {
        if (this.resData != null)
        {
            this.key = this.resData.resIdNoScene;
        }
        if (this.laterDisposed)
        {
            this.laterDisposed = false;
            this.dispose_total = 0;
            ResManager.removeResAssets(this);
        }
    }

    public bool laterDispose(string sign = "")
    {
        if (this.isDispose || this.laterDisposed)
        {
            return false;
        }
        this.laterDisposed = true;
        this.dispose_total = 0;
        ResManager.addResAssets(this);
        return true;
    }

    public void checkAdd(int frame)
    {
        if (this.laterDisposed)
        {
            this.dispose_total++;
        }
    }

    public bool checkDispose(int frame)
    {
        if (!this.laterDisposed || this.isDispose)
        {
            return true;
        }
        if (this.dispose_total >= SandyEngConfig.targetFrameRate)
        {
            this.Dispose("laterDispose", true);
            return true;
        }
        return false;
    }

    public bool disposeNow(int frame)
    {
        if (!this.laterDisposed || this.isDispose)
        {
            return false;
        }
        this.Dispose("disposeNow", true);
        return true;
    }

    /// <summary>
    /// Frees the bundle (with the objects loaded from it when unloadAll) and leaves
    /// BundleGroupLoaderTask, so the next request makes a new loader. False when already disposed.
    /// </summary>
    public bool Dispose(string sign, bool unloadAll)
    {
        if (this.isDispose)
        {
            return false;
        }
        SandyDebug.loadLog("BundleGroupLoader Dispose,", sign, this.log());
        if (this.laterDisposed)
        {
            this.laterDisposed = false;
            ResManager.removeResAssets(this);
        }
        if (this.loadTask != null)
        {
            this.loadTask.Stop();
        }
        this.loadTask = null;
        this.loading = false;
        this.clearWWW();
        if (this._assetBundle != null)
        {
            this._assetBundle.Unload(unloadAll);
        }
        this._assetBundle = null;
        if (!string.IsNullOrEmpty(this.key))
        {
            BundleGroupLoaderTask.removeLoaderByMyself(this.key);
        }
        this.clearResRef();
        base.Dispose();
        return true;
    }

    public void clearResRef()
    {
        this.resData = null;
    }

    public string log()
    {
        return StringUtils.appendString("BundleGroupLoader,", this.url, ",", this.loadType.ToString(), ",",
            (this._assetBundle != null).ToString(), ",", this.laterDisposed.ToString(), ",", this.dispose_total.ToString(), ",", this.isDispose.ToString());
    }
}
