/*
 * Pooled Spine effect: taking it from the pool reinitializes the skeleton, PlayAnim shows it and
 * plays the clip named by GetAnimName, and returning it to the pool stops it, hides it and
 * reparents it under the pool object.
 */
using Dortario.Framework;
using ET;
using Spine.Unity;
using UnityEngine;
using Spine;
using Dortario.PB;
using DarkRoom.Game;
namespace Dortario.Game.Battle
{
    public class BattleEffect : GameObjectPoolItem
    {
        protected SkeletonAnimation m_SkeletonAnim;
        protected const string AnimName_Default = "start";

        void Awake()
        {
            m_SkeletonAnim = GetComponentInChildren<SkeletonAnimation>();
        }

        protected override void OnBeginUse()
        {
            base.OnBeginUse();
            m_SkeletonAnim.Initialize(true);
        }
        
        public virtual void PlayAnim(bool isLoop, params object[] args)
        {
            m_SkeletonAnim.SetActive(true);
            var anim = m_SkeletonAnim.Play(GetAnimName(), isLoop: isLoop);
            if (!isLoop)
            {
                // Only one-shot plays hide themselves when finished; looping plays stay visible
                // until StopAnim or pool release.
                anim.OnComplete(_ =>
                {
                    StopAnim();
                });
            }
        }
        
        public void StopAnim()
        {
            m_SkeletonAnim.Stop();
            m_SkeletonAnim.SetActive(false);
        }

        /// <summary>
        /// Override point for subclasses to choose the clip.
        /// </summary>
        protected virtual string GetAnimName()
        {
            return AnimName_Default;
        }
        
        protected override void OnEndUse()
        {
            StopAnim();
            transform.SetParent(GameEntity.GameObjectPool.transform);
            base.OnEndUse();
        }
        
    }
}
