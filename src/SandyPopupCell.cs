using UnityEngine;

/// <summary>
/// A piece of popup UI kept for reuse while its popup class is open. When the popup goes its
/// cache marks disposeTime and hands the cell to SandyPopupwinManager, which disposes it (and its
/// object) a second later.
/// </summary>
public class SandyPopupCell : SandyComponent
{
    [HideInInspector]
    public float disposeTime = 0f;

    private bool cell_dispose = false;
    public override void Dispose()
    {
        if (this.cell_dispose)
        {
            return;
        }
        this.cell_dispose = true;
        base.Dispose();
        if (this != null && this.gameObject != null)
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
