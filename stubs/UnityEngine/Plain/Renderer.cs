// Stand-in of Unity's renderers (Renderer, MeshRenderer, SkinnedMeshRenderer, TrailRenderer), MeshFilter,
// Skybox and Light: they hold their values and draw nothing. Renderer.material makes this renderer's own
// copy of its shared material on first use, as in Unity.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_Materials = new Material[0];
        [NonSerialized] private Renderer m_InstancedBy;   // the renderer whose own copies m_Materials holds
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                Material[] m = (Material[])m_Materials.Clone();
                if (m.Length == 0) m = new Material[1];
                m[0] = value;
                m_Materials = m;
                m_InstancedBy = null;
            }
        }

        /// <summary>This renderer's own copy of its first material (made on first use; null without one).</summary>
        public Material material
        {
            get
            {
                Instance();
                return m_Materials.Length > 0 ? m_Materials[0] : null;
            }
            set
            {
                sharedMaterial = value;
                m_InstancedBy = this;
            }
        }

        private void Instance()
        {
            if (m_InstancedBy == this) return;
            Material[] m = new Material[m_Materials.Length];
            for (int i = 0; i < m.Length; i++)
            {
                if (m_Materials[i] == null) continue;
                m[i] = new Material(m_Materials[i]);
                m[i].name = m_Materials[i].name + " (Instance)";
            }
            m_Materials = m;
            m_InstancedBy = this;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;

        /// <summary>Drops the trail drawn so far (there is none).</summary>
        public void Clear() { }
    }

    public sealed class MeshFilter : Component
    {
    }

    public sealed class Skybox : Behaviour { }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    /// <summary>Stand-in of Unity's GL: immediate drawing, which draws nothing here.</summary>
    public sealed class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }
}
