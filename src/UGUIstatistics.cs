/*
 * Keeps one UGUIstatisticsItem2 per atlas in a static map keyed by the lower-cased name, and
 * getOrAdd creates the item the first time any add method mentions it. Loads record the atlas
 * objects, a load count and the scenes that asked for the atlas. disposeAtlasByScene later takes a
 * scene off every item and removes the items left with no scene, both here and in
 * SandyThemeManager. The common and cache lists also hold lower-cased keys, so names match
 * whatever their case. All state is static and shared by every caller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Statistics of the UI atlases in memory: which scenes use each atlas and how often it was
/// loaded. Common atlases (used everywhere) and cache atlases (in the package cache) are never let
/// go with a scene. logs() gives a readable list.
/// </summary>
public class UGUIstatistics
{
    //记录Image使用的贴图
    public static bool toggle_1 = false;

    /// <summary>
    /// Keys are lower case, while item.name keeps the spelling of the first call: addAtlasTotal for
    /// "Bag" followed by addAtlasByScene for "bag" updates one item named "Bag".
    /// </summary>
    private static Dictionary<string, UGUIstatisticsItem2> atlasMap = new Dictionary<string, UGUIstatisticsItem2>();
    private static List<string> commonAtlas = new List<string>();
    private static List<string> cacheAtlas = new List<string>();
    /// <summary>
    /// Counts by texture name with its case kept; nothing in this class clears it.
    /// </summary>
    private static Dictionary<string, int> imageTextures = new Dictionary<string, int>();

    private static string getKey(string nm)
    {
        // Null and empty names share the empty key, so they all land on the same item.
        if (string.IsNullOrEmpty(nm))
        {
            return string.Empty;
        }
        return nm.ToLower();
    }

    private static UGUIstatisticsItem2 getOrAdd(string nm)
    {
        string k = getKey(nm);
        UGUIstatisticsItem2 item = null;
        if (!atlasMap.TryGetValue(k, out item))
        {
            item = new UGUIstatisticsItem2();
            item.name = nm;
            atlasMap.Add(k, item);
        }
        return item;
    }

    public static void addAtlas(UIAtlas atlas, ResTempData resDatas)
    {
        if (atlas == null)
        {
            return;
        }
        // The name from the load data wins over the atlas's own: atlasName "a" with resDatas.atlas
        // "b" is filed under "b".
        string nm = resDatas != null && !string.IsNullOrEmpty(resDatas.atlas) ? resDatas.atlas : atlas.atlasName;
        UGUIstatisticsItem2 item = getOrAdd(nm);
        item.atlas = atlas;
        // The first sprite's texture stands for the atlas; with no sprites, the texture already on
        // the item stays.
        if (atlas.sprites != null && atlas.sprites.Length > 0 && atlas.sprites[0] != null)
        {
            item.texture = atlas.sprites[0].texture;
        }
        item.resData = resDatas;
        // Adds the load data's scene, if it has one; a null resDatas still replaces the stored
        // load data.
        item.checkAdd();
    }

    public static void addAtlasTotal(ResTempData resData)
    {
        if (resData == null || string.IsNullOrEmpty(resData.atlas))
        {
            return;
        }
        UGUIstatisticsItem2 item = getOrAdd(resData.atlas);
        item.ref_total++;
        item.addScene(resData.scene);
    }

    /// <summary>
    /// Records no scene, so disposeAtlasByScene passes over this item unless a scene came from
    /// another call.
    /// </summary>
    public static void addAtlasTotal(Texture2D texture, string atlasName)
    {
        UGUIstatisticsItem2 item = getOrAdd(atlasName);
        item.texture = texture;
        item.ref_total++;
    }

    public static void removeAtlasTotal(string atlacName)
    {
        UGUIstatisticsItem2 item = getAtlas(atlacName);
        // The count never goes below zero, and reaching zero removes nothing.
        if (item != null && item.ref_total > 0)
        {
            item.ref_total--;
        }
    }

    public static void addCommonAtlas(string nm)
    {
        string k = getKey(nm);
        if (!string.IsNullOrEmpty(k) && commonAtlas.IndexOf(k) == -1)
        {
            commonAtlas.Add(k);
        }
    }

    public static void addCommonAtlas(UIAtlas a, string nm)
    {
        // The name is marked common even when a is null; only a given atlas creates or updates the
        // item.
        addCommonAtlas(nm);
        if (a != null)
        {
            getOrAdd(nm).atlas = a;
        }
    }

    public static bool isCommonAtlas(string atlasName)
    {
        return commonAtlas.IndexOf(getKey(atlasName)) != -1;
    }

    public static void addCacheAtlas(string atlasName)
    {
        string k = getKey(atlasName);
        if (!string.IsNullOrEmpty(k) && cacheAtlas.IndexOf(k) == -1)
        {
            cacheAtlas.Add(k);
        }
    }

    public static void removeCacheAtlas(string atlasName)
    {
        cacheAtlas.Remove(getKey(atlasName));
    }

    public static bool inCacheAtlas(string atlasName)
    {
        return cacheAtlas.IndexOf(getKey(atlasName)) != -1;
    }

    public static UGUIstatisticsItem2 getAtlas(string name)
    {
        UGUIstatisticsItem2 item = null;
        atlasMap.TryGetValue(getKey(name), out item);
        return item;
    }

    public static void removeAtlas(string atlacName)
    {
        string k = getKey(atlacName);
        UGUIstatisticsItem2 item = null;
        if (atlasMap.TryGetValue(k, out item))
        {
            // Dispose with an empty scene clears every scene and so always returns true; common
            // and cache marks are not checked here, and SandyThemeManager is not told.
            item.Dispose(string.Empty);
            atlasMap.Remove(k);
        }
    }

    public static bool checkatlasCache(string atlasName)
    {
        return atlasMap.ContainsKey(getKey(atlasName));
    }

    public static void addAtlasByScene(string atlasName, string scene)
    {
        if (string.IsNullOrEmpty(atlasName))
        {
            return;
        }
        getOrAdd(atlasName).addScene(scene);
    }

    /// <summary>
    /// The scene is gone: its atlases that no other scene uses are dropped here and from
    /// SandyThemeManager, except common and cache atlases.
    /// </summary>
    public static void disposeAtlasByScene(string scene)
    {
        if (string.IsNullOrEmpty(scene))
        {
            return;
        }
        // Keys are collected and removed after the loop, because a Dictionary cannot be changed
        // while it is being enumerated.
        List<string> dels = new List<string>();
        foreach (KeyValuePair<string, UGUIstatisticsItem2> kv in atlasMap)
        {
            if (kv.Value.getScenes().IndexOf(scene) == -1)
            {
                continue;
            }
            // Common and cache atlases only lose this scene from their list; the item and its
            // objects stay.
            if (commonAtlas.IndexOf(kv.Key) != -1 || cacheAtlas.IndexOf(kv.Key) != -1)
            {
                kv.Value.getScenes().Remove(scene);
                continue;
            }
            // Dispose returns true only when no scene is left: with scenes A and B, disposing A
            // leaves B and keeps the item.
            if (kv.Value.Dispose(scene))
            {
                dels.Add(kv.Key);
            }
        }
        for (int i = 0; i < dels.Count; i++)
        {
            atlasMap.Remove(dels[i]);
            SandyThemeManager.removeAtlas(dels[i]);
        }
    }

    public static void Update()
    {
    }

    /// <summary>
    /// With toggle_1 on, counts the Images showing each texture.
    /// </summary>
    public static void setImageSprite(Image image)
    {
        if (!toggle_1 || image == null || image.sprite == null || image.sprite.texture == null)
        {
            return;
        }
        string k = image.sprite.texture.name;
        int n = 0;
        imageTextures.TryGetValue(k, out n);
        // Each call adds one, so an Image that is set twice counts twice.
        imageTextures[k] = n + 1;
    }

    public static List<string> logs()
    {
        List<string> ls = new List<string>();
        ls.Add("----UGUIstatistics atlas " + atlasMap.Count);
        foreach (KeyValuePair<string, UGUIstatisticsItem2> kv in atlasMap)
        {
            UGUIstatisticsItem2 item = kv.Value;
            string flag = string.Empty;
            if (commonAtlas.IndexOf(kv.Key) != -1)
            {
                flag += " common";
            }
            if (cacheAtlas.IndexOf(kv.Key) != -1)
            {
                flag += " cache";
            }
            // One line per atlas, such as "Bag ref:2 scenes:main,city common".
            ls.Add(item.name + " ref:" + item.ref_total + " scenes:" + string.Join(",", item.getScenes().ToArray()) + flag);
        }
        foreach (KeyValuePair<string, int> kv in imageTextures)
        {
            ls.Add("image texture " + kv.Key + " " + kv.Value);
        }
        return ls;
    }
}
