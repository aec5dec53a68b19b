// Stand-in for Unity's UnityEngine.Canvas, Font and the text-layout types (TextGenerator, TextGenerationSettings,
// UIVertex, UILineInfo, CharacterInfo, text enums) — engine not available here. Nothing is drawn; text layout is a
// simple estimate (a CJK character is one em wide, a space 0.28 em, others 0.55 em; lines break at '\n' and, when wrapping, at the width).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
    }

    public struct CharacterInfo { public int advance { get; set; } }

    public class Font : Object
    {
        /// <summary>
        /// Always returns true with an estimated advance, where Unity returns false for characters
        /// not yet in the font texture.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = (int)System.Math.Round(TextGenerator.Advance(ch, size)) };
            return true;
        }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
    }

    public struct UIVertex { public Vector3 position; }
    public struct UILineInfo { public int startCharIdx; }

    public struct TextGenerationSettings
    {
        public Font font;
        public int fontSize;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
    }

    public class TextGenerator
    {
        readonly List<UIVertex> vs = new List<UIVertex>();
        readonly List<UILineInfo> ls = new List<UILineInfo>();
        internal readonly List<float> widths = new List<float>();

        public IList<UIVertex> verts => vs;
        public IList<UILineInfo> lines => ls;
        public int lineCount => ls.Count;

        internal static float Advance(char c, int size) => c >= 0x2E80 ? size : c == ' ' ? size * 0.28f : size * 0.55f;

        /// <summary>
        /// Fills only lines and widths, and verts stays empty, while Unity produces the glyph
        /// vertices.
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            Layout(str, settings.fontSize, settings.horizontalOverflow == HorizontalWrapMode.Wrap ? settings.generationExtents.x : 0);
            return true;
        }

        internal void Layout(string s, int size, float wrapWidth)
        {
            vs.Clear(); ls.Clear(); widths.Clear();
            s = Regex.Replace(s ?? "", "</?(b|i|size|color)(=[^>]*)?>", "");
            int start = 0; float w = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\n') { Line(start, w); start = i + 1; w = 0; continue; }
                float a = Advance(s[i], size);
                if (wrapWidth > 0 && w > 0 && w + a > wrapWidth) { Line(start, w); start = i; w = 0; }
                w += a;
            }
            Line(start, w);
        }
        void Line(int start, float w) { ls.Add(new UILineInfo { startCharIdx = start }); widths.Add(w); }
    }
}
