/*
 * Plays the "start" clip on track 0 of this pooled object's SkeletonAnimation, either once with a
 * completion callback, looping, or through PlayInSec with a given number of seconds.
 */
using System;
using Dortario.Framework;
using Spine;
using Spine.Unity;

public class SkeletonAnimationStart : GameObjectPoolItem
{
    private SkeletonAnimation m_SkeletonAnimation;

    public void Play(Action onComplete = null)
    {
        // The component is fetched on the first call of any play method and reused after that.
        if (m_SkeletonAnimation == null)
        {
            m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
        }

        TrackEntry trackEntry = m_SkeletonAnimation.Play("start", 0, false);
        // The callback runs when the track entry completes; a null onComplete is skipped.
        trackEntry.OnComplete(_ => { onComplete?.Invoke(); });
    }

    public void PlayLoop()
    {
        if (m_SkeletonAnimation == null)
        {
            m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
        }

        m_SkeletonAnimation.Play("start", 0, true);
    }

    public void PlayInSec(float sec, Action onComplete = null)
    {
        if (m_SkeletonAnimation == null)
        {
            m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
        }

        TrackEntry trackEntry = m_SkeletonAnimation.PlayInSec("start", sec, 0);
        trackEntry.OnComplete(_ => { onComplete?.Invoke(); });
    }
}
