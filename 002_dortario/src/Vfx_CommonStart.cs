/*
 * Plays the Spine "start" animation once on track 0 each time it is shown. If given an event name
 * and an Action, it hooks that callback to the named event of this play.
 */
using Spine.Unity;
using UnityEngine;

public class Vfx_CommonStart : EffectController
{
    private SkeletonAnimation m_SkeletonAnimation;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();

        // Re-read each time the item is taken from the pool.
        m_SkeletonAnimation = transform.GetComponent<SkeletonAnimation>();
    }

    public override void OnShow(object[] paramsArray)
    {
        var entry = m_SkeletonAnimation.Play("start", 0, false);
        
        // With fewer than two params, the animation still plays but no callback is hooked.
        if (paramsArray == null || paramsArray.Length < 2)
        {
            return;
        }

        if (paramsArray[0] is string eventName)
        {
            if (paramsArray[1] is System.Action callback)
            {
                entry.OnEvent(eventName, callback);
            }
        }
    }
}
