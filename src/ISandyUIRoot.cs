/// <summary>
/// The UI root as the plain objects see it (RalreLinMonoBehaviour.uiroot, SandyEngConfig.getUIRoot).
/// SandyUIRoot is the implementation; callers cast it to a Component when they need its object.
/// </summary>
public interface ISandyUIRoot
{
}
