using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One resource of a ResLoadScene (one url, or one assetId without url, in one scene) and the
/// loaders bound to it. Its stages: isCompleted3 when the bundle is there but the asset is still
/// being read (loaderComplete2), isCompleted2 when the loader finished (loaderComplete), isCompleted
/// when the asset itself is known (assetloaderComplete, for asset loaders and atlases). It counts
/// its references (addResRef, the master's completion) and is disposed when the last one goes, or
/// with its scene; while ResManager.laterDisposeResBool is set the dispose waits a second of frames
/// in ResManager.resAssets, and a new reference in that time keeps it.
/// </summary>
public class ResLoadAssetBundle : IlaterDispose
{
    public ResData assetData;
    private IResManage _masterLoad;
    public bool isCompleted = false;
    public bool isCompleted2 = false;
    public bool isCompleted3 = false;
    public bool isDispose = false;
    /// <summary>
    /// Frame of the last completion or reference.
    /// </summary>
    public int frame = 0;
    /// <summary>
    /// Frames waited so far for a deferred dispose.
    /// </summary>
    public int dispose_total = 0;
    public string key = string.Empty;
    public ResLoadScene loadScene;
    public float startTime = 0;
    public int refTotal = 0;
    private bool laterDisposed = false;
    private List<IResManage> bindTargets = new List<IResManage>();
    private Dictionary<string, ResLoadAssetBundle> assetLoads = new Dictionary<string, ResLoadAssetBundle>();

    public ResLoadAssetBundle(ResLoadScene rls, string k, ResTempData dat, bool isAsset)
    {
        this.loadScene = rls;
        this.key = k;
        this.assetData = new ResData();
        dat.copy2(this.assetData);
        // Only a loader that loads the resource itself goes with it; an asset loader only reads an
        // asset out of it.
        if (isAsset)
        {
            this.assetData.target = null;
        }
        this.assetData.loadScene = rls;
        this.frame = Time.frameCount;
    }

    /// <summary>
    /// The loader that really loads; the resource's ResData goes with it (ResData.target).
    /// </summary>
    public IResManage masterLoad
    {
        get
        {
            return this._masterLoad;
        }
        set
        {
            this._masterLoad = value;
            if (value != null)
            {
                this.assetData.target = value;
            }
        }
    }

    /// <summary>
    /// The asset read for the asset loaders (ResManager.assetloaderComplete).
    /// </summary>
    public UnityEngine.Object mainAssets
    {
        get
        {
            if (this.assetData == null)
            {
                return null;
            }
            return this.assetData.u3dObj;
        }
    }

    public bool isLaterDispose
    {
        get
        {
            return this.laterDisposed;
        }
    }

    public void addBindTarget(IResManage t)
    {
        if (t != null && this.bindTargets.IndexOf(t) == -1)
        {
            this.bindTargets.Add(t);
        }
    }

    public void removeBindTarget(IResManage t)
    {
        this.bindTargets.Remove(t);
    }

    public IResManage getFirst()
    {
        if (this.bindTargets.Count > 0)
        {
            return this.bindTargets[0];
        }
        return null;
    }

    /// <summary>
    /// The bound loaders other than t.
    /// </summary>
    public int getBindTargetTotal(IResManage t)
    {
        int n = 0;
        for (int i = 0; i < this.bindTargets.Count; i++)
        {
            if (this.bindTargets[i] != t)
            {
                n++;
            }
        }
        return n;
    }

    /// <summary>
    /// The entry of an asset read out of this loaded bundle, made on its first request and kept
    /// with this entry: the bundle is this one's, the asset stage its own.
    /// </summary>
    public ResLoadAssetBundle getAssetLoad(ResTempData dat)
    {
        ResLoadAssetBundle rlab = null;
        if (!this.assetLoads.TryGetValue(dat.resId, out rlab))
        {
            rlab = new ResLoadAssetBundle(this.loadScene, dat.resId, dat, true);
            rlab.isCompleted2 = true;
            rlab.isCompleted3 = true;
            rlab.assetData.loadABComplete(this.assetData.getAsset());
            this.assetLoads.Add(dat.resId, rlab);
        }
        return rlab;
    }

    public void addResRef(ResTempData dat)
    {
        this.refTotal++;
        this.frame = Time.frameCount;
        this.relive();
    }

    /// <summary>
    /// The bundle is loaded; the asset is still to be read out of it.
    /// </summary>
    public void loaderComplete2(ResTempData dat)
    {
        this.isCompleted3 = true;
        this.frame = Time.frameCount;
        if (dat.asset != null)
        {
            this.assetData.loadABComplete(dat.asset);
        }
    }

    /// <summary>
    /// The master finished: its result is kept for the next requests, and the loaders waiting on it
    /// get it now.
    /// </summary>
    public void loaderComplete(ResTempData dat)
    {
        this.isCompleted2 = true;
        this.isCompleted3 = true;
        this.frame = Time.frameCount;
        dat.copy2(this.assetData);
        this.assetData.isHttp = dat.isHttp;
        this.assetData.assetTexure = dat.assetTexure;
        this.assetData.assetText = dat.assetText;
        this.assetData.assetClip = dat.assetClip;
        if (dat.gameObj != null)
        {
            this.assetData.gameObj = dat.gameObj;
        }
        if (dat.wwwloader != null)
        {
            this.assetData.wwwloader = dat.wwwloader;
        }
        if (dat.webRequest != null)
        {
            this.assetData.webRequest = dat.webRequest;
        }
        this.refTotal++;

        List<IResManage> waits = this.takeWaits(dat.target);
        for (int i = 0; i < waits.Count; i++)
        {
            waits[i].loadAssetBundleComplete(this);
        }
    }

    public void loaderError(bool isAsset)
    {
        List<IResManage> waits = this.takeWaits(null);
        for (int i = 0; i < waits.Count; i++)
        {
            waits[i].loadAssetBundleError(this);
        }
    }

    public void assetloaderComplete(UnityEngine.Object d)
    {
        this.assetData.u3dObj = d;
        this.isCompleted = true;
        this.frame = Time.frameCount;
    }

    /// <summary>
    /// The bound loaders other than the master and other than t, which are unbound.
    /// </summary>
    private List<IResManage> takeWaits(IResManage t)
    {
        List<IResManage> ret = new List<IResManage>();
        for (int i = this.bindTargets.Count - 1; i >= 0; i--)
        {
            IResManage b = this.bindTargets[i];
            if (b != this._masterLoad && b != t)
            {
                ret.Insert(0, b);
                this.bindTargets.RemoveAt(i);
            }
        }
        return ret;
    }

    public void laterDispose()
    {
        if (this.isDispose || this.laterDisposed)
        {
            return;
        }
        this.laterDisposed = true;
        this.dispose_total = 0;
        ResManager.addResAssets(this);
    }

    public void relive()
    {
        if (!this.laterDisposed)
        {
            return;
        }
        this.laterDisposed = false;
        this.dispose_total = 0;
        ResManager.removeResAssets(this);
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
            ResLoadScene.disposeRes(this);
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
        ResLoadScene.disposeRes(this);
        return true;
    }

    /// <summary>
    /// Frees the resource (ResData.disposeResData), with its loader when that loader is still bound
    /// to it and still loads it (a loader that left, ResManager.loaderUnload, stays usable). Called
    /// by ResLoadScene once the entry is out of its lists.
    /// </summary>
    public void dispose()
    {
        if (this.isDispose)
        {
            return;
        }
        this.isDispose = true;
        this.laterDisposed = false;
        ResManager.removeResAssets(this);
        IResManage target = this.assetData.target;
        if (target != null && (this.bindTargets.IndexOf(target) == -1 || !target.checkCanDispose(this.assetData)))
        {
            this.assetData.target = null;
        }
        this.bindTargets.Clear();
        this._masterLoad = null;
        this.assetData.disposeResData(this);
    }

    public string log()
    {
        return StringUtils.appendString(this.key, ",", this.isCompleted + "/" + this.isCompleted2 + "/" + this.isCompleted3
            + ",ref:" + this.refTotal + ",bind:" + this.bindTargets.Count + ",frame:" + this.frame
            + ",later:" + this.laterDisposed + "/" + this.dispose_total + ",time:" + this.startTime);
    }
}
