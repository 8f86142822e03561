using UnityEngine;

/// <summary>
/// Root component of a popup prefab. Its flags tell SandyPopupwinManager how to show it: modal
/// with a dim layer of modelContainerAlpha, fullscreen, with a 3D scene, hiding the main UI or
/// scene. While enabled_hide is set, hide() closes the popup through the manager, which clears
/// it before it hides and disposes the popup itself.
/// </summary>
public class SandyPopupwin : SandyComponent
{
    [HideInInspector]
    public SandyPopupwinData popData;
    [SerializeField]
    private bool _isConfirm = false;
    //模态, 下面显示遮罩
    public bool isModel = true;
    public bool hideUI = false;
    public bool have3DScene = false;
    public bool commHave3DScene = false;
    public bool hideScene = false;
    public bool isFullscreen = false;
    //遮罩透明度
    public float modelContainerAlpha = 0.8f;
    //由管理器创建时为true
    [HideInInspector]
    public bool _forceShow = false;
    [HideInInspector]
    public bool enabled_hide = true;

    /// <summary>
    /// The popup is sorted and dimmed through the SandyPanel of its own object (panel); one is
    /// added when its view has none.
    /// </summary>
    void Awake()
    {
        if (this.panel == null)
        {
            this.panel = this.GetComponent<SandyPanel>();
            if (this.panel == null)
            {
                this.panel = this.gameObject.AddComponent<SandyPanel>();
            }
        }
    }

    /// <summary>
    /// A confirm dialog: set on the prefab, or by the data it was opened with.
    /// </summary>
    public bool isConfirm
    {
        get
        {
            return _isConfirm || (popData != null && popData.isConfirm);
        }
        set
        {
            _isConfirm = value;
        }
    }

    public override void hide()
    {
        if (this.enabled_hide && this.popData != null)
        {
            SandyPopupwinManager.Instance().closePopupwin(this.popData.popSignTot);
            return;
        }
        base.hide();
    }

    private bool popwin_dispose = false;
    public override void Dispose()
    {
        if (this.popwin_dispose)
        {
            return;
        }
        this.popwin_dispose = true;
        base.Dispose();
        if (this != null && this.gameObject != null)
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
