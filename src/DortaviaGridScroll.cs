/*
 * Vertically scrolling grid container; its only addition is installing the scrolling selection
 * wrapper.
 */
using UnityEngine;

public class DortaviaGridScroll : SandyScrollContainerBaseV
{
    public DortaviaGridScroll() : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpScroll(this);
    }
}
