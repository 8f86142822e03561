/*
 * Single-row horizontal scroller: forces viewportRow to 1 before base view setup and installs the
 * scrolling selection wrapper.
 */
using UnityEngine;

public class DortaviaHBoxScroll : SandyScrollContainerBaseH
{
    public DortaviaHBoxScroll() : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpScroll(this);
    }

    protected override void initView()
    {
        viewportRow = 1;
        base.initView();
    }
}
