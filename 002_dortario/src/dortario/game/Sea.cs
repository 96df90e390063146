/*
 * Loops the "water_big" Spine animation on track 0, starting when the component first runs.
 */
using Spine.Unity;
using UnityEngine;

namespace Dortario.Game
{
    public class Sea : MonoBehaviour
    {
        private SkeletonAnimation m_SkeletonAnimation;

        private void Start()
        {
            m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
            m_SkeletonAnimation.Play("water_big", 0, true);
        }
    }
}
