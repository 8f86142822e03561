// Stand-in of Unity's TextGenerator and TextGenerationSettings: lays text out with the plain metric of
// Font (a character fontSize*0.5 px wide if ASCII else fontSize px, a line fontSize*1.2*lineSpacing
// px high), wrapping at the extents' width when horizontalOverflow is Wrap (at the last space, else
// at the character). Rich-text tags take no room. As Unity 5.6-2017 does, every character of the
// string (tags included) gets a character record and a quad of 4 vertices, plus one more at the end.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    public sealed class TextGenerator : IDisposable
    {
        private static readonly Regex s_Tag = new Regex(@"</?(b|i|color|size|material|quad)(=[^<>]*)?( [^<>]*)?/?>", RegexOptions.IgnoreCase);

        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<UICharInfo> m_Chars = new List<UICharInfo>();
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        private Rect m_Extents;

        public TextGenerator() { }
        /// <summary>
        /// initialCapacity is ignored in this stub, while Unity uses it to presize the generator's
        /// vertex and character buffers.
        /// </summary>
        public TextGenerator(int initialCapacity) { }

        /// <summary>
        /// Empty in this stub; Unity's Dispose releases the native text generator behind the
        /// object.
        /// </summary>
        public void Dispose() { }

        public IList<UIVertex> verts { get { return m_Verts; } }
        public int fontSizeUsedForBestFit { get; private set; }

        public void Invalidate() { m_Verts.Clear(); m_Chars.Clear(); m_Lines.Clear(); }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            Layout layout = Lay(str, settings);
            float w = 0f;
            foreach (float lw in layout.widths) w = Math.Max(w, lw);
            return w;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            Layout layout = Lay(str, settings);
            return layout.starts.Count * LineStep(settings);
        }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            Invalidate();
            if (str == null) str = "";
            fontSizeUsedForBestFit = Size(settings);
            Layout layout = Lay(str, settings);
            int size = Size(settings);
            float step = LineStep(settings);
            Vector2 ext = settings.generationExtents;
            float left = -settings.pivot.x * ext.x;
            float top = (1f - settings.pivot.y) * ext.y;
            float blockHeight = layout.starts.Count * step;

            int a = (int)settings.textAnchor;
            int row = a / 3, col = a % 3;
            float y0 = top;
            if (row == 1) y0 = top - (ext.y - blockHeight) / 2f;
            else if (row == 2) y0 = top - (ext.y - blockHeight);

            Color32 color = settings.color;
            float minX = float.MaxValue, maxX = float.MinValue;
            // Every laid-out line gets records and quads here even with verticalOverflow set to
            // Truncate, while Unity drops the lines that do not fit the extents' height.
            for (int l = 0; l < layout.starts.Count; l++)
            {
                int start = layout.starts[l];
                int end = l + 1 < layout.starts.Count ? layout.starts[l + 1] : str.Length;
                float w = layout.widths[l];
                float x = left;
                if (col == 1) x = left + (ext.x - w) / 2f;
                else if (col == 2) x = left + ext.x - w;
                float yTop = y0 - l * step;

                UILineInfo line = new UILineInfo();
                line.startCharIdx = start;
                line.height = (int)Math.Round(step);
                line.topY = yTop;
                m_Lines.Add(line);

                minX = Math.Min(minX, x);
                maxX = Math.Max(maxX, x + w);
                for (int i = start; i < end; i++)
                {
                    float cw = layout.charWidths[i];
                    AddChar(x, yTop, cw, size, color);
                    x += cw;
                }
                if (l == layout.starts.Count - 1) AddChar(x, yTop, 0f, size, color);
            }
            if (minX > maxX) { minX = left; maxX = left; }
            m_Extents = new Rect(minX, y0 - blockHeight, maxX - minX, blockHeight);
            return true;
        }

        private void AddChar(float x, float yTop, float w, int size, Color32 color)
        {
            UICharInfo ci = new UICharInfo();
            ci.cursorPos = new Vector2(x, yTop);
            ci.charWidth = w;
            m_Chars.Add(ci);
            float bottom = w > 0f ? yTop - size : yTop;
            // The UVs are just the quad's corners, not the glyph's place in a font texture as
            // Unity gives them.
            AddVert(new Vector3(x, yTop, 0f), color, new Vector2(0f, 1f));
            AddVert(new Vector3(x + w, yTop, 0f), color, new Vector2(1f, 1f));
            AddVert(new Vector3(x + w, bottom, 0f), color, new Vector2(1f, 0f));
            AddVert(new Vector3(x, bottom, 0f), color, new Vector2(0f, 0f));
        }

        private void AddVert(Vector3 p, Color32 c, Vector2 uv)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = p;
            v.color = c;
            v.uv0 = uv;
            m_Verts.Add(v);
        }

        private static int Size(TextGenerationSettings s)
        {
            int size = s.fontSize > 0 ? s.fontSize : TextMetric.DefaultSize;
            // With best fit on, this stub always takes resizeTextMaxSize, while Unity searches
            // between resizeTextMinSize and resizeTextMaxSize for the largest size whose text fits
            // the extents.
            if (s.resizeTextForBestFit && s.resizeTextMaxSize > 0) size = s.resizeTextMaxSize;
            return size;
        }

        private static float LineStep(TextGenerationSettings s)
        {
            float spacing = s.lineSpacing == 0f ? 1f : s.lineSpacing;
            return TextMetric.LineHeight(Size(s)) * spacing;
        }

        private class Layout
        {
            public float[] charWidths;
            public List<int> starts = new List<int>();
            public List<float> widths = new List<float>();
        }

        // Splits str into lines: at '\n', and when wrapping at the extents' width.
        private static Layout Lay(string str, TextGenerationSettings s)
        {
            if (str == null) str = "";
            int size = Size(s);
            Layout layout = new Layout();
            float[] cw = new float[str.Length];
            bool[] tag = new bool[str.Length];
            if (s.richText)
            {
                foreach (Match m in s_Tag.Matches(str))
                    for (int i = m.Index; i < m.Index + m.Length; i++) tag[i] = true;
            }
            for (int i = 0; i < str.Length; i++)
                cw[i] = tag[i] || str[i] == '\n' || str[i] == '\r' ? 0f : TextMetric.CharWidth(str[i], size);
            layout.charWidths = cw;

            bool wrap = s.horizontalOverflow == HorizontalWrapMode.Wrap && s.generationExtents.x > 0f;
            float maxW = s.generationExtents.x;
            int lineStart = 0;
            float width = 0f;
            int lastSpace = -1;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (c == '\n')
                {
                    layout.starts.Add(lineStart);
                    layout.widths.Add(width);
                    lineStart = i + 1;
                    width = 0f;
                    lastSpace = -1;
                    continue;
                }
                if (wrap && cw[i] > 0f && width + cw[i] > maxW + 0.001f && width > 0f && c != ' ')
                {
                    int breakAt = lastSpace >= 0 ? lastSpace + 1 : i;
                    layout.starts.Add(lineStart);
                    layout.widths.Add(Sum(cw, lineStart, lastSpace >= 0 ? lastSpace : i));
                    lineStart = breakAt;
                    width = Sum(cw, lineStart, i);
                    lastSpace = -1;
                }
                if (c == ' ' && !tag[i]) lastSpace = i;
                width += cw[i];
            }
            layout.starts.Add(lineStart);
            layout.widths.Add(width);
            return layout;
        }

        private static float Sum(float[] cw, int from, int to)
        {
            float w = 0f;
            for (int i = from; i < to; i++) w += cw[i];
            return w;
        }
    }
}
