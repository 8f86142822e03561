// Stand-in of Unity's Canvas: holds its values; a Canvas that overrides sorting (or a root Canvas)
// puts its objects above those of lower sortingOrder in the pointer hit test. Nothing is drawn:
// ForceUpdateCanvases only rebuilds the meshes of graphics marked dirty (OnPopulateMesh, mesh effects).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        private int m_SortingOrder;

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public bool overridePixelPerfect { get; set; }
        public float referencePixelsPerUnit { get; set; } = 100f;
        public int renderOrder { get { return 0; } }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas c = this;
                for (Canvas p = ParentCanvas(); p != null; p = p.ParentCanvas()) c = p;
                return c;
            }
        }

        private Canvas ParentCanvas()
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                Canvas c = t.GetComponent<Canvas>();
                if (c != null && c.enabled) return c;
            }
            return null;
        }

        public static void ForceUpdateCanvases()
        {
            UnityEngine.UI.Graphic.RebuildDirty();
        }

        private static Material s_DefaultMaterial;
        private static Material s_ETC1Material;

        public static Material GetDefaultCanvasMaterial()
        {
            if (s_DefaultMaterial == null) s_DefaultMaterial = NamedMaterial("Default UI Material");
            return s_DefaultMaterial;
        }

        public static Material GetETC1SupportedCanvasMaterial()
        {
            if (s_ETC1Material == null) s_ETC1Material = NamedMaterial("ETC1 Default UI Material");
            return s_ETC1Material;
        }

        private static Material NamedMaterial(string name)
        {
            Material m = new Material(Shader.Find("UI/Default"));
            m.name = name;
            return m;
        }
    }
}
