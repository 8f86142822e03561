/// <summary>
/// An object whose Dispose can be deferred through SandyMonoBehCache, which disposes a bounded
/// number of them per frame.
/// </summary>
public interface ISandyMonoCache
{
    void Dispose();
}
