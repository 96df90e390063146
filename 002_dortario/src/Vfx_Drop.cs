/*
 * Shows a sprite by path on the first child and plays the Spine "start" animation once. When the
 * animation completes, the callback receives that child's world position.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;

public class Vfx_Drop : EffectController
{
    private SkeletonAnimation m_SkeletonAnimation;
    private SpriteRenderer m_SpriteRenderer;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();

        m_SkeletonAnimation = transform.GetComponent<SkeletonAnimation>();
        m_SpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    public override void OnShow(object[] paramsArray)
    {
        // Needs at least two params; a null or shorter array throws here.
        var spritePath = paramsArray[0] as string;
        var onComplete = paramsArray[1] as UnityAction<Vector3>;

        m_SpriteRenderer.SetSpritePath(spritePath);

        m_SkeletonAnimation.Play("start", 0, false).OnComplete((_) =>
        {
            // The position is read when the animation completes, not when the effect is shown.
            onComplete?.Invoke(m_SpriteRenderer.transform.position);
        });
    }
}
