/// <summary>
/// A target the camera followers (SmoothFollow) can track: a position to look at, the transform
/// to follow and whether the target is still alive.
/// </summary>
public interface IMouseOrbit
{
    UnityEngine.Vector3 getMouseOrbitTargetPos();

    UnityEngine.Transform getTransform();

    bool isValid { get; }
}
