/*
 * Component holding an array of text assets as serialized data.
 */
using System;
using Object = UnityEngine.Object;

public  class PlotAssets : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextAsset[] plots;
}
