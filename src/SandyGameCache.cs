/*
 * Static entry points that release resources by scene or domain name and start asset loads. The
 * two removal methods share one order: clear the domain's resources while loader unloading is
 * turned off, clear its timers, turn unloading back on, then free atlases and Lua state. With imm
 * set, laterDisposeResBool is forced off for the call and then set to true, whatever it was
 * before. The create methods stamp a resource type on the passed ResTempData, which changes the
 * caller's object, and then start a SandyAssetLoader.
 */
using UnityEngine;
using System;
using LuaInterface;

public class SandyGameCache : RalreLinMonoBehaviour
{

    public static void removeByPopup(string s, bool imm = false)
    {
        // A null or empty name returns at once, before any flag is touched.
        if (string.IsNullOrEmpty(s))
        {
            return;
        }
        if (imm)
        {
            ResManager.laterDisposeResBool = false;
        }
        SandyDebug.loadLog("removeByPopup Dispose,", s, ResManager.laterDisposeResBool);
        // Unloading is held off while resources and timers are removed, then turned back on before
        // the atlas and Lua disposal.
        ResManager.loaderUnload_enabled = false;
        ResManager.removeByScene(s);
        //移除原有的动效
        SandyContainerCompItem.removeAll(s);
        TimeManager.Instance().removeAllTimeByDomain(s);
        ResManager.loaderUnload_enabled = true;
        UGUIstatistics.disposeAtlasByScene(s);
        LuaScriptMgr.Instance.disposeByDomain(s);
        if (imm)
        {
            // Set back to true rather than to its earlier value.
            ResManager.laterDisposeResBool = true;
        }
    }
    public static void removeByScene(string preScene, string currScene, bool imm = false)
    {
        if (imm)
        {
            ResManager.laterDisposeResBool = false;
        }
        SandyDebug.loadLog("removeByScene Dispose,", preScene, currScene, ResManager.laterDisposeResBool);
        //md5文件都是先用的，释放掉它们，其实可以不释放，但由于没有释放机制，所以太久会内存不足。
        ResManager.removeByScene(SandySceneEnum.scene70);
        ResManager.removeByScene(SandySceneEnum.scene80);
        //如果是载入阶段的切换
        if (currScene == SceneEnum.scene3)
        {
            // Entering scene3 also drops every cached TextAsset, across all scenes.
            ResManager.removeByType(U3dObjectEnum.TextAsset_t);
        }
        //加载场景，先不移除事件
        if (preScene != SceneEnum.scene2)
        {
            SandyCore.game.removeAllAppEventByDomain(preScene);
        }
        ResManager.loaderUnload_enabled = false;
        ResManager.removeByScene(preScene);
        //移除原有的动效
        TimeManager.Instance().removeAllTimeByDomain(preScene);
        ResManager.loaderUnload_enabled = true;
        UGUIstatistics.disposeAtlasByScene(preScene);
        // The scene70 atlases are freed on every change as well, along with the previous scene's.
        UGUIstatistics.disposeAtlasByScene(SandySceneEnum.scene70);
        LuaScriptMgr.Instance.disposeByDomain(preScene);
        if (imm)
        {
            ResManager.laterDisposeResBool = true;
        }
    }

    public static void removeFromCache(ResTempData d, bool imm = false)
    {
        // Passes straight to ResManager, with imm passed on as given.
        ResManager.removeFromCache(d, imm);

    }

    /// <summary>
    /// 平时不会用该方法
    /// </summary>
    /// <param name="s"></param>
    public static void removeDomain(string s)
    {
        SandyDebug.loadLog("removeDomain Dispose,", s);
        ResManager.removeByScene(s);
    }

    /// <summary>
    /// 获取这个场景处理 
    /// </summary>
    /// <param name="sc"></param>
    public static int getTotalInScene(string sc)
    {
        // Gives back ResLoadScene's count for the scene name, with no change.
        return ResLoadScene.getTotalInScene(sc);
    }

    public static SandyAssetLoader createFromRes(ResTempData dat)
    {
        // Overwrites the caller's type before the load, so the same data object cannot keep
        // another type.
        dat.type = U3dObjectEnum.Gameobject_t;
        SandyAssetLoader loader = new SandyAssetLoader();
        loader.load(dat);
        return loader;
    }

    public static UnityEngine.GameObject immediateCreateFromRes(ResTempData dat)
    {
        UnityEngine.GameObject go = null;
        try
        {
            // Loads synchronously by assetId. Any exception from Load or Instantiate is logged and
            // leaves go null.
            UnityEngine.Object temp = global::UnityEngine.Resources.Load(dat.assetId);
            go = global::UnityEngine.Object.Instantiate(temp) as global::UnityEngine.GameObject;
        }
        catch (Exception e)
        {
            LogError("createFromRes null,", dat.resId, e);
        }
        // The parent step runs even when go is null after a failure.
        if (dat.parent != null)
        {
            SandyUITools.addChild(go, dat.parent.gameObject, true);
        }
        // Can return null, so callers need to check the result.
        return go;
    }

    public static SandyAssetLoader createMaterial(ResTempData dat)
    {
        dat.type = U3dObjectEnum.Material_t;
        SandyAssetLoader loader = new SandyAssetLoader();
        loader.load(dat);
        return loader;
    }

    public static SandyAssetLoader createAudio(ResTempData dat)
    {
        dat.type = U3dObjectEnum.AudioClip_t;
        SandyAssetLoader loader = new SandyAssetLoader();
        loader.load(dat);
        return loader;
    }
    public static bool isPrefab(string s)
    {
        string[] str = StringUtils.split(s, '_');
        // Only the last '_' segment is checked, so "hero_idle_p" counts as a prefab and
        // "hero_p_idle" does not.
        if (str[str.Length - 1] == "p")
        {
            return true;
        }
        return false;
    }

}
