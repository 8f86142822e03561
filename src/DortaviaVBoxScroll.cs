/*
 * Single-column vertical scroller: forces viewportCol to 1 before base view setup and installs the
 * scrolling selection wrapper.
 */
using UnityEngine;

public class DortaviaVBoxScroll : SandyScrollContainerBaseV
{
    public DortaviaVBoxScroll() : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpScroll(this);
    }

    protected override void initView()
    {
        viewportCol = 1;
        base.initView();
    }
}
