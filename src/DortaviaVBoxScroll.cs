using UnityEngine;

public class DortaviaVBoxScroll : DortaviaScrollContainerBaseV
{
    public DortaviaVBoxScroll() : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new DortaviaSelectWarpScroll(this);
    }

    protected override void initView()
    {
        // Forced to one column before base.initView lays out the view.
        viewportCol = 1;
        base.initView();
    }
}
