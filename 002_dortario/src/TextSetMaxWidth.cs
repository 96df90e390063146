/*
 * Keeps a Text element within MaxWidth in one of two ways. LineFeed fixes the rect width and lets
 * the text wrap while the ContentSizeFitter sizes the height. ControlFontSize lets layout size the
 * width and shrinks the font until the text fits. UIFit runs on enable, on setting changes and
 * whenever the Text marks its vertices dirty, and it switches the optional parent layout groups to
 * match the mode.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Text))]
[RequireComponent(typeof(ContentSizeFitter))]
public class TextSetMaxWidth : MonoBehaviour
{
    RectTransform rect;
    Text text;
    ContentSizeFitter sizeFitter;
    public VerticalLayoutGroup verticalLayoutGroup;
    public HorizontalLayoutGroup horizontalLayoutGroup;
    [SerializeField]
    public float MaxWidth;
    public TextFitMode FitMode;
    void Awake()
    {
        rect = transform as RectTransform;
        text = transform.GetComponent<Text>();
        // Paired with the unregister in OnDestroy so the Text keeps no callback to a destroyed
        // component.
        text.RegisterDirtyVerticesCallback(UIFit);
        sizeFitter = transform.GetComponent<ContentSizeFitter>();
    }
    private void OnDestroy()
    {
        text.UnregisterDirtyVerticesCallback(UIFit);
    }
    public void SetMaxWidth(float maxWidth)
    {
        MaxWidth = maxWidth;
        UIFit();
    }
    public void ChangeFitMode(TextFitMode newFitMode)
    {
        // Reruns the fit only when the mode actually changes.
        if (FitMode != newFitMode)
        {
            FitMode = newFitMode;
            UIFit();
        }
    }
    void OnEnable()
    {
        UIFit();
    }
    void UIFit()
    {
        if (FitMode == TextFitMode.LineFeed)
        {
            if (verticalLayoutGroup)
                verticalLayoutGroup.childControlWidth = false;
            if (horizontalLayoutGroup)
                horizontalLayoutGroup.childControlWidth = false;
            if (sizeFitter)
            {
                sizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            }

            // Example: a preferred width of 500 with MaxWidth 300 sets the width to 300 and the
            // text wraps, while a preferred width of 200 sets 200. MaxWidth 0 always uses the
            // preferred width.
            if (MaxWidth > 0 && text.preferredWidth > MaxWidth)
            {
                rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, MaxWidth);
            }
            else
            {
                rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, text.preferredWidth);
            }
        }
        else if (FitMode == TextFitMode.ControlFontSize)
        {
            if (verticalLayoutGroup)
                verticalLayoutGroup.childControlWidth = true;
            if (horizontalLayoutGroup)
                horizontalLayoutGroup.childControlWidth = true;
            if (sizeFitter)
                sizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            while (MaxWidth > 0 && text.preferredWidth > MaxWidth && text.fontSize > 2)
            {
                // The font shrinks in steps of 2 until the preferred width fits or the size cannot drop further.
                text.fontSize -= 2;
            }
            // Rebuilding now applies the new font size to the layout at once instead of at the
            // next layout pass.
            LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
        }
    }
    public enum TextFitMode
    {
        /// <summary>
        /// rect宽度不超过MaxWidth,文字溢出自动换行
        /// </summary>
        LineFeed,
        /// <summary>
        /// 宽度变化控制字体大小直到小于MaxWidth(使用原版LayoutGroup)
        /// </summary>
        ControlFontSize
    }
}
