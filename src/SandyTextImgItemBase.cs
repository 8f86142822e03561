/*
 * Lays out one message of mixed text and animated faces by hand. setMsg resets the layout, splits
 * the message into text runs and face codes such as [1_2], and places each one as a pooled Text or
 * face object from left to right. Text is measured glyph by glyph against the space left on the
 * row, and the part that does not fit moves to a new row with its color and other rich-text tags
 * reopened, until maxLine rows are used. Objects move between the Cur lists and the cache lists,
 * so resetUI can hide them and later calls can reuse them. The tag-state fields are shared across
 * calls, which must therefore run in setMsg's order.
 */
using UnityEngine;
using System.Collections.Generic;//引入泛型
using UnityEngine.UI;
using System.Text.RegularExpressions;

/// <summary>
/// 
/// 图文混排单元
/// 支持多行文本
/// 支持超链接文本点击事件
/// 支持转义符
/// 支持 $[0_0]表情
/// 
/// <sandyComponent title="SandyTextImgItemBase" icon="textImgItem.png" isInherit="true">
/// </sandyComponent>
/// </summary>
public class SandyTextImgItemBase : SandyComponent {

    /// <summary>
    /// One parsed piece of the message: info holds either plain text or a face code like [3_12],
    /// and type tells the two apart.
    /// </summary>
    public class LabelType {
        public string info;
        public InfoType type;
        public LabelType(string text, InfoType tp) {
            info = text;
            type = tp;
        }
    }

    public enum InfoType {
        Text,
        Face
    }

    // 根据换行标记计算
    public bool bLineFeed = false;

    //是否启用超链接点击事件
    public bool enabledTextLink;

    //最大行数
    public int maxLine = 2;

    //文字预设链接
    public string chatLabel = "component/chat/chatLabel";

    /// <summary>
    /// 做替换使用
    /// 目的解决latex转换后的&nbsp;与文本中的&nbsp;的区别
    /// 表情与latex公式模块的translateString 中的参数要强一致【注意是强一致性】。
    /// 且表情标签[]中的数字只能两位数，latex标签[]中的数字也是两位数。若位数一致。latex标签在前，表情标签在后，latex标签会把表情标签搅和掉，导致无法在latex后面写入表情
    /// </summary>
    public string space = "`";

    //行数到顶部Y的偏移量
    public int offPositionY = 10;

    //行数到左部X的偏移量
    public int offPositionX = 10;

    //列宽
    protected int maxWidth = 10;

    //行高
    protected int cellHeight = 30;

    //多行行高
    protected int lineHeight = 30;

    //表情宽
    protected int faceWidth = 40;

    //表情高
    protected int faceHeight = 40;

    //表情预设
    protected string chatFace = "component/chat/chatFace";

    //数据
    protected List<LabelType> listData = new List<LabelType>();
    //标签缓存对象
    protected List<Text> labelCaches = new List<Text>();
    //当前标签对象
    protected List<Text> labelCur = new List<Text>();

    //表情缓存对象
    protected List<GameObject> prefabCeches = new List<GameObject>();
    //当前表情对象
    protected List<GameObject> prefabCur = new List<GameObject>();

    //当前列开始索引
    protected int positionX;
    //当前行开始索引
    protected int positionY;

    //当前行号
    protected int currLine;

    //是否拆分
    private bool isMultLine;

    //是否设置过字体颜色
    protected bool set_textColor_b = false;

    /// <summary>
    /// Applied to labels only after the textColor setter has raised set_textColor_b; until then
    /// labels keep the prefab's own color.
    /// </summary>
    protected Color32 _textColor;



    /// <summary>
    /// Bounds-checked accessors over the four pools; each indexed getter returns null for an index
    /// outside its list instead of throwing.
    /// </summary>
    public int get_labelCaches_num() {
        return labelCaches.Count;
    }

    public Text get_labelCaches(int i) {
        if (i < 0 || i >= labelCaches.Count)
            return null;

        return labelCaches[i];
    }

    public int get_labelCur_num() {
        return labelCur.Count;
    }

    public Text get_labelCur(int i) {
        if (i < 0 || i >= labelCur.Count)
            return null;

        return labelCur[i];
    }

    public int get_prefabCeches_num() {
        return prefabCeches.Count;
    }

    public GameObject get_prefabCeches(int i) {
        if (i < 0 || i >= prefabCeches.Count)
            return null;

        return prefabCeches[i];
    }

    public int get_prefabCur_num() {
        return prefabCur.Count;
    }

    public GameObject get_prefabCur(int i) {
        if (i < 0 || i >= prefabCur.Count)
            return null;

        return prefabCur[i];
    }

	/// <summary>
	/// Runs startMono from Unity's Start, so an override that skips base.Start also skips
	/// startMono.
	/// </summary>
	public virtual void Start () {
        startMono();
    }

    /// <summary>
    /// Setting any color, even the current one, turns on coloring for labels placed afterwards;
    /// labels already laid out keep their old color until the next setMsg.
    /// </summary>
    public UnityEngine.Color32 textColor {
        get {
            return _textColor;
        }
        set {
            set_textColor_b = true;
            _textColor = value;
        }
    }


    /// <summary>
    /// Order matters: clear_s drops tag state from the previous message, resetUI returns pooled
    /// objects and resets the cursor, then parsing fills listData before showSymbol lays it out.
    /// With null or empty input nothing is shown and the width becomes offPositionX.
    /// </summary>
    public void setMsg(string strMsg) {
        clear_s();
        resetUI();
        //分理出表情或动画信息
        parseSymbol(strMsg);
        //根据数据创建UI列表
        showSymbol(listData);

        // A single row shrinks to its content, since positionX ends just past the last piece, e.g.
        // offPositionX 10 plus a 120-wide label gives width 130; once wrapped, the full maxWidth
        // is used.
        if (!isMultLine) {
            this.width = positionX;
        } else {
            this.width = maxWidth;
        }
    }

    /// <summary>
    /// 重置显示
    /// </summary>
    public void resetUI() {
        // The cursor starts offPositionX to the right and offPositionY below the top, since y
        // grows negative going down in this layout; the height goes back to one cellHeight row.
        currLine = 0;
        isMultLine = false;
        positionX = offPositionX;
        positionY = -offPositionY;
        this.setSize(new Vector2(maxWidth, cellHeight));

        listData.Clear();

        //清除文字
        while (this.labelCur.Count > 0) {
            // Every current label returns to the cache, hidden and moved to the origin, so that
            // createTextLabel can take it from labelCaches[0] next time.
            Text label = this.labelCur[0];

            this.labelCur.Remove(label);
            this.labelCaches.Add(label);

            if (label.rectTransform) {
                label.rectTransform.anchoredPosition = Vector2.zero;
            }

            label.gameObject.SetActive(false);
        }

        //清除表情
        for (int i = 0; i < this.prefabCeches.Count; i++) {
            GameObject obj = this.prefabCeches[i];
            RectTransform rect = obj.GetComponent<RectTransform>();
            if (rect) {
                rect.anchoredPosition = Vector2.zero;
            }
            //清除动画信息
            SandyMotion mc = obj.GetComponent<SandyMotion>();
            if (mc != null) {
                mc.stop();
            }
            obj.SetActive(false);
        }

        while (this.prefabCur.Count > 0) {
            GameObject obj = this.prefabCur[0];

            this.prefabCur.Remove(obj);
            this.prefabCeches.Add(obj);

            RectTransform rect = obj.GetComponent<RectTransform>();
            if (rect) {
                rect.anchoredPosition = Vector2.zero;
            }
            //清除动画信息
            SandyMotion mc = obj.GetComponent<SandyMotion>();
            if (mc != null) {
                mc.stop();
            }
            obj.SetActive(false);
        }
        this.setAllChildVisible(false);
    }

    /// <summary>
    /// Returns the last opening color tag (six letters or digits after #) when no closer follows
    /// it, else an empty string, e.g. a&lt;color=#FF0000&gt;b gives the tag but
    /// a&lt;color=#FF0000&gt;b&lt;/color&gt; gives empty.
    /// </summary>
    private string findColorLast(string value) {
        string regex = @"\<color=#[0-9A-Za-z]{6}\>";

        MatchCollection mc = Regex.Matches(value, regex);
        if (mc.Count == 0) {
            return string.Empty;
        }
        Match colorStart = mc[mc.Count - 1];

       
        // LastIndexOf is taken on the tag text, so when two identical tags appear, the later one's
        // position is compared.
        int currLabelStart = value.LastIndexOf(colorStart.Value);
        int currLabelEnd = value.LastIndexOf("</color>");

        if (currLabelStart > currLabelEnd) {
            return colorStart.Value;
        }

        return string.Empty;
    }

    //第一个是</color>的值，判断和第一个<color>到底谁的下标小，下标小的表示字符串是以未截止的。
    private int findUnColorFirst(string value) {
        // Returns 1 when the string starts inside a color span, that is when a closer comes before
        // any opening tag or there is no opening tag at all, and 0 when there is no closer or an
        // opening tag comes first; x</color><color=#00FF00>y gives 1.
        int colorEndIndex = value.IndexOf("</color>");
        if (colorEndIndex == -1) {
            return 0;
        }

        string regex = @"\<color=#[0-9A-Za-z]{6}\>";

        MatchCollection mc = Regex.Matches(value, regex);//返回匹配成功的以分割后的数组
        if (mc.Count == 0) {
            return 1;
        }
        Match colorStart = mc[0];

        int currLabelStart = value.IndexOf(colorStart.Value);

        if (colorEndIndex < currLabelStart) {
            return 1;
        }

        return 0;
       
    }

    /// <summary>
    /// 分理出表情或动画信息
    /// </summary>
    /// <param name="value"></param>
    private void parseSymbol(string value) {
        // Null or empty input adds nothing to listData.
        if (string.IsNullOrEmpty(value)) return;

        int startInd = 0;
        int endInd = 0;

        string newStr;
        string oldStr = value;
        //分理出正则公式
        string regex = @"\[\d+_\d+\]";

        //创建正则表达式MatchCollection集合  
        MatchCollection mc = Regex.Matches(value, regex);

        //如果集合中的数量大于0,说明有公式  
        if (mc.Count > 0) {
            string currMatch;
            Match currMc = null;
            //循环集合重新分理成数组  
            for (int i = 0; i < mc.Count; i++) {
                currMc = mc[i];
                //当前表情
                currMatch = currMc.Value;

                // Each match is looked up again in the unconsumed remainder, so repeated face
                // codes are taken in order from left to right, and the remainder then starts right
                // after the face.
                startInd = oldStr.IndexOf(currMatch);
                endInd = startInd + currMatch.Length;
                // Example: hi[1_2]yo gives Text hi, Face [1_2] and finally Text yo; faces directly
                // next to each other get no empty Text between them.
                if (startInd > -1) {
                    newStr = oldStr.Substring(0, startInd);

                    if (!string.IsNullOrEmpty(newStr)) {
                        listData.Add(new LabelType(newStr, InfoType.Text));
                    }

                    if (!string.IsNullOrEmpty(currMatch)) {
                        listData.Add(new LabelType(currMatch, InfoType.Face));
                    }
                    oldStr = oldStr.Substring(endInd);
                }
            }

            //不为null 则把剩余字符串加入
            if (!string.IsNullOrEmpty(oldStr)) {
                listData.Add(new LabelType(oldStr, InfoType.Text));
            }
        } else {
            // Without any face code, the whole message becomes a single Text entry.
            listData.Add(new LabelType(oldStr, InfoType.Text));
        }
    }

    private List<string> cacheColor = new List<string>();
    /// <summary>
    /// 根据数据创建UI列表
    /// </summary>
    /// <param name="list"></param>
    private void showSymbol(List<LabelType> list) {
        cacheColor.Clear();
        LabelType lt = null;
        for (int i = 0; i < list.Count; i++) {
            lt = list[i];

            switch (lt.type) {
                case InfoType.Text:
                    // Pieces are trimmed before layout, so ordinary spaces at their edges vanish;
                    // the space placeholder, a backtick by default, survives the trim and becomes
                    // a real space inside createTextLabel.
                    createTextLabel(lt.info.Trim());
                    break;
                case InfoType.Face:
                    createFace(lt.info.Trim());
                    break;
            }
        }
    }

    /// <summary>
    /// A link click from a label is sent again as a new onTextLinkEvent dispatched by this
    /// component, keeping the original target and all three data fields.
    /// </summary>
    private void _textItemTextLinkHandle(SandyEvent e) {
        SandyEvent sandyEvent = new SandyEvent(SandyEventEnum.onTextLinkEvent, null, null);
        sandyEvent.target = e.target;
        sandyEvent.data = e.data;
        sandyEvent.data2 = e.data2;
        sandyEvent.data3 = e.data3;

        dispatchEvent(sandyEvent);
    }


    /// <summary>
    /// 纯字符串
    /// </summary>
    private void createTextLabel(string value) {
        //文本等于空格时
        if (string.IsNullOrEmpty(value.Trim())) {
            return;
        }

        //判断行数是否大于预想行数
        if (currLine >= maxLine && maxLine != 0) {
            // A maxLine of 0 means no row limit; otherwise text beyond the last allowed row is
            // dropped without notice.
            return;
        }

        RectTransform rect = null;
        Text label = null;

        // A cached label is reused first; its text is blanked and its position reset because it
        // still holds the previous message.
        if (labelCaches.Count > 0) {
            label = labelCaches[0];
            labelCaches.Remove(label);

            label.gameObject.SetActive(true);
            label.text = string.Empty;
            rect = label.GetComponent<RectTransform>();
            rect.anchoredPosition = Vector2.zero;

        } else {
            // A new label is loaded from the chatLabel prefab and parented here; the link listener
            // is added only at creation, so pooled labels keep the listener they got then.
            SandyLoader sandyLoader = new SandyLoader();
            GameObject go = sandyLoader.getGameObjectFromAssetBundle(chatLabel);

            go.transform.SetParent(this.gameObject.transform);

            label = go.GetComponent<Text>();
            go.transform.localScale = Vector3.one;

            rect = label.GetComponent<RectTransform>();
            rect.anchoredPosition = Vector2.zero;
            //添加事件
            if (enabledTextLink) {
                SandyText textLink = label.GetComponent<SandyText>();
                if (textLink != null) {
                    textLink.forceInit();
                    textLink.addEventListener(SandyEventEnum.onTextLinkEvent, new SandyEvent.EventCallback(this._textItemTextLinkHandle), string.Empty);
                }
            }
        }

        if (set_textColor_b) {
            label.color = textColor;
        }

        string overStr = string.Empty;
        string firstStr = string.Empty;

        // Unity's own wrapping is turned off because rows are split by hand below; the label has
        // to lay out as one unbroken line for preferredWidth to match the measured width.
        label.horizontalOverflow = HorizontalWrapMode.Overflow;
        //第一行文本区域的最大宽度=行宽-预设到左边距离-当前文本计算后开始的位置
        int areaWidth = maxWidth - positionX;

        // areaWidth is what is left on this row, e.g. maxWidth 300 with the cursor at 130 leaves
        // 170; the placeholder is turned into a real space before any measuring.
        string showValue = value.Replace(space, " ");

        // delColor splits showValue into runs with and without color tags, in text order, and
        // stores them in textColorArray.
        s_add_s = string.Empty;
        textColorArray.Clear();
        delColor(showValue);

        string str1 = string.Empty;
        string str1_nocolor = string.Empty;
        string str2 = string.Empty;
        string str2check = string.Empty;
        // Runs are added one at a time to str2check, which holds text without color tags, and the
        // whole prefix is measured each time; the first run that overflows is cut, and everything
        // after it goes to overStr.
        for (int i = 0; i < textColorArray.Count; i++) {
            // <！--在计算分割位置过程中，需要把颜色标签量去掉--！>

            ColorTextStruct ctss = textColorArray[i];

            str2check += ctss.delColorText;
            string aaa = calcTextByLength(label, str2check, areaWidth);

            // The run fits completely, so its tagged text joins the row; with bLineFeed, a run
            // containing a newline goes down the split path with nothing cut off, which pushes the
            // later runs to the next row.
            if (aaa == str2check) {
                // 保存[空格] 或 [\n]之前的字符串
                if (!bLineFeed || (bLineFeed && !aaa.Contains("\n"))) {
                    str1 += ctss.realText;
                    str1_nocolor += ctss.delColorText;

                    continue;
                }
            }

            // Worked cut: with 20-wide glyphs, areaWidth 90, a plain run ab and then a red run
            // cdef, the prefix abcdef measures to abcd, so ttt3 is ef and bbb is cd; the row gets
            // ab plus red cd, and overStr starts with red ef.
            string ttt2 = str2check;
            string ttt3 = ttt2.Substring(aaa.Length);
            string bbb = str2check.Substring(str1_nocolor.Length);
            bbb = bbb.Substring(0, bbb.Length - ttt3.Length);

            // The cut run is wrapped in its own color tags on both sides, so the rich text on each
            // row stays balanced.
            string ttt1 = ctss.firstColor + bbb + ctss.endColor;
            str1 += ttt1;

            string ccc1 = ctss.firstColor + ttt3 + ctss.endColor;

            str2 += ccc1;

            // The remaining runs keep their original tags untouched.
            for (int j = i + 1; j < textColorArray.Count; j++) {
                ctss = textColorArray[j];
                str2 += ctss.realText;
            }
            break;
        }
        firstStr = str1;
        overStr = str2;

        // s_add_s reopens the tags that the previous line left open and e_add_s, from the last
        // calcTextByLength call, closes those open at the cut, so the rich text stays balanced.
        label.text = s_add_s + firstStr + e_add_s;
        // A single row uses cellHeight and wrapped rows use lineHeight; the label is centred
        // vertically in that height, e.g. height 30 and preferredHeight 24 place it 3 below
        // positionY.
        int height = cellHeight;
        if (isMultLine)
            height = lineHeight;

        // 4. 调整填充字符串显示文本的位置

        rect.anchoredPosition = new Vector2(positionX, positionY - (height - label.preferredHeight) / 2);

        // The cursor advances by the rendered width, not by areaWidth, so the next piece starts
        // right after the text.
        positionX += (int)label.preferredWidth;

        labelCur.Add(label);

        // Nothing is left over, because the whole text fit on this row.
        if (string.IsNullOrEmpty(overStr.Trim())) {
            return;
        }

        // 计算填充文字是否等于原始字符串
        if (overStr == value) {
            // The split made no progress, since the overflow equals the input, so the text is
            // logged and dropped instead of being laid out again.
            SandyDebug.Log(new object[] { "errrrrrrrr,", overStr, value, maxWidth });
            return;
        }

        //5.判断填充字符串
        if (overStr.Length > 0) {
            // 添加后截取的长度大于0，所有换行
            positionX = offPositionX;
            // Wrapping to the next row: the first wrap drops a full lineHeight and later ones
            // lineHeight minus 8, e.g. lineHeight 30 with offPositionY 10 puts rows at -10, -40
            // and -62, while the height grows by 22 per wrap.
            if (currLine >= 1) {
                positionY -= lineHeight - 8;
            } else {
                positionY -= lineHeight;
            }


            Vector2 siz = this.getSize();
            siz.y += lineHeight - 8;
            setSize(siz);


            // The rest is placed by calling this method again, which checks maxLine again before
            // drawing anything.
            isMultLine = true;
            currLine++;

            //填充字符串
            createTextLabel(overStr.Trim());
        }
    }

    /// <summary>
    /// Places one animated face; faces are never split, and a face that would cross maxWidth starts
    /// a new row first.
    /// </summary>
    private void createFace(string value) {
        //判断行数是否大于预想行数
        if (currLine >= maxLine && maxLine != 0) {
            return;
        }
        //如果没有缓存 则新创建
        GameObject obj = null;
        RectTransform rect = null;

        // Cached faces are reused before a new one is loaded from the chatFace prefab.
        if (prefabCeches.Count > 0) {
            obj = prefabCeches[0];
            prefabCeches.Remove(obj);
            obj.SetActive(true);
            rect = obj.GetComponent<RectTransform>();
            rect.anchoredPosition = Vector2.zero;
        } else {
            SandyLoader sandyLoader = new SandyLoader();
            obj = sandyLoader.getGameObjectFromAssetBundle(chatFace);
            obj.transform.SetParent(this.gameObject.transform);
            obj.transform.localScale = Vector3.one;

            rect = obj.GetComponent<RectTransform>();
            // A faceWidth of -1 asks for the prefab's own size, which is read only when a face is
            // loaded and then kept for all later faces.
            if (faceWidth == -1) {
                this.faceWidth = (int)rect.rect.size.x;
                this.faceHeight = (int)rect.rect.size.y;
            }

            rect.anchoredPosition = Vector2.zero;
        }

        rect.sizeDelta = new Vector2(faceWidth, faceHeight);

        SandyMotion mc = obj.GetComponent<SandyMotion>();

        // ChatFaceManager turns the face code, e.g. [1_2], into an atlas path, an atlas name and
        // an animation name, which the SandyMotion loads and then plays at 15 frames per second.
        ChatFaceData faceData = ChatFaceManager.getFacePath(value);

        string url = faceData.faceAtlasPath;
        string atlas = faceData.faceAtlasName;
        string signData = faceData.faceName;
        ResTempData rtd = new ResTempData();
        rtd.scene = SandySceneEnum.scene50;
        rtd.url = url;
        rtd.atlas = atlas;

        mc.animSign = signData;

        mc.loadFromChat(rtd);


        mc.setFps(15);
        mc.play();

        //检测跳到下一行
        if (maxWidth < (positionX + rect.rect.size.x)) {
            // This wrap drops a full lineHeight and grows the height by the same amount, unlike
            // text wraps, which use lineHeight minus 8 after the first row.
            positionX = offPositionX;
            positionY -= (lineHeight);
            Vector2 siz = this.getSize();
            siz.y += lineHeight;
            setSize(siz);


            isMultLine = true;
            currLine++;
        }

        if (currLine >= maxLine && maxLine != 0) {
            //数据为保证位置正常
            prefabCur.Add(obj);
            // A face pushed past the row limit is still added to prefabCur, only hidden, so that
            // resetUI stops it and returns it to the cache.
            obj.SetActive(false);
            return;
        }

        // The face is centred in the row height the same way labels are.
        int height = cellHeight;
        if (isMultLine)
            height = lineHeight;

        rect.anchoredPosition = new Vector2(positionX, positionY + 3 - (height - rect.rect.size.y) / 2);//加3是为了表情处理正整行高度是人肉眼正好看到，剪掉表情图片的上下3个像素的透明区域

        // Advancing by the face's width lets the next piece follow it on the same row.
        positionX += (int)rect.rect.size.x;

        prefabCur.Add(obj);
    }

    /// <summary>
    /// One run of a text piece: realText keeps its color tags, delColorText has them removed and is
    /// what gets measured, and firstColor and endColor hold the tags used to re-wrap a cut part,
    /// both empty for plain runs.
    /// </summary>
    struct ColorTextStruct {
        public string realText;
        public string delColorText;
        public string firstColor;
        public string endColor;
    }

    /// <summary>
    /// Rebuilt by delColor for each text piece after createTextLabel clears it.
    /// </summary>
    List<ColorTextStruct> textColorArray = new List<ColorTextStruct>();
    //去颜色标签
    private void delColor(string value) {
        // Example: hi<color=#CCFF66>gold</color>! gives three runs in this order: plain hi, gold
        // tagged in that color, and plain !.
        string str = value;
        string regexColor = @"\<color=#[0-9A-Za-z]{6}\>";

        MatchCollection mcColor = Regex.Matches(value, regexColor);

        // With no color tag at all, a single plain run holds the whole string.
        if (mcColor.Count == 0) {
            ColorTextStruct ctss;
            ctss.realText = value;//原始文本，带有颜色标签
            ctss.delColorText = value;//去除颜色标签
            ctss.firstColor = string.Empty;
            ctss.endColor = string.Empty;
            textColorArray.Insert(0, ctss);
            return;
        }
        //<color=#CCFF66>成功领取宝箱，黄金*100</color>

        ColorTextStruct newctss;
        newctss.realText = string.Empty;
        newctss.delColorText = string.Empty;
        newctss.firstColor = string.Empty;
        newctss.endColor = string.Empty;
        // Text before the first opening tag becomes a leading plain run, which is inserted at the
        // front after the loop.
        int firstMcIndex = value.IndexOf(mcColor[0].Value);
        if (firstMcIndex > 0) {
            string newRealText = value.Substring(0, firstMcIndex);
            newctss.realText = newRealText;//原始文本，带有颜色标签
            newctss.delColorText = newRealText;//去除颜色标签
            newctss.firstColor = string.Empty;
            newctss.endColor = string.Empty;
        }


        ColorTextStruct lastctss;
        lastctss.realText = string.Empty;
        lastctss.delColorText = string.Empty;
        lastctss.firstColor = string.Empty;
        lastctss.endColor = string.Empty;
        // Text after the last closer, past its 8 characters, becomes a trailing plain run added at
        // the end.
        int lastMcIndex = value.LastIndexOf("</color>");
        if (lastMcIndex > 0) {
            string newRealText = value.Substring(lastMcIndex + 8);
            lastctss.realText = newRealText;//原始文本，带有颜色标签
            lastctss.delColorText = newRealText;//去除颜色标签
            lastctss.firstColor = string.Empty;
            lastctss.endColor = string.Empty;
        }

        int currMatchIndex = str.Length;

        // Opening tags are walked from last to first and each run is inserted at index 0, so the
        // list ends up in text order; currMatchIndex limits each backward search to text before
        // the tag just handled.
        for (int i = mcColor.Count; i > 0; i--) {

            Match mc = mcColor[i - 1];
            int index1 = value.LastIndexOf(mc.Value, currMatchIndex);
            int index2 = value.IndexOf("</color>", index1);

            int nextMatchIndex = currMatchIndex;
            currMatchIndex = index1;

            if (index2 != -1) {
                // Plain text between this closer and the next tag to the right becomes its own
                // run; the last tag skips this because lastctss already holds the trailing text.
                if (i < mcColor.Count && nextMatchIndex > index2 + 8) {
                    ColorTextStruct midctss;
                    midctss.realText = str.Substring(index2 + 8, nextMatchIndex - index2 - 8);
                    midctss.delColorText = midctss.realText;
                    midctss.firstColor = string.Empty;
                    midctss.endColor = string.Empty;
                    textColorArray.Insert(0, midctss);
                }
                ColorTextStruct ctss;
                ctss.realText = str.Substring(index1, index2 - index1 + 8);//原始文本，带有颜色标签
                // 15 is the length of an opening tag matched by the pattern, that is <color=# plus
                // six characters plus >, and 8 is the length of </color>, so only the colored text
                // remains.
                ctss.delColorText = ctss.realText.Substring(15, ctss.realText.Length - 8 - 15); //去除颜色标签
                ctss.firstColor = mc.Value;
                ctss.endColor = "</color>";
                textColorArray.Insert(0, ctss);

                // The handled tags are removed from value, closer first so that index1 still
                // points at the opening tag; text before index1 keeps its positions for the next
                // backward search.
                value = value.Remove(index2, 8);
                value = value.Remove(index1, mc.Value.Length);
            }
        }

        if (!string.IsNullOrEmpty(newctss.realText))
            textColorArray.Insert(0, newctss);

        if (!string.IsNullOrEmpty(lastctss.realText))
            textColorArray.Add(lastctss);
    }

    /// <summary>
    /// 计算字符换显示长度
    /// </summary>
    /// <param name="str"></param>
    /// <param name="textComp"></param>
    /// <returns></returns>
    private int calcTextWidth(Text textComp, string str) {
        // Delegates to UGUITools; the row splitting in this class measures through
        // calcTextByLength instead.
        return UGUITools.calcTextWidth(textComp, str);
    }

    //颜色代码
    private string color_s = string.Empty;
    //粗体
    private string b_s = string.Empty;
    //斜体
    private string i_s = string.Empty;
    //字体大小
    private string size_s = string.Empty;
    //超链接
    private string a_s = string.Empty;


    /// <summary>
    /// Forgets which rich-text tags were open, so tags from one message do not reopen on the next;
    /// e_add_s and s_add_s are not reset here.
    /// </summary>
    private void clear_s() {
        color_s = string.Empty;
        b_s = string.Empty;
        i_s = string.Empty;
        size_s = string.Empty;
        a_s = string.Empty;
    }

    /// <summary>
    /// 计算字符换指定大小后的字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="textComp"></param>
    /// <returns></returns>
    private string calcTextByLength(Text textComp, string _str, int length) {
        // Returns the longest prefix of _str whose glyph advances fit within length pixels,
        // copying tags such as <b> without giving them width. When a glyph would overflow,
        // checkEnd records closers for the tags still open; a string that fits entirely is
        // returned whole and leaves e_add_s empty.
        string newStr = string.Empty;
        if (string.IsNullOrEmpty(_str))
            return newStr;

        Font ft = textComp.font;
        int fontSize = textComp.fontSize;
        FontStyle fs = textComp.fontStyle;
        // Glyphs must be requested into the font texture at this size and style before
        // GetCharacterInfo can report their advance.
        ft.RequestCharactersInTexture(_str, fontSize, fs);
        CharacterInfo characterInfo;
        int width = 0;

        int getValue = -1;
        // Has to run before the scan, because checkEnd below overwrites the closers that
        // checkStart uses up.
        string str = checkStart(_str);
        //循环截取出小于指定宽度的子字符串
        for (int i = 0; i < str.Length; i++) {
            char ss = str[i];
            // Tag characters from < through > are copied but not measured, and checkNext records
            // which tag opened or closed.
            if (ss == '<') {
                //开始标签
                getValue = i;
                newStr += ss;
                checkNext(getNext(str, i));
            } else if (ss == '>') {
                //结束标签
                getValue = -1;
                newStr += ss;
            } else if (getValue >= 0) {
                //标签内容
                newStr += ss;
            } else {
                ft.GetCharacterInfo(ss, out characterInfo, fontSize);
                // Example: a length of 90 with 20-wide glyphs keeps four characters, since the
                // fifth would reach 100.
                if ((width + characterInfo.advance) > length) {
                    return checkEnd(newStr);
                }
                width += characterInfo.advance;
                newStr += ss;
            }
        }

        return newStr;
    }

    /// <summary>
    /// e_add_s holds the closers for the tags open at the last cut; s_add_s holds the opening tags
    /// that reopen them on the next row.
    /// </summary>
    private string e_add_s = string.Empty;
    private string s_add_s = string.Empty;

    /// <summary>
    /// Closers are appended in the fixed order color, b, i, a, size, whatever order the tags were
    /// opened in.
    /// </summary>
    private string checkEnd(string str) {
        e_add_s = string.Empty;
        string newStr = str;
        if (!string.IsNullOrEmpty(color_s)) {
            e_add_s += "</color>";
        }
        if (!string.IsNullOrEmpty(b_s)) {
            e_add_s += "</b>";
        }
        if (!string.IsNullOrEmpty(i_s)) {
            e_add_s += "</i>";
        }
        if (!string.IsNullOrEmpty(a_s)) {
            e_add_s += "</a>";
        }
        if (!string.IsNullOrEmpty(size_s)) {
            e_add_s += "</size>";
        }

        return newStr;
    }

    /// <summary>
    /// Turns the closers recorded by the last checkEnd into the matching opening tags, in reverse
    /// order. It then clears e_add_s; with none recorded it keeps s_add_s. The string itself is
    /// returned unchanged.
    /// </summary>
    private string checkStart(string str) {
        if (string.IsNullOrEmpty(e_add_s)) {
            return str;
        }
        s_add_s = string.Empty;
        string newStr = str;

        List<string> ss = new List<string>();

        //颜色代码
        for (int i = 0; i < e_add_s.Length; i++) {
            // Each closer in e_add_s maps back to the opening tag stored for its kind, e.g. </b>
            // to the recorded <b>.
            char ff = e_add_s[i];
            if (ff == '<') {
                string next = getNext(e_add_s, i);
                if (!string.IsNullOrEmpty(color_s) && next.IndexOf("</color") != -1) {
                    ss.Add(color_s);
                }
                if (!string.IsNullOrEmpty(b_s) && next.IndexOf("</b") != -1) {
                    ss.Add(b_s);
                }
                if (!string.IsNullOrEmpty(i_s) && next.IndexOf("</i") != -1) {
                    ss.Add(i_s);
                }
                if (!string.IsNullOrEmpty(a_s) && next.IndexOf("</a") != -1) {
                    ss.Add(a_s);
                }
                if (!string.IsNullOrEmpty(size_s) && next.IndexOf("</size") != -1) {
                    ss.Add(size_s);
                }
            }
        }

        ss.Reverse();

        for (int i = 0; i < ss.Count; i++) {
            s_add_s += ss[i];
        }

        e_add_s = string.Empty;

        return newStr;
    }

    /// <summary>
    /// 获取标签信息
    /// </summary>
    /// <param name="str"></param>
    /// <param name="ind"></param>
    /// <returns></returns>
    private string getNext(string str, int ind) {
        // Returns the tag starting at or after ind, from its < through the first > inclusive, e.g.
        // <size=20> out of <size=20>ab; the result is empty when no < follows, and an unclosed tag
        // runs to the end of the string.
        int getInd = -1;
        string back = string.Empty;
        for (int i = ind; i < str.Length; i++) {
            char item = str[i];
            if (item == '<') {
                getInd = i;
                back += item;
            } else if (getInd >= 0) {
                back += item;
            }
            if (item == '>') {
                break;
            }
        }

        return back;
    }

    /// <summary>
    /// 检测标签信息
    /// </summary>
    /// <param name="str"></param>
    private void checkNext(string str) {
        // Tracks one level per tag kind: an opening tag stores its full text, e.g.
        // <color=#FF0000>, and any closer of that kind clears it, so nested tags of the same kind
        // are not told apart.
        if (str.IndexOf("<color") != -1) {
            color_s = str;
        }
        if (str.IndexOf("</color") != -1) {
            color_s = string.Empty;
        }
        if (str.IndexOf("<b") != -1) {
            b_s = str;
        }
        if (str.IndexOf("</b") != -1) {
            b_s = string.Empty;
        }
        if (str.IndexOf("<i") != -1) {
            i_s = str;
        }
        if (str.IndexOf("</i") != -1) {
            i_s = string.Empty;
        }
        if (str.IndexOf("<a") != -1) {
            a_s = str;
        }
        if (str.IndexOf("</a") != -1) {
            a_s = string.Empty;
        }
        if (str.IndexOf("<size") != -1) {
            size_s = str;
        }
        if (str.IndexOf("</size") != -1) {
            size_s = string.Empty;
        }
    }
}
