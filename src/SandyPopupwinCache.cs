using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The cells cached for one popup class (popCls). When the popup is disposed its cells are handed
/// to SandyPopupwinManager.cachePopcells, to be disposed one by one later; meanwhile they wait
/// hidden under delUIobj (made by SandyUIRoot).
/// </summary>
public class SandyPopupwinCache
{
    //待删除的UI放在此节点下
    public static GameObject delUIobj;
    public string popCls = string.Empty;
    private List<SandyPopupCell> cells = new List<SandyPopupCell>();

    public void add(SandyPopupCell cell)
    {
        if (cell == null || cells.IndexOf(cell) != -1)
        {
            return;
        }
        cells.Add(cell);
    }

    public void disposePopwin()
    {
        float now = SandyTimeUtils.getRealTime();
        for (int i = 0; i < cells.Count; i++)
        {
            SandyPopupCell cell = cells[i];
            if (cell == null || cell.isDispose)
            {
                continue;
            }
            cell.disposeTime = now;
            if (delUIobj != null)
            {
                cell.transform.SetParent(delUIobj.transform, false);
            }
            cell.gameObject.SetActive(false);
            if (SandyPopupwinManager.cachePopcells.IndexOf(cell) == -1)
            {
                SandyPopupwinManager.cachePopcells.Add(cell);
            }
        }
        cells.Clear();
    }
}
