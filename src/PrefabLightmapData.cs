using UnityEngine;

/// <summary>
/// The lightmaps baked for a scene prefab; SceneAssets finds it on its object and
/// SandySceneRenderManager reads the first far and near map.
/// </summary>
public class PrefabLightmapData : MonoBehaviour
{
    public Texture2D[] lightmapTexs;
    public Texture2D[] lightmapTexs2;
}
