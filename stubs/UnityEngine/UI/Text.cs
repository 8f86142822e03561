// Stand-in of Unity's UnityEngine.UI.Text: the string and its font settings, held as values. Sizes come
// from the plain metric of TextGenerator (a character fontSize*0.5 px wide if ASCII else fontSize px,
// a line fontSize*1.2 px high): preferredWidth is the widest line unwrapped, preferredHeight the lines
// wrapped at the rect's width when horizontalOverflow is Wrap. cachedTextGenerator holds the layout
// of the text in the current rect.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = TextMetric.DefaultSize;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private bool m_BestFit;
        [SerializeField] private int m_MinSize = 10;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private bool m_AlignByGeometry;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;
        [SerializeField] private float m_LineSpacing = 1f;

        private TextGenerator m_TextCache;
        private TextGenerator m_TextCacheForLayout;
        private string m_CachedFor;
        private TextGenerationSettings m_CachedSettings;

        [System.NonSerialized] protected bool m_DisableFontTextureRebuiltCallback = false;

        // A new Text carries the built-in Arial font, as one made in the editor does.
        protected Text() { useLegacyMeshGeneration = false; m_Font = Font.builtinArial; }

        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_TextCache == null) m_TextCache = new TextGenerator();
                // Laid out on demand for the current text and rect, as the rendered frame would have.
                TextGenerationSettings s = GetGenerationSettings(rectTransform != null ? rectTransform.rect.size : Vector2.zero);
                if (m_CachedFor != m_Text || !Same(s, m_CachedSettings))
                {
                    m_TextCache.Populate(m_Text, s);
                    m_CachedFor = m_Text;
                    m_CachedSettings = s;
                }
                return m_TextCache;
            }
        }

        public TextGenerator cachedTextGeneratorForLayout
        {
            get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); }
        }

        private static bool Same(TextGenerationSettings a, TextGenerationSettings b)
        {
            return a.fontSize == b.fontSize && a.lineSpacing == b.lineSpacing && a.richText == b.richText
                && a.textAnchor == b.textAnchor && a.horizontalOverflow == b.horizontalOverflow
                && a.verticalOverflow == b.verticalOverflow && a.generationExtents == b.generationExtents
                && a.pivot == b.pivot && a.color == b.color && a.resizeTextForBestFit == b.resizeTextForBestFit
                && a.resizeTextMaxSize == b.resizeTextMaxSize;
        }

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text)) return;
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        public Font font
        {
            get { return m_Font; }
            set { if (m_Font == value) return; m_Font = value; SetAllDirty(); }
        }

        public int fontSize { get { return m_FontSize; } set { if (m_FontSize == value) return; m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        /// <summary>
        /// Font style and alignment can only be read here, and the next two can only be set, while
        /// Unity's Text has both a getter and a setter for each.
        /// </summary>
        public FontStyle fontStyle { get { return m_FontStyle; } }
        public TextAnchor alignment { get { return m_Alignment; } }
        public bool alignByGeometry { set { if (m_AlignByGeometry == value) return; m_AlignByGeometry = value; SetVerticesDirty(); } }
        public HorizontalWrapMode horizontalOverflow { set { if (m_HorizontalOverflow == value) return; m_HorizontalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }

        /// <summary>
        /// Always 1 here, whereas Unity's Text takes it from the canvas scale factor (or, for a
        /// non-dynamic font, its size over fontSize), so sizes and vertices are never rescaled.
        /// </summary>
        public new float pixelsPerUnit { get { return 1f; } }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings s = new TextGenerationSettings();
            s.generationExtents = extents;
            s.font = m_Font;
            s.fontSize = m_FontSize;
            s.fontStyle = m_FontStyle;
            s.textAnchor = m_Alignment;
            s.alignByGeometry = m_AlignByGeometry;
            s.scaleFactor = pixelsPerUnit;
            s.color = color;
            s.pivot = rectTransform != null ? rectTransform.pivot : new Vector2(0.5f, 0.5f);
            s.richText = m_RichText;
            s.lineSpacing = m_LineSpacing;
            s.resizeTextForBestFit = m_BestFit;
            s.resizeTextMinSize = m_MinSize;
            s.resizeTextMaxSize = m_MaxSize;
            s.updateBounds = false;
            s.verticalOverflow = m_VerticalOverflow;
            s.horizontalOverflow = m_HorizontalOverflow;
            s.generateOutOfBounds = true;
            return s;
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            int a = (int)anchor;
            return new Vector2((a % 3) * 0.5f, 1f - (a / 3) * 0.5f);
        }

        /// <summary>
        /// The vertices go in as the generator placed them; Unity's Text also multiplies them by
        /// 1/pixelsPerUnit and, on a pixel-perfect canvas, shifts them so the first lands on a
        /// whole pixel, and neither happens here.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            if (font == null) return;
            IList<UIVertex> verts = cachedTextGenerator.verts;
            UIVertex[] quad = new UIVertex[4];
            for (int i = 0; i + 4 <= verts.Count - 4; i += 4)
            {
                for (int k = 0; k < 4; k++) quad[k] = verts[i + k];
                toFill.AddUIVertexQuad(quad);
            }
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth { get { return 0f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }

        public virtual float preferredWidth
        {
            get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)) / pixelsPerUnit; }
        }

        public virtual float preferredHeight
        {
            get
            {
                float width = rectTransform != null ? rectTransform.rect.size.x : 0f;
                return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(new Vector2(width, 0f))) / pixelsPerUnit;
            }
        }
    }
}
