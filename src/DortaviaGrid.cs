using UnityEngine;


/// <summary>
/// Grid without scrolling, using the non-scrolling selection wrap mode.
/// </summary>
public class DortaviaGrid : DortaviaContainerComponent
{
    public DortaviaGrid()
        : base()
    {
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new DortaviaSelectWarpNoScoll(this);
    }
}
