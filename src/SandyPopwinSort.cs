using UnityEngine;

/// <summary>
/// Gives popups their sortingOrder: each ordinary popup goes popStep above the highest open one
/// (from popOrderStart), confirm dialogs go above all ordinary popups by their popId, and the dim
/// layer sits one below the popup it dims.
/// </summary>
public class SandyPopwinSort
{
    public static int popOrderStart = 100;
    public static int confirmOrderStart = 10000;
    public static int popStep = 10;

    public static void sort(SandyPopupwin p)
    {
        int max = SandyPopupwinManager.Instance().getMaxOrderOpenPopwin();
        if (max < popOrderStart)
        {
            max = popOrderStart;
        }
        setOrder(p, max + popStep);
    }

    public static void sortConfirm(SandyPopupwin p)
    {
        int id = p.popData != null ? p.popData.popId : 0;
        setOrder(p, confirmOrderStart + id * popStep);
    }

    /// <summary>
    /// Puts a popup that is open again above the other ordinary popups.
    /// </summary>
    public static void sort2(SandyPopupwin p)
    {
        int max = SandyPopupwinManager.Instance().getMaxOrderOpenPopwin();
        if (p.sortingOrder >= max)
        {
            setOrder(p, p.sortingOrder);
            return;
        }
        setOrder(p, max + popStep);
    }

    public static void sortModelContianer(SandyPanel tex, SandyPanel pop)
    {
        if (tex == null || pop == null)
        {
            return;
        }
        setOrder(tex, pop.sortingOrder - 1);
    }

    /// <summary>
    /// The order goes to the component, its panel and the Canvas of its object, which draws (and
    /// takes the pointer) in that order.
    /// </summary>
    private static void setOrder(SandyComponent comp, int order)
    {
        comp.sortingOrder = order;
        if (comp.panel != null && comp.panel != comp)
        {
            comp.panel.sortingOrder = order;
        }
        Canvas canvas = comp.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
    }
}
