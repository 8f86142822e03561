using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bookkeeping of one atlas for UGUIstatistics: what it is made of (atlas, texture, material,
/// the load data) and the scenes that use it; ref_total counts the loads that found it.
/// </summary>
public class UGUIstatisticsItem2
{
    public string name = string.Empty;
    public UIAtlas atlas;
    public Texture texture;
    public Material material;
    public ResTempData resData;
    public int ref_total = 0;
    private List<string> scenes = new List<string>();

    public List<string> getScenes()
    {
        return scenes;
    }

    public void addScene(string scene)
    {
        if (!string.IsNullOrEmpty(scene) && scenes.IndexOf(scene) == -1)
        {
            scenes.Add(scene);
        }
    }

    /// <summary>
    /// Adds the scene of resData to the scenes.
    /// </summary>
    public void checkAdd()
    {
        if (resData != null)
        {
            addScene(resData.scene);
        }
    }

    public void clearResRef()
    {
        resData = null;
    }

    /// <summary>
    /// Drops scene (or every scene when empty); true when no scene uses the atlas any more, and it
    /// is then let go.
    /// </summary>
    public bool Dispose(string scene)
    {
        if (string.IsNullOrEmpty(scene))
        {
            scenes.Clear();
        }
        else
        {
            scenes.Remove(scene);
        }
        if (scenes.Count > 0)
        {
            return false;
        }
        clearResRef();
        atlas = null;
        texture = null;
        material = null;
        ref_total = 0;
        return true;
    }
}
