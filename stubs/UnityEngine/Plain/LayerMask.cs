// Stand-in of Unity's LayerMask: a bit mask of layers. Layer names come from a fixed plain table,
// Unity's built-in layers (0 Default, 1 TransparentFX, 2 Ignore Raycast, 4 Water, 5 UI); the others
// have no name.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        private int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
    }
}
