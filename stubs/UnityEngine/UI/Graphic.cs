// Stand-in of Unity's UnityEngine.UI.Graphic: the base of UI graphics. Holds colour, material and
// raycastTarget; marks itself dirty when they change. Nothing is drawn: a dirty graphic's mesh is
// rebuilt (OnPopulateMesh, then the IMeshModifier components of its object) when
// Canvas.ForceUpdateCanvases runs, which the pointer input does before each hit test.
// CrossFadeColor / CrossFadeAlpha set the CanvasRenderer's colour at once.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        private static readonly HashSet<Graphic> s_Dirty = new HashSet<Graphic>();

        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        private RectTransform m_RectTransform;
        private CanvasRenderer m_CanvasRenderer;
        private bool m_VertsDirty;
        private bool m_MaterialDirty;

        protected bool useLegacyMeshGeneration { get; set; }

        protected Graphic() { }

        public static Material defaultGraphicMaterial { get { return Canvas.GetDefaultCanvasMaterial(); } }

        public virtual Color color
        {
            get { return m_Color; }
            set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); }
        }

        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }

        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); }
        }

        public virtual Material materialForRendering { get { return material; } }

        public RectTransform rectTransform
        {
            get
            {
                if (m_RectTransform == null) m_RectTransform = GetComponent<RectTransform>();
                return m_RectTransform;
            }
        }

        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (m_CanvasRenderer == null) m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                }
                return m_CanvasRenderer;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            _ = canvasRenderer;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            s_Dirty.Remove(this);
            base.OnDisable();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            if (gameObject.activeInHierarchy) SetVerticesDirty();
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// Empty in this stub, so no layout rebuild is queued. Unity's Graphic marks its layout for
        /// rebuild here.
        /// </summary>
        public virtual void SetLayoutDirty() { }

        public virtual void SetVerticesDirty()
        {
            m_VertsDirty = true;
            s_Dirty.Add(this);
        }

        public virtual void SetMaterialDirty()
        {
            m_MaterialDirty = true;
            s_Dirty.Add(this);
        }

        internal static void RebuildDirty()
        {
            if (s_Dirty.Count == 0) return;
            Graphic[] dirty = new Graphic[s_Dirty.Count];
            s_Dirty.CopyTo(dirty);
            s_Dirty.Clear();
            foreach (Graphic g in dirty)
            {
                if (g == null || !g.IsActive()) continue;
                try { g.Rebuild(CanvasUpdate.PreRender); }
                catch (System.Exception e) { Debug.LogException(e); }
            }
        }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender) return;
            if (m_VertsDirty) { UpdateGeometry(); m_VertsDirty = false; }
            if (m_MaterialDirty) { UpdateMaterial(); m_MaterialDirty = false; }
        }

        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        /// <summary>
        /// Empty here, so a material change only clears the dirty flag. Unity's Graphic passes the
        /// material and texture to its CanvasRenderer.
        /// </summary>
        protected virtual void UpdateMaterial() { }

        private static readonly VertexHelper s_VertexHelper = new VertexHelper();

        // The rebuilt mesh (vertices after the mesh effects) of the last rebuild.
        internal List<UIVertex> mesh = new List<UIVertex>();

        protected virtual void UpdateGeometry()
        {
            s_VertexHelper.Clear();
            if (rectTransform != null && rectTransform.rect.width >= 0f && rectTransform.rect.height >= 0f)
                OnPopulateMesh(s_VertexHelper);
            foreach (Component c in GetComponents<Component>())
            {
                IMeshModifier m = c as IMeshModifier;
                Behaviour b = c as Behaviour;
                if (m != null && (b == null || b.enabled)) m.ModifyMesh(s_VertexHelper);
            }
            s_VertexHelper.GetUIVertexStream(mesh);
        }

        // A quad over the pixel-adjusted rect in the graphic's colour.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        public virtual void SetNativeSize() { }

        /// <summary>
        /// Unity's Graphic.Raycast checks only that the graphic is active and enabled, then asks
        /// the ICanvasRaycastFilter components and CanvasGroups up its hierarchy, and it leaves the
        /// rect test to the GraphicRaycaster. This stub tests the rect itself and consults no
        /// filter.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            return isActiveAndEnabled && RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }

        /// <summary>
        /// PixelAdjustPoint and GetPixelAdjustedRect return the point or rect unchanged. Unity
        /// snaps them to pixels when the canvas is pixel perfect.
        /// </summary>
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }

        public Rect GetPixelAdjustedRect() { return rectTransform != null ? rectTransform.rect : new Rect(); }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (!useRGB && !useAlpha) return;
            Color c = canvasRenderer.GetColor();
            if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
            if (useAlpha) c.a = targetColor.a;
            canvasRenderer.SetColor(c);
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.SetAlpha(alpha);
        }
    }
}
