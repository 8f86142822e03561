/*
 * Horizontally scrolling grid container; its only addition is installing the scrolling selection
 * wrapper.
 */
using UnityEngine;

public class DortaviaGridHScroll : SandyScrollContainerBaseH
{
    public DortaviaGridHScroll() : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpScroll(this);
    }
}
