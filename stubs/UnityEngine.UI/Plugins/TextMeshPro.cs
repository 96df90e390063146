// Stand-in for TextMeshPro (TMPro) and RTLTMPro: the UI text components the code names (TextMeshProUGUI, as an alias
// target; RTLTextMeshPro, as a field type). They keep their text; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        [SerializeField] protected string m_text = string.Empty;
        public virtual string text { get => m_text; set { value ??= string.Empty; if (m_text == value) return; m_text = value; SetVerticesDirty(); SetLayoutDirty(); } }
    }
}

namespace RTLTMPro
{
    public class RTLTextMeshPro : TMPro.TextMeshProUGUI { }
}
