// Stand-in for Unity's UnityEngine.UI graphics (engine not available here): Graphic, MaskableGraphic, Text, Image,
// RawImage and the layout/effect/raycaster components, kept as data; nothing is drawn. Text and a filled Image
// report what they show to Host.Dump; Text's preferred size and line count are estimates (see Canvas.cs).
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's UI, properties here are only stored and nothing is meshed or drawn, so
    /// OnPopulateMesh is empty and VertexHelper only collects vertices. Text measures through
    /// TextGenerator instead of font metrics: preferredHeight is lines × fontSize × 1.15 ×
    /// lineSpacing, so two lines at size 14 give 32.2. PixelAdjustPoint returns its argument
    /// without pixel snapping, and pixelsPerUnit is fixed at 1.
    /// </summary>
    public class Graphic : UIBehaviour
    {
        Material mat;
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
        public virtual Material material { get => mat != null ? mat : (mat = new Material(Shader.Find("UI/Default"))); set => mat = value; }
        public Vector2 PixelAdjustPoint(Vector2 point) => point;
        protected virtual void OnPopulateMesh(VertexHelper toFill) { }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string txt = "";
        TextGenerator gen;
        protected bool m_DisableFontTextureRebuiltCallback;

        public virtual string text { get => txt; set => txt = value ?? ""; }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public float lineSpacing { get; set; } = 1;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMaxSize { get; set; } = 40;
        public float pixelsPerUnit => 1;

        TextGenerator Gen(bool wrap)
        {
            gen ??= new TextGenerator();
            float w = wrap && horizontalOverflow == HorizontalWrapMode.Wrap && rectTransform != null ? rectTransform.rect.width : 0;
            gen.Layout(txt, fontSize, w);
            return gen;
        }
        public TextGenerator cachedTextGenerator => Gen(true);
        public virtual float preferredWidth { get { float m = 0; foreach (var w in Gen(false).widths) m = Mathf.Max(m, w); return m; } }
        public virtual float preferredHeight => Gen(true).lineCount * fontSize * 1.15f * lineSpacing;

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
            => new TextGenerationSettings { font = font, fontSize = fontSize, horizontalOverflow = horizontalOverflow, generationExtents = extents };
        public static Vector2 GetTextAnchorPivot(TextAnchor anchor) => new Vector2((int)anchor % 3 / 2f, 1 - (int)anchor / 3 / 2f);

        internal override string DumpContent() => txt.Length > 0 ? txt : null;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        float fill = 1;
        Sprite over;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get => over != null ? over : sprite; set => over = value; }
        public Type type { get; set; }
        // Unity draws fillAmount only on a Filled image, so an image whose fill the code sets is taken as one.
        public float fillAmount { get => fill; set { fill = Mathf.Clamp01(value); if (type == Type.Simple) type = Type.Filled; } }
        internal override string DumpContent() => type == Type.Filled ? "fill " + fill.ToString("0.00", CultureInfo.InvariantCulture) : null;
    }

    public class RawImage : MaskableGraphic { public Texture texture { get; set; } }

    public class FontData { public TextAnchor alignment { get; set; } }

    public class VertexHelper
    {
        readonly List<UIVertex> vs = new List<UIVertex>();
        public void Clear() => vs.Clear();
        public void AddUIVertexQuad(UIVertex[] verts) => vs.AddRange(verts);
    }

    public class BaseMeshEffect : UIBehaviour { }
    public class Shadow : BaseMeshEffect { }
    public class Outline : Shadow { }

    public class LayoutGroup : UIBehaviour { }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing { get; set; } }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { public Vector2 cellSize { get; set; } = new Vector2(100, 100); }

    public class GraphicRaycaster : BaseRaycaster { }
}
