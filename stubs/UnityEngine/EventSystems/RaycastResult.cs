// Stand-in of Unity's UnityEngine.EventSystems.RaycastResult: one object found under a screen point.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Unlike Unity's RaycastResult, this one has no isValid, Clear or displayIndex.
    /// </summary>
    public struct RaycastResult
    {
        private GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } set { m_GameObject = value; } }
        public BaseRaycaster module;
        public float distance;
        public float index;
        public int depth;
        public int sortingLayer;
        public int sortingOrder;
        public Vector3 worldPosition;
        public Vector3 worldNormal;
        public Vector2 screenPosition;

        public override string ToString()
        {
            return "Name: " + gameObject + "\nmodule: " + module + "\ndistance: " + distance + "\ndepth: " + depth + "\nsortingOrder: " + sortingOrder;
        }
    }
}
