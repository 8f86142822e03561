/// <summary>
/// One load waiting in, or started by, ResLoadQueue: the request, its loader and the scene group
/// that starts it (ResLoadScene.loader2).
/// </summary>
public class ResLoadQueueItem
{
    public ResLoadScene loadScene;
    public ResTempData data;
    public IResManage target;
    public bool isAsset;
    public string scene = string.Empty;

    public ResLoadQueueItem(ResLoadScene rls, ResTempData dat, IResManage t, bool asset)
    {
        this.loadScene = rls;
        this.data = dat;
        this.target = t;
        this.isAsset = asset;
        if (dat != null && dat.scene != null)
        {
            this.scene = dat.scene;
        }
    }

    public bool equal(ResTempData dat)
    {
        if (dat == null)
        {
            return false;
        }
        return this.data == dat || (dat.target != null && this.target == dat.target);
    }

    public void start()
    {
        if (this.loadScene != null)
        {
            this.loadScene.loader2(this.data, this, this.isAsset);
        }
        else if (this.target != null)
        {
            this.target.startLoad();
        }
    }
}
