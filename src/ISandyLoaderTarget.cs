/// <summary>
/// Marks the object a SandyLoader loads for (SandyLoader.loadTarget), such as a SandyComponent. No
/// members are called through the interface.
/// </summary>
public interface ISandyLoaderTarget
{
}
