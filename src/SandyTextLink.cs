/*
 * A UI Text that turns <a href=name>label</a> markup into clickable, underlined links. Whenever
 * vertices go dirty, GetOutputText strips the anchors, wraps each label in a color tag built from
 * linkColor and records the label's vertex index range in m_HrefInfos. OnPopulateMesh then lays
 * out that output, measures one hit box per line the label spans and draws an underline quad along
 * the bottom of each box. OnPointerClick tests the click point against those boxes and raises
 * onHrefClick with the link's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;

public class SandyTextLink : Text, IPointerClickHandler
{

    public Color32 _linkColor = new Color32(0, 0, 255, 255);
    private static readonly Regex m_spriteTagRegex = new Regex(@"<quad name=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />", RegexOptions.Singleline);
    [Serializable]
    public class HrefClickEvent : UnityEvent<string>
    {

    }

    /// <summary>
    /// The color is baked into the output text as a tag and into the underline vertices, so setting
    /// it must re-run SetVerticesDirty.
    /// </summary>
    public Color32 linkColor
    {
        get { return _linkColor; }
        set
        {
            _linkColor = value;
            SetVerticesDirty();
        }
    }
    [SerializeField]
    private HrefClickEvent m_OnHrefClick = new HrefClickEvent();
    /// <summary>
    /// Shared by every instance; GetOutputText resets its length first, so it holds output only
    /// during one call.
    /// </summary>
    private static readonly StringBuilder s_TextBuilder = new StringBuilder();
    /// <summary>
    /// Group 1 is the href value up to the first '&gt;' or whitespace, group 2 the label, matched
    /// lazily so it ends at the first &lt;/a&gt;.
    /// </summary>
    private static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);
    /// <summary>
    /// Scratch buffer for one quad; slots 0 to 3 are filled in order and the quad is flushed when
    /// slot 3 is written.
    /// </summary>
    readonly UIVertex[] m_TempVerts = new UIVertex[4];
    private string m_OutputText;
    private readonly List<HrefInfo> m_HrefInfos = new List<HrefInfo>();

    /// <summary>
    /// startIndex and endIndex are vertex indices, four per character of the output text; boxes
    /// holds one local-space rect per line the label occupies.
    /// </summary>
    private class HrefInfo
    {
        public int startIndex;
        public int endIndex;
        public string name;

        public readonly List<Rect> boxes = new List<Rect>();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        alignByGeometry = true;
        SetVerticesDirty();
    }

    /// <summary>
    /// Recomputing here keeps m_OutputText and m_HrefInfos in step with text and linkColor before
    /// the next mesh rebuild.
    /// </summary>
    public override void SetVerticesDirty()
    {
        base.SetVerticesDirty();
        m_OutputText = GetOutputText();
    }

    //画图
    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        if (font == null)
            return;

        // We don't care if we the font Texture changes while we are doing our Update.
        // The end result of cachedTextGenerator will be valid for this instance.
        // Otherwise we can get issues like Case 619238.
        m_DisableFontTextureRebuiltCallback = true;

        Vector2 extents = rectTransform.rect.size;

        var settings = GetGenerationSettings(extents);
        cachedTextGenerator.Populate(m_OutputText, settings);

        Rect inputRect = rectTransform.rect;

        // get the text alignment anchor point for the text in local space
        Vector2 textAnchorPivot = GetTextAnchorPivot(alignment);
        Vector2 refPoint = Vector2.zero;
        // The reference point is the rect edge the alignment leans to: right edge when the pivot x
        // is 1, bottom edge when the pivot y is 0, otherwise left and top.
        refPoint.x = (textAnchorPivot.x == 1 ? inputRect.xMax : inputRect.xMin);
        refPoint.y = (textAnchorPivot.y == 0 ? inputRect.yMin : inputRect.yMax);

        // Determine fraction of pixel to offset text mesh.
        Vector2 roundingOffset = PixelAdjustPoint(refPoint) - refPoint;

        IList<UIVertex> verts = cachedTextGenerator.verts;
        float unitsPerPixel = 1 / pixelsPerUnit;
        //Last 4 verts are always a new line... (\n)
        int vertCount = verts.Count - 4;

        toFill.Clear();
        // Vertices are scaled from pixels to units and shifted by the snapping offset only when
        // the anchor is off the pixel grid; i & 3 is the slot within the current quad.
        if (roundingOffset != Vector2.zero)
        {
            for (int i = 0; i < vertCount; ++i)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                if (tempVertsIndex == 3)
                    toFill.AddUIVertexQuad(m_TempVerts);
            }
        }
        else
        {
            for (int i = 0; i < vertCount; ++i)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                if (tempVertsIndex == 3)
                    toFill.AddUIVertexQuad(m_TempVerts);
            }
        }

        List<UIVertex> uilist = new List<UIVertex>();
        for (int i = 0; i < vertCount; ++i)
        {
            UIVertex lll;
            lll = new UIVertex();

            toFill.PopulateUIVertex(ref lll, i);
            uilist.Add(lll);
        }
        m_DisableFontTextureRebuiltCallback = false;

        var vert = new UIVertex();

        HrefInfo hrefInfo = null;
        // Hit boxes are rebuilt on every mesh pass; a link whose first vertex lies past the
        // generated vertices keeps no boxes and cannot be clicked.
        for (int i = 0; i < m_HrefInfos.Count; i++)
        {
            //得到该href文本信息
            hrefInfo = m_HrefInfos[i];
            //链接点击的边界
            hrefInfo.boxes.Clear();
            if (hrefInfo.startIndex >= toFill.currentVertCount)
            {
                continue;
            }

            //得到该href文本起始位置的一个点
            toFill.PopulateUIVertex(ref vert, hrefInfo.startIndex);
            var pos = vert.position;
            var bounds = new Bounds(pos, Vector3.zero);

            // href中的部分字符串需要换行显示，那么就会有若干个点击的边界隔开显示，这些边界是在同一个矩形内的
            for (int j = hrefInfo.startIndex, m = hrefInfo.endIndex; j < m; j++)
            {
                if (j >= toFill.currentVertCount)
                {
                    break;
                }
                toFill.PopulateUIVertex(ref vert, j);
                pos = vert.position;

                if (pos.x < bounds.min.x) // 点的x值小于最小值，说明已经是下一个矩形开始。则添加到链接边界的集合。
                {
                    hrefInfo.boxes.Add(new Rect(bounds.min, bounds.size));
                    bounds = new Bounds(pos, Vector3.zero);

                }
                else
                {

                    bounds.Encapsulate(pos); // x坐标加长
                }
            }
            // Closes the box still open at the label's end, so a label that wraps once ends with
            // two boxes.
            hrefInfo.boxes.Add(new Rect(bounds.min, bounds.size));
        }
        // A one-character '_' layout with the same settings supplies template vertices that
        // AddUnderlineQuad reuses for every underline.
        TextGenerator UInaTEXTERATOR = new TextGenerator();
        UInaTEXTERATOR.Populate("_", settings);

        IList<UIVertex> UTIV = UInaTEXTERATOR.verts;

        for (int i = 0; i < m_HrefInfos.Count; i++)
        {
            //得到该href文本信息
            hrefInfo = m_HrefInfos[i];
            //链接点击的边界
            if (hrefInfo.startIndex >= toFill.currentVertCount)
            {
                continue;
            }
            for (int N = 0; N < hrefInfo.boxes.Count; N++)
            {
                // Box y is the minimum y, so the underline runs along the bottom edge from the
                // left to the right side of each box.
                Vector3 rix = new Vector3(hrefInfo.boxes[N].x, hrefInfo.boxes[N].y, 0);
                Vector3 miX = new Vector3(hrefInfo.boxes[N].x + hrefInfo.boxes[N].width, hrefInfo.boxes[N].y, 0);
                AddUnderlineQuad(toFill, UTIV, rix, miX);

            }

        }

    }
    /// <summary>
    /// Builds one quad from the first four template vertices, recolored with linkColor and moved to
    /// a band from the start and end points up to fontSize * 0.2 above them; with fontSize 20 the
    /// band is 4 units tall.
    /// </summary>
    void AddUnderlineQuad(VertexHelper _VToFill, IList<UIVertex> _VTUT, Vector3 _VStartPos, Vector3 _VEndPos)
    {
        Vector3[] _VPOS = new Vector3[4];
        _VPOS[0] = _VStartPos;
        _VPOS[1] = _VEndPos;
        _VPOS[2] = _VEndPos + new Vector3(0, fontSize * 0.2f, 0);
        _VPOS[3] = _VStartPos + new Vector3(0, fontSize * 0.2f, 0);
        for (int i = 0; i < 4; ++i)
        {
            int tempVertsIndex = i & 3;
            m_TempVerts[tempVertsIndex] = _VTUT[i % 4];
            m_TempVerts[tempVertsIndex].color = linkColor;
            m_TempVerts[tempVertsIndex].position = _VPOS[i];

            if (tempVertsIndex == 3)
                _VToFill.AddUIVertexQuad(m_TempVerts);
            
        }
    }


    //处理HREF
    public HrefClickEvent onHrefClick
    {
        get { return m_OnHrefClick; }
        set { m_OnHrefClick = value; }
    }

    protected string GetOutputText()
    {
        // Output is rebuilt from scratch: text between matches is copied unchanged and each anchor
        // is replaced by its colored label.
        s_TextBuilder.Length = 0;
        m_HrefInfos.Clear();
        int indexText = 0;

        Match match = null;
        MatchCollection matchCollection = s_HrefRegex.Matches(text);
        for (int i = 0; i < matchCollection.Count; i++)
        {
            match = matchCollection[i];
            s_TextBuilder.Append(text.Substring(indexText, match.Index - indexText));
            //格式   <color=#decfb1ff>
            //获得颜色通道的这个值
            string colorR = Convert.ToString(linkColor.r, 16);
            if (colorR.Length == 1)
            { colorR = "0" + colorR; }
            string colorG = Convert.ToString(linkColor.g, 16);
            if (colorG.Length == 1)
            { colorG = "0" + colorG; }

            string colorB = Convert.ToString(linkColor.b, 16);
            if (colorB.Length == 1)
            { colorB = "0" + colorB; }

            string colorA = Convert.ToString(linkColor.a, 16);
            if (colorA.Length == 1)
            { colorA = "0" + colorA; }
            s_TextBuilder.Append("<color=#" + colorR + colorG + colorB + colorA + ">");

            //得到匹配的组
            Group idGroup = match.Groups[1];

            // Indices assume four vertices per output character, counting the color tag just
            // written. Example: for "Go <a href=x>ab</a>" the builder holds "Go " plus the
            // 17-character color tag, length 20, so startIndex is 80 and endIndex is (20 + 2 - 1)
            // * 4 + 3 = 87.
            HrefInfo hrefInfo = new HrefInfo
            {
                startIndex = s_TextBuilder.Length * 4, // 超链接里的文本起始顶点索引
                endIndex = (s_TextBuilder.Length + match.Groups[2].Length - 1) * 4 + 3,
                name = idGroup.Value
            };

            m_HrefInfos.Add(hrefInfo);
            //text,length从index开始,text中只匹配第二组的正则
            s_TextBuilder.Append(match.Groups[2].Value);
            s_TextBuilder.Append("</color>");
            indexText = match.Index + match.Length;
        }
        // Appends whatever follows the last anchor, or the whole text when there is none.
        s_TextBuilder.Append(text.Substring(indexText, text.Length - indexText));

        return s_TextBuilder.ToString();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        //点击的位置
        Vector2 lp;
        // The press camera maps the screen point into the same local space the boxes were measured
        // in.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp);
        HrefInfo hrefInfo = null;

        for (int i = 0; i < m_HrefInfos.Count; i++)
        {
            hrefInfo = m_HrefInfos[i];
            var boxes = hrefInfo.boxes;
            for (var ij = 0; ij < boxes.Count; ij++)
            {
                // The first box containing the point wins, so at most one event fires per click.
                if (boxes[ij].Contains(lp))
                {
                    m_OnHrefClick.Invoke(hrefInfo.name);
                    return;
                }
            }
        }


    }
}

[Serializable]
public class SpriteTagInfor
{
    public string name;
    public int index = 0;
    public Vector2 size = Vector2.zero;
    public int Length;
}
[Serializable]
public class InlineSpriteInfor
{
    public Vector3 textpos = Vector3.zero;
    public Vector3[] vertices;
    public Vector2[] uv;
    public int[] triangles;

}
