/// <summary>
/// The base of the plain managers (ThreadManager, SandyPopupwinManager): a RalreLinMonoBehaviour,
/// with its events, timers and frame listeners, that lives on no object.
/// </summary>
public class SandyManaBase : RalreLinMonoBehaviour
{
}
