/// <summary>
/// Marks an object that can live in an object pool (RalreLinMonoBehaviour.spawn/despawn). No
/// members are called through the interface.
/// </summary>
public interface ISandyPool
{
}
