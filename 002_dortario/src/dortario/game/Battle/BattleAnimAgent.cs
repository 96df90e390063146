/*
 * Wraps a battle character in a pooled presentation object whose awaitable methods let combat
 * logic play movement, attacks, hits, status effects and an optional HP bar. Init binds the
 * character and, when asked, starts loading the HP bar without awaiting it, so the bar can still
 * be null afterwards and each bar access here is null-conditional. GoAnim saves a melee
 * character's start position so BackAnim can return it there; bullet-firing characters only
 * refresh their move animation. Despawn hides effects, clears the character and releases the bar
 * before the pool takes the object back.
 */
using System;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using MoreMountains.Feedbacks;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public class BattleAnimAgent : RecyclableObject
    {
        /// <summary>
        /// Null until the CreateHPBar load finishes, and again after ReleaseHPBar.
        /// </summary>
        protected BattleUnitHPBar_AutoFollow hpBar;
        /// <summary>
        /// Start position saved by GoAnim for melee characters; BackAnim moves back to it, so it is
        /// only meaningful after GoAnim.
        /// </summary>
        protected Vector3        pos;
        public    BattleCharacterBase character { get; protected set; }

        public void Init(BattleCharacterBase characterBase, bool showHPBar)
        {
            this.character = characterBase;

            if (showHPBar)
            {
                // Coroutine() runs the load without awaiting, so Init and OnInit finish before
                // hpBar is assigned.
                CreateHPBar().Coroutine();
            }

            OnInit();
        }

        protected async ETTask CreateHPBar()
        {
            var transform = character.transform;
            // The bar's offset grows with the character's local y scale: at scale 1.5 it sits 3.3
            // units above the character.
            var barEntity = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<BattleUnitHPBar_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/CombatUnitHPBar.prefab",
                transform,float.MaxValue, Vector3.up * 2.2f * transform.localScale.y);
            hpBar = barEntity;
            hpBar.SetProgress(1f, false);
            hpBar.Show(true);
        }

        /// <summary>
        /// Refills and shows the bar for a reused agent; does nothing if the bar has not loaded.
        /// </summary>
        public void Reset()
        {
            hpBar?.SetProgress(1, false);
            hpBar?.Show(true);
        }

        private void ReleaseHPBar()
        {
            hpBar?.Hide();
            hpBar = null;
        }

        protected virtual void OnInit()
        {

        }

        private Vector3 CalMeleeAttackPos(BattleCharacterBase target)
        {
            var targetPos    = target.transform.position;
            var selfPos      = character.transform.position;
            var dir          = (targetPos - selfPos).normalized;
            // Stops 1.5 units short of the target on the line between them and 0.3 lower; self at
            // (0,0,0) and target at (4,0,0) give (2.5,-0.3,0).
            return                        targetPos - dir * 1.5f - new Vector3(0, 0.3f, 0);
        }

        public virtual async ETTask GoAnim(CombatUnit target)
        {
            // Only characters that do not fire bullets walk up to the target.
            if (!character.IsFireBullet)
            {
                pos            = character.transform.position;
                await character.MoveByDuration(CalMeleeAttackPos(target.AnimAgent.character),
                    CombatConst.Duration_Go);
            }
            else
            {
                character.UpdateMoveAnim();
            }
        }

        public virtual async ETTask BackAnim()
        {
            if (!character.IsFireBullet)
            {
                await character.MoveByDuration(pos, CombatConst.Duration_Back);
            }
            else
            {
                character.UpdateMoveAnim();
            }
        }

        public virtual async ETTask AttackAnim(CombatUnit target, Action onHit)
        {
            // Draws the attacker above others while its attack plays, then restores order 0; the
            // skill animations below do the same.
            character.SetSortingOrder(1);
            await character.Attack(target.AnimAgent.character, onHit);
            character.SetSortingOrder(0);
        }

        public virtual async ETTask SkillAttackAnim(CombatUnit target, Action onSkillAttack)
        {
            character.SetSortingOrder(1);
            await character.SkillAttack(target.AnimAgent.character, onSkillAttack);
            character.SetSortingOrder(0);
        }

        public virtual async ETTask SkillHealAnim(Action onSkillHeal)
        {
            character.SetSortingOrder(1);
            await character.SkillHeal(onSkillHeal);
            character.SetSortingOrder(0);
        }

        public virtual async ETTask SkillPoisonAnim(CombatUnit target, Action onSkillPoison)
        {
            character.SetSortingOrder(1);
            await character.SkillPoison(target.AnimAgent.character, onSkillPoison);
            character.SetSortingOrder(0);
        }

        public virtual async ETTask HitAnim()
        {
            await character.Hit();
        }

        public virtual async ETTask DieAnim()
        {
            // The bar is hidden before the death animation so it does not stay over a dying
            // character.
            hpBar?.Show(false);
            await character.Die();
        }

        public virtual async ETTask DodgeAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.Dodge);
            // The fixed 0.2 second pause makes callers that await this wait for the text before
            // the next step.
            await new WaitForSeconds(0.2f);
        }

        public virtual async ETTask CriticalAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.Critical);
            ShowBattleEffect(BattleAttributeEnum.CRIT, false);
            await new WaitForSeconds(0.2f);
        }

        public virtual async ETTask RegenAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.Regen);
            ShowBattleEffect(BattleAttributeEnum.REGEN, false);
            await new WaitForSeconds(0.2f);
        }

        public virtual async ETTask StealAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.LifeSteal);
            ShowBattleEffect(BattleAttributeEnum.STEAL, false);
            await new WaitForSeconds(0.2f);
        }

        public virtual async ETTask StunAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.Stun);
            // Stun and poison effects loop until their reset animations hide them; critical, regen
            // and steal effects play once.
            ShowBattleEffect(BattleAttributeEnum.STUN, true);
            await new WaitForSeconds(0.2f);
        }
        
        public virtual async ETTask StunResetAnim()
        {
            HideBattleEffect(BattleAttributeEnum.STUN);
            await new WaitForSeconds(0.2f);
        }

        public virtual async ETTask PoisonGetAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.Poisoned);
            ShowBattleEffect(BattleAttributeEnum.POISON, true);
            await new WaitForSeconds(0.2f);
        }

        public virtual async ETTask PoisonOutBreakAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.Poisoned);
            await new WaitForSeconds(0.2f);
        }

        public virtual async ETTask PoisonResetAnim()
        {
            HideBattleEffect(BattleAttributeEnum.POISON);
            await new WaitForSeconds(0.2f);
        }

        /// <summary>
        /// No await inside, so this completes at once and callers do not pause for combo text.
        /// </summary>
        public virtual async ETTask ComboAnim()
        {
            ShowTextEffect(BattleTextEffectEnum.Combo);
        }

        public virtual async ETTask HealHPAnim(double value,double curHPProgress)
        {
            ShowHPTextEffect(BattleTextEffectEnum.HPIncrease,value);
            // The bar takes a fraction where 1 is full, as Reset uses; the double is cast to float
            // and the change is animated.
            hpBar?.SetProgress((float)curHPProgress, true);
        }

        public virtual async ETTask ReduceHPAnim(double value,double curHPProgress)
        {
            ShowHPTextEffect(BattleTextEffectEnum.HPReduce, value);
            hpBar?.SetProgress((float)curHPProgress, true);
        }

        public override void OnObjectDespawn()
        {
            // Effects are hidden while the character is still bound, since the line after clears
            // it; the bar is released before the base despawn.
            character.HideAllBattleEffects();
            character = null;
            ReleaseHPBar();
            base.OnObjectDespawn();
        }

        protected void PlayAudio(int audioId)
        {
            // These helpers forward to the bound character, so they need Init first and fail after
            // despawn clears it.
            character.PlayAudio(audioId);
        }

        protected void PlayEffect(EffectEnum effect, Vector3 worldPos)
        {
            character.PlayEffect(effect, worldPos);
        }

        protected void ShowBattleEffect(BattleAttributeEnum attr, bool isLoop, params object[] args)
        {
            character.ShowBattleEffect(attr, isLoop, args);
        }

        protected void HideBattleEffect(BattleAttributeEnum attr)
        {
            character.HideBattleEffect(attr);
        }

        protected void ShowTextEffect(BattleTextEffectEnum effect)
        {
            character.ShowTextEffect(effect);
        }

        protected void ShowHPTextEffect(BattleTextEffectEnum effect, double value)
        {
            character.ShowHPTextEffect(effect, value);
        }
    }
}
