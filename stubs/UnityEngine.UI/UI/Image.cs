// Stand-in for Unity UI (UnityEngine.UI): Image, RawImage, Text and FontData. They keep what is set on them
// (sprite, fill, texture, text, font data) and report a preferred size for layout; nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get => m_Sprite; set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public float fillAmount { get => m_FillAmount; set { float v = Mathf.Clamp01(value); if (m_FillAmount == v) return; m_FillAmount = v; SetVerticesDirty(); } }
        public override Texture mainTexture => m_Sprite != null ? m_Sprite.texture : null;

        /// <summary>Sizes the rectangle to the sprite's pixel size.</summary>
        public override void SetNativeSize()
        {
            var s = m_Sprite;
            if (s == null || rectTransform == null) return;
            var r = rectTransform;
            r.anchorMax = r.anchorMin;
            r.sizeDelta = s.rect.size;
            SetAllDirty();
        }

        public virtual float minWidth => 0;
        public virtual float minHeight => 0;
        public virtual float preferredWidth => m_Sprite != null ? m_Sprite.rect.width : 0;
        public virtual float preferredHeight => m_Sprite != null ? m_Sprite.rect.height : 0;
        public virtual float flexibleWidth => -1;
        public virtual float flexibleHeight => -1;
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        public Texture texture { get => m_Texture; set { if (m_Texture == value) return; m_Texture = value; SetAllDirty(); } }
        public override Texture mainTexture => m_Texture;
    }

    /// <summary>The font settings of a Text.</summary>
    [Serializable]
    public class FontData
    {
        public int fontSize = 14;
        public float lineSpacing = 1f;
        public bool richText = true;
        public static FontData defaultFontData => new FontData();
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] FontData m_FontData = FontData.defaultFontData;
        [SerializeField] protected string m_Text = string.Empty;
        [NonSerialized] TextGenerator m_TextCache;

        public TextGenerator cachedTextGenerator => m_TextCache ??= new TextGenerator();

        public virtual string text
        {
            get => m_Text;
            set { value ??= string.Empty; if (m_Text == value) return; m_Text = value; SetVerticesDirty(); SetLayoutDirty(); }
        }
        public int fontSize { get => m_FontData.fontSize; set { m_FontData.fontSize = value; SetAllDirty(); } }

        /// <summary>Lays the text out in the generator (lines split at line breaks), the geometry being left empty.</summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            cachedTextGenerator.Populate(Visible(), fontSize);
        }

        string Visible() => m_FontData.richText ? System.Text.RegularExpressions.Regex.Replace(m_Text, "<[^<>]+>", "") : m_Text;

        // Measured as full-width (CJK) characters one font size wide and others half of it.
        public virtual float preferredWidth
        {
            get
            {
                float max = 0;
                foreach (var line in Visible().Split('\n'))
                {
                    float w = 0;
                    foreach (char c in line) w += c >= '\u2E80' ? fontSize : fontSize * 0.5f;
                    max = Math.Max(max, w);
                }
                return max;
            }
        }
        public virtual float preferredHeight => m_Text.Length == 0 ? 0 : Visible().Split('\n').Length * fontSize * m_FontData.lineSpacing;
        public virtual float minWidth => 0;
        public virtual float minHeight => 0;
        public virtual float flexibleWidth => -1;
        public virtual float flexibleHeight => -1;
    }
}
