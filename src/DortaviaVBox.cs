/*
 * Single-column container: setLayout pins the GridLayoutGroup to one fixed column, and the
 * no-scroll selection wrapper is installed.
 */
using UnityEngine;
using UnityEngine.UI;


public class DortaviaVBox : SandyContainerComponent
{
    public DortaviaVBox()
        : base()
    {
    }

    protected override void setLayout()
    {
        var grid = getActiveContent().GetComponent<GridLayoutGroup>();
        SandyDebug.Assert(grid != null, "DortaviaVBox GridLayoutGroup is null");
        if (grid != null)
        {
            grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            grid.constraintCount = 1;
        }
    }

    protected override void createSelectWarpMode()
    {
        selectWrap = new SandySelectWarpNoScoll(this);
    }

    /// <summary>
    /// Reads always return 0, while writes still go to _set_dataPro_total.
    /// </summary>
    protected override int set_dataPro_total
    {
        get { return 0; }
        set
        {
            _set_dataPro_total = value;
        }
    }

}
