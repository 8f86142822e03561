// Stand-in of Unity's Font and CharacterInfo: no glyphs, a plain metric instead. A character is
// size*0.5 px wide when ASCII and size px otherwise; a line is size*1.2 px high (TextMetric).
using System;

namespace UnityEngine
{
    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
        public int minX { get; set; }
        public int maxX { get; set; }
        public int minY { get; set; }
        public int maxY { get; set; }
    }

    public sealed class Font : Object
    {
        private static Font s_Arial;

        // The engine's built-in font (Resources.GetBuiltinResource<Font>("Arial.ttf") in Unity).
        internal static Font builtinArial
        {
            get { if (ReferenceEquals(s_Arial, null)) s_Arial = new Font("Arial"); return s_Arial; }
        }

        public Font() { }
        public Font(string name) { this.name = name; }

        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, 0, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            if (size <= 0) size = TextMetric.DefaultSize;
            int w = (int)Math.Round(TextMetric.CharWidth(ch, size));
            info = new CharacterInfo();
            info.index = ch;
            info.size = size;
            info.style = style;
            info.advance = w;
            info.glyphWidth = w;
            info.glyphHeight = size;
            info.minX = 0;
            info.maxX = w;
            info.minY = 0;
            info.maxY = size;
            return true;
        }
    }

    // The plain text metric shared by Font, TextGenerator and Text.
    internal static class TextMetric
    {
        public const int DefaultSize = 14;

        public static float CharWidth(char c, int fontSize) { return c < 128 ? fontSize * 0.5f : fontSize; }

        public static float LineHeight(int fontSize) { return fontSize * 1.2f; }
    }
}
