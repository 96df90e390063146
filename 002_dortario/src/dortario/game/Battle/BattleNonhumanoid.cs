/*
 * Drives a non-humanoid battle character that is configured entirely from a monster id. SetData
 * reads the monster type and bullet settings from config. LoadSkin swaps in that monster's
 * skeleton data asset and skin, and ChangeMonster runs the two in sequence. Animation names
 * resolve from the monster id, and some monster types add extra looping animations after showing.
 * Attacks can move the monster onto the target on an "appear" event and return it to the saved
 * spot on "back".
 */
using System;
using ET;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public abstract class BattleNonhumanoid: BattleCharacterBase
    {
        // 怪物的数据
        protected int m_MonsterId;
        protected MonsterType m_MonsterType;
        /// <summary>
        /// Position saved by OnAppear and restored by OnBack while an attack animation plays.
        /// </summary>
        private Vector3 m_BeforeAppearPos;

        public void SetData(int monsterId)
        {
            m_MonsterId = monsterId;
            m_MonsterType = MonsterCfgHelper.GetMonsterType(m_MonsterId);
            IsFireBullet = MonsterCfgHelper.IsMonsterFireBullet(m_MonsterId);
            if (IsFireBullet)
            {
                // As with weapons, m_BulletId is left unchanged for monsters that do not fire
                // bullets.
                m_BulletId = MonsterCfgHelper.GetMonsterBulletId(m_MonsterId);
            }
        }

        public virtual async ETTask ChangeMonster(int monsterId)
        {
            // The same id returns at once with no reload, so this call cannot be used to refresh
            // the current monster's skin.
            if (m_MonsterId == monsterId) return;

            SetData(monsterId);
            await LoadSkin();
        }

        protected override string GetAnimName<T>(T anim)
        {
            return SpineConst.GetAnimName((MonsterAnim)(object)anim, m_MonsterId);
        }

        protected override async ETTask LoadSkin()
        {
            var (dataAssetPath, skinName) = MonsterCfgHelper.GetMonsterSkeletonDataPathAndSkin(m_MonsterId);
            // The bullet fire bone follower is reset before the skeleton data is replaced, and
            // base.LoadSkin runs only after the new asset has finished loading.
            ResetBulletFireBoneFollower();
            await m_SkeletonAnimation.SetDataAssetAsync(dataAssetPath, skinName);
            await base.LoadSkin();
        }

        public override async ETTask OnShow(BattleWorld battleWorld, Vector3 spawnPosition, CharacterDirection direction = CharacterDirection.Right)
        {
            await base.OnShow(battleWorld, spawnPosition, direction);

            //有些怪物还需要播放额外的待机动画
            if (m_MonsterType == MonsterType.Fly)
            {
                // Track 1 keeps this loop separate from the default track used by IdleAnim and the
                // other PlayAnim calls that give no index; the boss case below fills tracks 1 and
                // 2 at once.
                PlayAnim(MonsterAnim.Fly, true, 1);
            }
            else if (m_MonsterType == MonsterType.Dungeon1Boss)
            {
                PlayAnim(MonsterAnim.Fire, true, 1);
                PlayAnim(MonsterAnim.Wings, true, 2);
            }
        }

        protected override async ETTask IdleAnim()
        {
            PlayAnim(MonsterAnim.Idle, true);
        }

        protected override async ETTask MoveAnim()
        {
            PlayAnim(MonsterAnim.Walk, true);
        }

        protected override async ETTask HitAnim()
        {
            var isAnimFinish = false;
            PlayAnimInSec(MonsterAnim.Hit, CombatConst.Duration_Hit).OnComplete((track => { isAnimFinish = true; }));
            await new WaitUntil(() => isAnimFinish);
        }

        protected override async ETTask DieAnim()
        {
            var isAnimFinish = false;
            PlayAnimInSec(MonsterAnim.Die, CombatConst.Duration_Die).OnComplete((track => { isAnimFinish = true; }));
            await new WaitUntil(() => isAnimFinish);
        }

        protected override async ETTask AttackAnim(Vector3 targetPos, Action onAttack)
        {
            var isAnimFinish = false;
            // The events fire while the animation plays: "appear" moves the monster to targetPos,
            // "attack" invokes onAttack, and "back" returns it. The task ends only when the track
            // completes.
            PlayAnimInSec(MonsterAnim.Attack, CombatConst.Duration_Attack)
                    .OnEvent("attack", onAttack)
                    .OnEvent("appear", () => { this.OnAppear(targetPos); })
                    .OnEvent("back", this.OnBack)
                    .OnComplete((track => { isAnimFinish = true; }));
            await new WaitUntil(() => isAnimFinish);
        }

        private void OnAppear(Vector3 targetPos)
        {
            // The position is saved at the moment of the jump, so OnBack returns the monster to
            // exactly where it stood then.
            m_BeforeAppearPos = transform.position;
            transform.position = targetPos;
        }

        private void OnBack()
        {
            transform.position = m_BeforeAppearPos;
        }

        public override async ETTask Hit()
        {
            PlayAudio(AutoPlayTag.MonsterHit);
            await base.Hit();
        }

        public override async ETTask Die()
        {
            PlayAudio(AutoPlayTag.MonsterDeath);
            await base.Die();
        }
    }
}
