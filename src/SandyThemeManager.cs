using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The loaded UI atlases, by atlas name. An atlas is asked for by its name or by its path (the
/// last part of the path is the name, case ignored), e.g. "atlas2/uiloadinglogin/mainloginatlas"
/// and "mainloginatlas" find the same atlas.
/// </summary>
public class SandyThemeManager
{
    private static Dictionary<string, UIAtlas> atlasMap = new Dictionary<string, UIAtlas>();

    public static void init()
    {
        if (atlasMap == null)
        {
            atlasMap = new Dictionary<string, UIAtlas>();
        }
    }

    private static string getKey(string nm)
    {
        if (string.IsNullOrEmpty(nm))
        {
            return string.Empty;
        }
        string[] ps = nm.Split('/');
        return ps[ps.Length - 1].ToLower();
    }

    public static UIAtlas getAtlas(string nm)
    {
        string k = getKey(nm);
        UIAtlas atlas = null;
        if (!atlasMap.TryGetValue(k, out atlas))
        {
            return null;
        }
        // A destroyed atlas object counts as gone.
        if (atlas == null)
        {
            atlasMap.Remove(k);
            return null;
        }
        return atlas;
    }

    public static bool containerAtlas(string nm)
    {
        return getAtlas(nm) != null;
    }

    /// <summary>
    /// Keeps the UIAtlas of a loaded atlas asset: the asset itself or the UIAtlas on its prefab.
    /// The name comes from d.atlas when the atlas has none.
    /// </summary>
    public static void putAtlas(ResTempData d, Object obj)
    {
        UIAtlas atlas = obj as UIAtlas;
        if (atlas == null)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                atlas = go.GetComponent<UIAtlas>();
            }
        }
        if (atlas == null)
        {
            SandyDebug.LogWarning("SandyThemeManager putAtlas not UIAtlas", d.atlas, d.url);
            return;
        }
        if (string.IsNullOrEmpty(atlas.atlasName))
        {
            atlas.atlasName = d.atlas;
        }
        if (string.IsNullOrEmpty(atlas.atlasPath))
        {
            atlas.atlasPath = d.url;
        }
        atlas.parser();
        string k = getKey(string.IsNullOrEmpty(d.atlas) ? atlas.atlasName : d.atlas);
        atlasMap[k] = atlas;
        UGUIstatistics.addAtlas(atlas, d);
    }

    public static void removeAtlas(string nm)
    {
        atlasMap.Remove(getKey(nm));
    }
}
