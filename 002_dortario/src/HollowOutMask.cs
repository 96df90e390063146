using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen mask with a hole over its target, so that only the target can be clicked.
/// </summary>
public class HollowOutMask : MaskableGraphic
{
    private RectTransform m_target;

    public void SetTarget(RectTransform target)
    {
        m_target = target;
        SetVerticesDirty();
    }

    /// <summary>
    /// Clicks pass through the hole to the target.
    /// </summary>
    public override bool Raycast(Vector2 sp, Camera eventCamera)
    {
        return m_target == null || !RectTransformUtility.RectangleContainsScreenPoint(m_target, sp, eventCamera);
    }
}
