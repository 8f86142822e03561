/// <summary>
/// Where a BundleGroupLoader got its data (BundleGroupLoader.loadType).
/// </summary>
public class LoadType
{
    /// <summary>
    /// A bundle file of the package (LoadFromFileAsync).
    /// </summary>
    public const int LoadFromFile = 1;

    /// <summary>
    /// A bundle read from a patch package (LoadFromMemoryAsync).
    /// </summary>
    public const int LoadFromMemory = 2;

    /// <summary>
    /// A file downloaded into the user's data folder (LoadFromWWW). Nothing stays in memory, so
    /// BundleGroupLoaderTask.removeLoader disposes it at once.
    /// </summary>
    public const int LoadUserData = 3;
}
