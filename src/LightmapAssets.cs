/*
 * Component holding far and near lightmap texture arrays as serialized data.
 */
using System;
using Object = UnityEngine.Object;

public  class LightmapAssets : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D[] lightmapFar;
    public UnityEngine.Texture2D[] lightmapNear;
}
