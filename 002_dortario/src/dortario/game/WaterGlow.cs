/*
 * Layers two Spine water animations. "water_01" loops on track 0, while "water_02" plays once on
 * track 1. After each play ends, "water_02" replays following a random 1 to 3 s pause, chaining
 * through OnSpineComplete indefinitely.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using AnimationState = Spine.AnimationState;

namespace Dortario.Game
{
    public class WaterGlow : MonoBehaviour
    {
        private SkeletonAnimation m_SkeletonAnimation;

        private void Start()
        {
            m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
            m_SkeletonAnimation.Play("water_01", 0, true);
            m_SkeletonAnimation.Play("water_02", 1, false).OnComplete(OnSpineComplete);
        }

        private void OnSpineComplete(TrackEntry a)
        {
            var waitTimer = Random.Range(1f, 3f);
            GameEntity.TimerCtrl.Delay(waitTimer, () =>
            {
                // The delay can outlast the component. Unity's null comparison ends the chain once
                // the component is destroyed.
                if (m_SkeletonAnimation == null)
                {
                    return;
                }
                m_SkeletonAnimation.Play("water_02", 1, false).OnComplete(OnSpineComplete);
            });
        }
    }
}
