// Stand-in of Unity's Mesh: the vertex data set on it.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];

        public Mesh() { name = string.Empty; }
    }
}
