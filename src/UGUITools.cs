using UnityEngine;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// Helpers for uGUI: draw order by sibling index, object paths, text width, text cleaning and the
/// NGUI-style bracket markup ([b], [ff0000], [-], [url=...]...).
/// </summary>
public class UGUITools
{
    /// <summary>
    /// uGUI draws later siblings on top, so this makes obj the last child of its parent.
    /// </summary>
    public static void BringForward(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        obj.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Moves obj n places in its parent's child order (positive is forward), within the children.
    /// </summary>
    public static void AdjustDepth(GameObject obj, int n)
    {
        if (obj == null || obj.transform.parent == null)
        {
            return;
        }
        Transform t = obj.transform;
        int index = t.GetSiblingIndex() + n;
        int max = t.parent.childCount - 1;
        if (index < 0)
        {
            index = 0;
        }
        if (index > max)
        {
            index = max;
        }
        t.SetSiblingIndex(index);
    }

    /// <summary>
    /// "root/child/obj", from the topmost parent down.
    /// </summary>
    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null)
        {
            return string.Empty;
        }
        string path = obj.name;
        Transform t = obj.transform.parent;
        while (t != null)
        {
            path = t.name + "/" + path;
            t = t.parent;
        }
        return path;
    }

    /// <summary>
    /// Width in pixels of str in the font, size and style of textComp; rich text tags "&lt;...&gt;"
    /// take no room.
    /// </summary>
    public static int calcTextWidth(Text textComp, string str)
    {
        if (textComp == null || textComp.font == null || string.IsNullOrEmpty(str))
        {
            return 0;
        }
        Font ft = textComp.font;
        int fontSize = textComp.fontSize;
        FontStyle fs = textComp.fontStyle;
        ft.RequestCharactersInTexture(str, fontSize, fs);
        CharacterInfo characterInfo;
        int width = 0;
        bool inTag = false;
        for (int i = 0; i < str.Length; i++)
        {
            char ch = str[i];
            if (ch == '<')
            {
                inTag = true;
                continue;
            }
            if (ch == '>' && inTag)
            {
                inTag = false;
                continue;
            }
            if (inTag)
            {
                continue;
            }
            if (ft.GetCharacterInfo(ch, out characterInfo, fontSize, fs))
            {
                width += characterInfo.advance;
            }
        }
        return width;
    }

    public static bool IsHex(char ch)
    {
        return (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F');
    }

    /// <summary>
    /// Emoji: characters outside the basic plane (surrogate pairs), the symbol and dingbat blocks
    /// and the emoji variation selector.
    /// </summary>
    public static bool isEmojiChar(string s, int i)
    {
        char c = s[i];
        if (char.IsSurrogate(c))
        {
            return true;
        }
        if (c >= 0x2600 && c <= 0x27BF)
        {
            return true;
        }
        if (c >= 0x2B00 && c <= 0x2BFF)
        {
            return true;
        }
        if (c == 0xFE0F || c == 0x200D || c == 0x20E3)
        {
            return true;
        }
        return false;
    }

    public static bool containsEmoji(string source)
    {
        if (string.IsNullOrEmpty(source))
        {
            return false;
        }
        for (int i = 0; i < source.Length; i++)
        {
            if (isEmojiChar(source, i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Control characters other than line breaks and tabs cannot be shown.
    /// </summary>
    private static bool isIllegalChar(char c)
    {
        if (c == '\n' || c == '\r' || c == '\t')
        {
            return false;
        }
        return char.IsControl(c) || c == '\uFFFD';
    }

    /// <summary>
    /// Drops the characters that cannot be shown and the emoji.
    /// </summary>
    public static string replaceIllegalText(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }
        StringBuilder sb = new StringBuilder(s.Length);
        for (int i = 0; i < s.Length; i++)
        {
            if (isIllegalChar(s[i]) || isEmojiChar(s, i))
            {
                continue;
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Drops the characters that cannot be shown and keeps the emoji.
    /// </summary>
    public static string replaceIllegalTextWithoutEmoji(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }
        StringBuilder sb = new StringBuilder(s.Length);
        for (int i = 0; i < s.Length; i++)
        {
            if (isIllegalChar(s[i]))
            {
                continue;
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Reads the bracket tag that starts at index, if any, moves index past it and returns true;
    /// otherwise index stays and it returns false. The tags: [b] [i] [u] [s] [sub] [sup] [c] and
    /// their closing forms (which set the flags), [-], [RRGGBB] and [RRGGBBAA] colours (added to
    /// colors when given), [url=...] and [/url]. sub is 1 inside [sub], 2 inside [sup], else 0.
    /// </summary>
    public static bool ParseSymbol(string text, ref int index, BetterList<Color> colors, bool premultiply,
        ref int sub, ref bool bold, ref bool italic, ref bool underline, ref bool strike, ref bool ignoreColor)
    {
        int length = text.Length;
        if (index + 2 > length || text[index] != '[')
        {
            return false;
        }
        int close = text.IndexOf(']', index + 1);
        if (close == -1)
        {
            return false;
        }
        string tag = text.Substring(index + 1, close - index - 1);
        string lower = tag.ToLower();
        int next = close + 1;

        switch (lower)
        {
            case "-":
                index = next;
                return true;
            case "b":
                bold = true;
                index = next;
                return true;
            case "/b":
                bold = false;
                index = next;
                return true;
            case "i":
                italic = true;
                index = next;
                return true;
            case "/i":
                italic = false;
                index = next;
                return true;
            case "u":
                underline = true;
                index = next;
                return true;
            case "/u":
                underline = false;
                index = next;
                return true;
            case "s":
                strike = true;
                index = next;
                return true;
            case "/s":
                strike = false;
                index = next;
                return true;
            case "sub":
                sub = 1;
                index = next;
                return true;
            case "/sub":
            case "/sup":
                sub = 0;
                index = next;
                return true;
            case "sup":
                sub = 2;
                index = next;
                return true;
            case "c":
                ignoreColor = true;
                index = next;
                return true;
            case "/c":
                ignoreColor = false;
                index = next;
                return true;
            case "/url":
                index = next;
                return true;
        }

        if (lower.StartsWith("url="))
        {
            index = next;
            return true;
        }

        if ((tag.Length == 6 || tag.Length == 8) && isHexString(tag))
        {
            if (colors != null)
            {
                Color c = parseColor(tag);
                if (premultiply && c.a != 1f)
                {
                    c = new Color(c.r * c.a, c.g * c.a, c.b * c.a, c.a);
                }
                colors.Add(c);
            }
            index = next;
            return true;
        }
        return false;
    }

    private static bool isHexString(string s)
    {
        for (int i = 0; i < s.Length; i++)
        {
            if (!IsHex(s[i]))
            {
                return false;
            }
        }
        return true;
    }

    private static Color parseColor(string hex)
    {
        float r = System.Convert.ToInt32(hex.Substring(0, 2), 16) / 255f;
        float g = System.Convert.ToInt32(hex.Substring(2, 2), 16) / 255f;
        float b = System.Convert.ToInt32(hex.Substring(4, 2), 16) / 255f;
        float a = hex.Length == 8 ? System.Convert.ToInt32(hex.Substring(6, 2), 16) / 255f : 1f;
        return new Color(r, g, b, a);
    }
}
