// Stand-in for Unity's text rendering types (UnityEngine.TextRenderingModule) that the legacy UI
// Text uses: font style, text anchor, and the glyph measuring of a Font. No font is rasterised:
// a glyph's advance is an estimate from the font size.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;

        public int advance { get; set; }
    }

    /// <summary>Font's glyph calls (the core Font has none): RequestCharactersInTexture and GetCharacterInfo.</summary>
    public static class FontGlyphs
    {
        public static void RequestCharactersInTexture(this Font font, string characters, int size = 0, FontStyle style = FontStyle.Normal)
        {
        }

        /// <summary>Half the font size for a narrow character, the full size for a wide (CJK) one.</summary>
        public static bool GetCharacterInfo(this Font font, char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
        {
            if (size <= 0) size = 14;
            info = new CharacterInfo { index = ch, size = size, style = style, advance = ch > 0x2E7F ? size : Mathf.RoundToInt(size * 0.5f) };
            return true;
        }
    }
}
