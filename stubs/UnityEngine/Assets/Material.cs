// Stand-in of Unity's Material and Shader: value holders. A Material keeps the values set on it by
// property name (floats, colours, vectors, textures with offset/scale, matrices) and its keywords;
// HasProperty is true for a property that has a value. Shader.Find gives one named Shader per name;
// The global setters keep their values too (nothing reads them back
// here). Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each setter first calls Own, which copies every table unless m_Owner already points at this
    /// material, so a material whose tables are shared stops sharing them before its first change.
    /// The copy constructor and CopyPropertiesFromMaterial take fresh tables at once and mark the
    /// material as their owner. HasProperty looks only at values that were set, unlike Unity, where
    /// any property the shader declares counts.
    /// </summary>
    public class Material : Object
    {
        private Shader m_Shader;
        private int m_RenderQueue = -1;
        private Dictionary<string, float> floats = new Dictionary<string, float>();
        private Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        private Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        private Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        private Dictionary<string, Matrix4x4> matrices = new Dictionary<string, Matrix4x4>();
        private List<string> keywords = new List<string>();
        private Material m_Owner;

        public Material(Shader shader)
        {
            m_Shader = shader;
            name = string.Empty;
        }

        public Material(Material source)
        {
            if (source == null) throw new ArgumentNullException("source");
            m_Shader = source.m_Shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public bool HasProperty(string name)
        {
            return floats.ContainsKey(name) || vectors.ContainsKey(name) || colors.ContainsKey(name)
                || textures.ContainsKey(name) || matrices.ContainsKey(name);
        }

        public void SetFloat(string name, float value) { Own(); floats[name] = value; }
        /// <summary>
        /// A property never set reads as 0, clear black, a zero vector or null here, while Unity
        /// reads the shader's default for a property the shader declares.
        /// </summary>
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }

        public void SetColor(string name, Color value) { Own(); colors[name] = value; }
        public Color GetColor(string name) { Color v; return colors.TryGetValue(name, out v) ? v : new Color(0, 0, 0, 0); }

        public void SetVector(string name, Vector4 value) { Own(); vectors[name] = value; }
        public Vector4 GetVector(string name) { Vector4 v; return vectors.TryGetValue(name, out v) ? v : Vector4.zero; }

        public void SetTexture(string name, Texture value) { Own(); textures[name] = value; }
        public Texture GetTexture(string name) { Texture v; return textures.TryGetValue(name, out v) ? v : null; }

        public void SetTextureOffset(string name, Vector2 value) { Own(); offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
        public void SetTextureScale(string name, Vector2 value) { Own(); scales[name] = value; }
        public Vector2 GetTextureScale(string name) { Vector2 v; return scales.TryGetValue(name, out v) ? v : Vector2.one; }

        public void SetMatrix(string name, Matrix4x4 value) { Own(); matrices[name] = value; }

        public void EnableKeyword(string keyword) { Own(); if (!keywords.Contains(keyword)) keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { Own(); keywords.Remove(keyword); }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (mat == null) throw new ArgumentNullException("mat");
            floats = new Dictionary<string, float>(mat.floats);
            vectors = new Dictionary<string, Vector4>(mat.vectors);
            colors = new Dictionary<string, Color>(mat.colors);
            textures = new Dictionary<string, Texture>(mat.textures);
            offsets = new Dictionary<string, Vector2>(mat.offsets);
            scales = new Dictionary<string, Vector2>(mat.scales);
            matrices = new Dictionary<string, Matrix4x4>(mat.matrices);
            keywords = new List<string>(mat.keywords);
            m_RenderQueue = mat.m_RenderQueue;
            m_Owner = this;
        }

        /// <summary>
        /// A copy made by Object.Instantiate starts out sharing the value tables; it takes its own
        /// before its first change.
        /// </summary>
        private void Own()
        {
            if (m_Owner == this) return;
            floats = new Dictionary<string, float>(floats);
            vectors = new Dictionary<string, Vector4>(vectors);
            colors = new Dictionary<string, Color>(colors);
            textures = new Dictionary<string, Texture>(textures);
            offsets = new Dictionary<string, Vector2>(offsets);
            scales = new Dictionary<string, Vector2>(scales);
            matrices = new Dictionary<string, Matrix4x4>(matrices);
            keywords = new List<string>(keywords);
            m_Owner = this;
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, object> globals = new Dictionary<string, object>();

        private Shader(string name)
        {
            this.name = name;
        }

        /// <summary>The one Shader of this name (every name is taken to be in the build).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (byName)
            {
                Shader s;
                if (!byName.TryGetValue(name, out s) || s == null) byName[name] = s = new Shader(name);
                return s;
            }
        }
    }
}
