/// <summary>
/// A loader as ResManager and ResLoadScene see it (SandyLoader, SandyAssetLoader). Loads of one
/// resource in one scene are shared: the master loader really loads (startLoad, started through
/// ResLoadQueue), the other bound loaders get its result through loadAssetBundleComplete or
/// loadAssetBundleError. A loader whose resource is disposed is disposed with it, if it still
/// loads that resource (checkCanDispose).
/// </summary>
public interface IResManage
{
    bool isAssetLoader { get; }

    void startLoad(bool fromQueue = false);

    void loadAssetBundleComplete(ResLoadAssetBundle d);

    void loadAssetBundleError(ResLoadAssetBundle d);

    bool checkCanDispose(ResData d);

    void Dispose();
}
