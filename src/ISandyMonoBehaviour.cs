/// <summary>
/// Marks the two base families that share the event, timer and show/hide API: the Unity component
/// SandyMonoBehaviour and the plain object RalreLinMonoBehaviour. No members are called through
/// the interface.
/// </summary>
public interface ISandyMonoBehaviour
{
}
