/*
 * Fixed, non-scrolling grid container that installs the no-scroll selection wrapper.
 */
using UnityEngine;


public class DortaviaGrid : SandyContainerComponent
{
    public DortaviaGrid()
        : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpNoScoll(this);
    }
}
