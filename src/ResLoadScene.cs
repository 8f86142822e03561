using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The resources of one scene (a scene or popup name): one ResLoadAssetBundle per url, or per
/// assetId when there is no url, keyed "resIdNoScene|scene"; each other asset read out of a loaded
/// bundle has an entry of its own inside the bundle's (getResLoad). The first loader of an
/// unfinished resource is its master and is started through ResLoadQueue; later loaders wait for
/// its result. The static members find an entry from a request alone, across all scenes.
/// </summary>
public class ResLoadScene
{
    private static Dictionary<string, ResLoadScene> scenes = new Dictionary<string, ResLoadScene>();
    private static Dictionary<string, ResLoadAssetBundle> resDict = new Dictionary<string, ResLoadAssetBundle>();

    private string _scene = string.Empty;
    private List<ResLoadAssetBundle> resList = new List<ResLoadAssetBundle>();

    public ResLoadScene()
    {
    }

    public string scene
    {
        get
        {
            return this._scene;
        }
        set
        {
            if (!string.IsNullOrEmpty(this._scene) && scenes.ContainsKey(this._scene) && scenes[this._scene] == this)
            {
                scenes.Remove(this._scene);
            }
            this._scene = value == null ? string.Empty : value;
            if (!string.IsNullOrEmpty(this._scene))
            {
                scenes[this._scene] = this;
            }
        }
    }

    public static string getKey(ResTempData dat)
    {
        return StringUtils.appendString(dat.resIdNoScene, "|", dat.scene);
    }

    /// <summary>
    /// A finished resource answers at once (loadAssetBundleComplete). Otherwise an asset loader is
    /// started to read its asset, and a loader is bound: the first one becomes master and is
    /// started, the others wait.
    /// </summary>
    public void loader(ResTempData dat, bool isAsset)
    {
        if (dat == null)
        {
            return;
        }
        string k = getKey(dat);
        ResLoadAssetBundle rlab = null;
        if (resDict.ContainsKey(k))
        {
            rlab = resDict[k];
            rlab.relive();
        }
        else
        {
            rlab = new ResLoadAssetBundle(this, k, dat, isAsset);
            resDict.Add(k, rlab);
            this.resList.Add(rlab);
        }
        IResManage target = dat.target;
        if (target == null)
        {
            return;
        }
        if (isAsset)
        {
            rlab = getResLoad(dat);
        }
        // Several assets of one bundle (haveMultRes) are each read again.
        bool complete = isAsset ? (rlab.isCompleted && !dat.haveMultRes) : rlab.isCompleted2;
        if (complete)
        {
            SandyDebug.loadLog("ResLoadScene, already loaded,", k);
            target.loadAssetBundleComplete(rlab);
            return;
        }
        if (isAsset)
        {
            ResLoadQueue.add(this, dat, target, isAsset);
            return;
        }
        rlab.addBindTarget(target);
        if (rlab.masterLoad == null)
        {
            rlab.masterLoad = target;
        }
        if (rlab.masterLoad == target)
        {
            ResLoadQueue.add(this, dat, target, isAsset);
        }
        else
        {
            SandyDebug.loadLog("ResLoadScene, wait master,", k);
        }
    }

    /// <summary>
    /// ResLoadQueue starts a queued load here.
    /// </summary>
    public void loader2(ResTempData dat, ResLoadQueueItem rlqi, bool isAsset)
    {
        IResManage target = null;
        if (rlqi != null)
        {
            target = rlqi.target;
        }
        else if (dat != null)
        {
            target = dat.target;
        }
        if (target != null)
        {
            target.startLoad();
        }
    }

    /// <summary>
    /// An asset other than the one the entry was made for, out of a loaded bundle, answers with its
    /// own entry (ResLoadAssetBundle.getAssetLoad).
    /// </summary>
    public static ResLoadAssetBundle getResLoad(ResTempData dat)
    {
        ResLoadAssetBundle rlab = getBundleLoad(dat);
        if (rlab != null && rlab.isCompleted2 && dat.assetId != rlab.assetData.assetId)
        {
            return rlab.getAssetLoad(dat);
        }
        return rlab;
    }

    /// <summary>
    /// The entry of the bundle itself, which holds the references.
    /// </summary>
    private static ResLoadAssetBundle getBundleLoad(ResTempData dat)
    {
        if (dat == null || string.IsNullOrEmpty(dat.scene))
        {
            return null;
        }
        return getResLoad(getKey(dat));
    }

    public static ResLoadAssetBundle getResLoad(string id)
    {
        if (string.IsNullOrEmpty(id))
        {
            return null;
        }
        ResLoadAssetBundle rlab = null;
        resDict.TryGetValue(id, out rlab);
        return rlab;
    }

    public static void addResRef(ResTempData dat)
    {
        ResLoadAssetBundle rlab = getBundleLoad(dat);
        if (rlab != null)
        {
            rlab.addResRef(dat);
        }
    }

    public static void recordStartTime(ResTempData dat)
    {
        ResLoadAssetBundle rlab = getResLoad(dat);
        if (rlab != null)
        {
            rlab.startTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Drops one reference and removes the resource when none is left; imm removes it whatever its
    /// references, and at once. Answers whether it was removed.
    /// </summary>
    public static bool removeRes(ResTempData dat, bool imm = false)
    {
        ResLoadAssetBundle rlab = getBundleLoad(dat);
        if (rlab == null)
        {
            return false;
        }
        if (!imm)
        {
            rlab.refTotal--;
            if (rlab.refTotal > 0)
            {
                return false;
            }
        }
        remove(rlab, imm);
        return true;
    }

    public static void removeRes(string id)
    {
        ResLoadAssetBundle rlab = getResLoad(id);
        if (rlab != null)
        {
            remove(rlab, false);
        }
    }

    /// <summary>
    /// At once when imm, when ResManager.laterDisposeResBool is off or when nothing is loaded yet,
    /// else after a wait in which a new request keeps the resource (ResLoadAssetBundle.relive).
    /// </summary>
    private static void remove(ResLoadAssetBundle rlab, bool imm)
    {
        bool loaded = rlab.isCompleted || rlab.isCompleted2 || rlab.isCompleted3;
        if (imm || !ResManager.laterDisposeResBool || !loaded)
        {
            disposeRes(rlab);
        }
        else
        {
            rlab.laterDispose();
        }
    }

    /// <summary>
    /// Takes the entry out of the lists, then frees it, so that what its dispose sets off (the
    /// loader's own unload) no longer finds it.
    /// </summary>
    public static void disposeRes(ResLoadAssetBundle rlab)
    {
        if (resDict.ContainsKey(rlab.key) && resDict[rlab.key] == rlab)
        {
            resDict.Remove(rlab.key);
        }
        if (rlab.loadScene != null)
        {
            rlab.loadScene.resList.Remove(rlab);
        }
        SandyDebug.loadLog("ResLoadScene, dispose,", rlab.key);
        rlab.dispose();
    }

    public static void removeByScene(string sc)
    {
        if (string.IsNullOrEmpty(sc) || !scenes.ContainsKey(sc))
        {
            return;
        }
        List<ResLoadAssetBundle> ls = new List<ResLoadAssetBundle>(scenes[sc].resList);
        for (int i = 0; i < ls.Count; i++)
        {
            remove(ls[i], false);
        }
    }

    public void removeByType(int type)
    {
        List<ResLoadAssetBundle> ls = new List<ResLoadAssetBundle>(this.resList);
        for (int i = 0; i < ls.Count; i++)
        {
            if (ls[i].assetData != null && ls[i].assetData.type == type)
            {
                remove(ls[i], false);
            }
        }
    }

    public static int getTotalInScene(string sc)
    {
        if (string.IsNullOrEmpty(sc) || !scenes.ContainsKey(sc))
        {
            return 0;
        }
        return scenes[sc].resList.Count;
    }

    public static List<ResLoadAssetBundle> getCache()
    {
        return new List<ResLoadAssetBundle>(resDict.Values);
    }

    public static List<ResLoadAssetBundle> getCacheByPoolSign(string poolSign)
    {
        List<ResLoadAssetBundle> ret = new List<ResLoadAssetBundle>();
        foreach (ResLoadAssetBundle rlab in resDict.Values)
        {
            if (rlab.assetData != null && rlab.assetData.poolSign == poolSign)
            {
                ret.Add(rlab);
            }
        }
        return ret;
    }

    /// <summary>
    /// Removes the finished resources that nobody references any more.
    /// </summary>
    public static void removeNoUsed()
    {
        List<ResLoadAssetBundle> ls = getCache();
        for (int i = 0; i < ls.Count; i++)
        {
            ResLoadAssetBundle rlab = ls[i];
            if ((rlab.isCompleted || rlab.isCompleted2) && rlab.refTotal <= 0 && !rlab.isLaterDispose)
            {
                remove(rlab, false);
            }
        }
    }

    public List<string> log()
    {
        List<string> ret = new List<string>();
        ret.Add(StringUtils.appendString("scene:", this._scene, ",", this.resList.Count.ToString()));
        for (int i = 0; i < this.resList.Count; i++)
        {
            ret.Add(this.resList[i].log());
        }
        return ret;
    }
}
