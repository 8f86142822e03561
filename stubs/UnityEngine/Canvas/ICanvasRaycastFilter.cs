// Stand-in of Unity's ICanvasRaycastFilter: a component that can refuse a UI raycast hit at a point
// (asked for the hit object and its parents by the pointer hit test).
namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
