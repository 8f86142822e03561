using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Motion-effect components created into containers, kept by the scene (popup domain) that made
/// them, so that they go when that scene goes.
/// </summary>
public class SandyContainerCompItem
{
    private static Dictionary<string, List<SandyComponent>> items = new Dictionary<string, List<SandyComponent>>();

    /// <summary>
    /// Disposes and destroys the components of scene.
    /// </summary>
    public static void removeAll(string scene)
    {
        if (scene == null)
        {
            scene = string.Empty;
        }
        List<SandyComponent> ls = null;
        if (!items.TryGetValue(scene, out ls))
        {
            return;
        }
        items.Remove(scene);
        for (int i = 0; i < ls.Count; i++)
        {
            SandyComponent comp = ls[i];
            if (comp == null || comp.isDispose)
            {
                continue;
            }
            comp.Dispose();
            GameObject.Destroy(comp.gameObject);
        }
    }

    /// <summary>
    /// Removes the components of every scene.
    /// </summary>
    public static void removeAllByScene()
    {
        List<string> scenes = new List<string>(items.Keys);
        for (int i = 0; i < scenes.Count; i++)
        {
            removeAll(scenes[i]);
        }
    }
}
