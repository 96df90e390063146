/*
 * Base for scene-following items that hide offscreen by setting a CanvasGroup's alpha to zero and
 * turning off its raycasts, rather than deactivating objects. Subclasses call base.OnAwake so the
 * group exists before the view callbacks use it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneAutoFollowEntityBase : AutoFollowEntity
{
    private CanvasGroup m_CanvasGroup;

    protected override void OnAwake()
    {
        // Reuses an existing CanvasGroup or adds one.
        m_CanvasGroup = transform.GetOrAddComponent<CanvasGroup>();
    }

    protected override void OnInScreenView()
    {
        m_CanvasGroup.alpha = 1f;
        m_CanvasGroup.blocksRaycasts = true;
    }

    protected override void OnOutScreenView()
    {
        m_CanvasGroup.alpha = 0f;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
