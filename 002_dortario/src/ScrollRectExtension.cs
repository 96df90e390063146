/*
 * Scrolls a ScrollRect so an item lines up with the viewport, either at once or through a DOTween
 * tween. Both centers are converted into the scroll rect's local axes, their difference becomes a
 * normalized scroll delta, and the result is clamped to 0..1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class ScrollRectExtension
{
    public static void JumpTo(this ScrollRect scrollRect, RectTransform item, float duration = 0.8f)
    {
        RectTransform viewport = scrollRect.viewport;
        RectTransform content = scrollRect.content;
        // The layout is rebuilt first so that content and item sizes are current.
        LayoutRebuilder.ForceRebuildLayoutImmediate(content);
        Vector3 itemPos =
            scrollRect.GetComponent<RectTransform>()
                .InverseTransformVector(m_convertLocalPosToWorldPos(item));
        Vector3 viewPos =
            scrollRect.GetComponent<RectTransform>()
                .InverseTransformVector(m_convertLocalPosToWorldPos(viewport));
        Vector3 offset = viewPos - itemPos;
        offset.z = 0;
        // Dividing by the scrollable range gives normalized units: content height 1000 in a 400
        // viewport with an offset of 300 gives 0.5.
        Vector2 normal = new Vector2(offset.x / (content.rect.width - viewport.rect.width),
            offset.y / (content.rect.height - viewport.rect.height));
        normal = scrollRect.normalizedPosition - normal;
        normal.x = Mathf.Clamp01(normal.x);
        normal.y = Mathf.Clamp01(normal.y);
        if (duration <= 0)
        {
            scrollRect.normalizedPosition = normal;
            return;
        }

        DOTween.To(() => scrollRect.normalizedPosition, x => scrollRect.normalizedPosition = x, normal, duration);
    }

    /// <summary>
    /// Gives the world position of the rect's center. With pivot (0,1) and size 100x40, the offset
    /// from the pivot is (50,-20).
    /// </summary>
    private static Vector3 m_convertLocalPosToWorldPos(RectTransform target)
    {
        Vector3 pivotOffset = new Vector3((0.5f - target.pivot.x) * target.rect.size.x,
            (0.5f - target.pivot.y) * target.rect.size.y, 0);
        Vector3 localPos = target.localPosition + pivotOffset;
        return target.parent.TransformPoint(localPos);
    }
}
