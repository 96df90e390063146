/*
 * Resizes its own RectTransform to the preferred width and height that LayoutUtility reports,
 * capping each axis at MaxWidth or MaxHeight when those are above 0. Enabling the object or
 * changing its dimensions marks its layout for rebuild, and Unity's layout system then calls
 * SetLayoutHorizontal and SetLayoutVertical.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyContentSizeFitter : MonoBehaviour, ILayoutSelfController
{
    [Header("最大宽度,0不限制")]
    public int MaxWidth;
    [Header("最大高度,0不限制")]
    public int MaxHeight;
    RectTransform rect;

    private void Awake()
    {
        rect = GetComponent<RectTransform>();
    }

    private void OnEnable()
    {
        SetDirty();
    }

    private void OnDisable()
    {
        SetDirty();
    }

    private void OnRectTransformDimensionsChange()
    {
        SetDirty();
    }

    public void SetLayoutHorizontal()
    {
        if (rect == null) return;

        float preferredWidth = LayoutUtility.GetPreferredWidth(rect);
        // Example: a preferred width of 300 with MaxWidth 200 gives 200, while MaxWidth 0 keeps
        // 300.
        float targetWidth = MaxWidth > 0 ? Mathf.Min(preferredWidth, MaxWidth) : preferredWidth;

        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, targetWidth);
    }

    public void SetLayoutVertical()
    {
        // Does nothing until Awake has cached the RectTransform.
        if (rect == null) return;

        float preferredHeight = LayoutUtility.GetPreferredHeight(rect);
        float targetHeight = MaxHeight > 0 ? Mathf.Min(preferredHeight, MaxHeight) : preferredHeight;

        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, targetHeight);
    }

    // 辅助方法：标记布局重建
    private void SetDirty()
    {
        if (!isActiveAndEnabled) return;
        LayoutRebuilder.MarkLayoutForRebuild(rect);
    }
}
