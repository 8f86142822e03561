/*
 * Plain data holder for a tooltip request: payload, tip and info text, renderer class name,
 * tooltip and scroll bar objects, offsets, position and target.
 */
#pragma warning disable 1591
using UnityEngine;

public class SandyTooltipData
{
    public int dataPID;
    public object data;
    public string tip;
    public string info = string.Empty;
    public string itemRendererClassLua;
    public SandyToolTip tool;
    public SandyScrollTxtBar scrollBar;
    public int type;
    public bool manual;
    public Vector3 fromPos;
    public int widthOffset;
    public int heightOffset;
    public bool useGlobal;
    public GameObject target;
}
