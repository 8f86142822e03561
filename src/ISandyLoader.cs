/// <summary>
/// What SandyLoader and SandyAssetLoader share for VersionControl (the file of an applied patch
/// package, setVerFile) and for AssetBundleLoadQueue (the synchronous steps it spreads over frames:
/// startLoad(true), laterLoad, __load22).
/// </summary>
public interface ISandyLoader
{
    void setVerFile(UpdateVerFile fi);

    void startLoad(bool fromQueue = false);

    void laterLoad(UnityEngine.Object obj = null);

    void __load22();
}
