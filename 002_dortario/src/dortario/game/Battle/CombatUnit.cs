/*
 * A pooled combat participant that holds per-battle state (current HP, stun, poison, attack
 * counters) and applies common attacks, skills, healing and status effects between itself and
 * target units. Most effect methods first change state synchronously in a local function, then
 * await the matching BattleAnimAgent animation only when the battle is not being skipped for this
 * unit's BattleType. SetData must run before any other use, because it assigns Info and AnimAgent
 * and then resets combat data from them. Attack drives the strike loop with dodge, crit, steal,
 * poison, stun and combo rolls, while the skill methods reset CommonAttackCount.
 */
using ET;
using EasyPoolKit;
using UnityEngine;

namespace Dortario.Game.Battle
{
    /// <summary>
    /// 玩家或怪物，战斗作为一个实体，在战斗结束后，不会存在
    /// </summary>
    public class CombatUnit: RecyclableObject
    {
        public BattleType BattleType { get; protected set; }

        public BattleInfo Info { get; protected set; }

        public int SkillType { get; protected set; }
        
        public bool IsHasSkill { get; protected set; }

        public int InternalOfSkill { get; protected set; }
        
        public double SkillDamageRate { get; protected set; }
        
        public double SkillHealRate { get; protected set; }
        
        public double SkillPoisonRate { get; protected set; }

        public BattleAnimAgent AnimAgent { get; protected set; }

        
        public double CurrentHP { get; protected set; }    
        /// <summary>
        /// Fraction of maximum HP left, e.g. 30 of 120 gives 0.25; passed to the HP reduce and heal
        /// animations.
        /// </summary>
        public double CurrentHPPrecent => this.CurrentHP / this.Info.Hp;
        
        /// <summary>
        /// Used by Regen and Steal to return early when no healing can apply.
        /// </summary>
        public bool IsMaxHP => this.CurrentHP >= this.Info.Hp;
        
        /// <summary>
        /// Incremented once per strike in Attack and once per skill use; it halves the combo chance
        /// and caps the strike count, and is cleared only by ResetAttackCountThisTurn or
        /// ResetCombatData.
        /// </summary>
        public int AttackCountThisTurn { get; protected set; }
        
        /// <summary>
        /// Counts common strikes; each skill method sets it back to zero.
        /// </summary>
        public int CommonAttackCount { get; protected set; }
        
        public bool IsStun { get; protected set; }
        
        public bool IsDie { get; protected set; }
        
        public bool IsPoison { get; protected set; }
        
        /// <summary>
        /// Set to 3 by GetPoison and decremented by each PoisonOutbreak.
        /// </summary>
        public int PoisonLeftTurn { get; protected set; }
        

        /// <summary>
        /// Reads the agent's character transform, so it needs AnimAgent to be set, which is not the
        /// case after OnObjectDespawn.
        /// </summary>
        public Vector3 Positon => this.AnimAgent.character.transform.position;
        
        /// <summary>
        /// Evaluated on each access; when true, effects change state without any animation or wait.
        /// </summary>
        protected bool IsSkipBattle => GameEntity.Battle.IsSkipBattle(this.BattleType);



        /// <summary>
        /// Info and AnimAgent are assigned before ResetCombatData because it reads Info.Hp and
        /// resets the agent; OnSetData runs last so subclasses see the reset state.
        /// </summary>
        public void SetData(BattleType battleType, BattleAnimAgent animAgent, BattleInfo info)
        {
            this.BattleType = battleType;
            this.Info = info;
            this.AnimAgent = animAgent;

            this.ResetCombatData();
            
            OnSetData();
        }
        /// <summary>
        /// Subclass hook called at the end of SetData.
        /// </summary>
        protected virtual void OnSetData()
        {

        }

        /// <summary>
        /// Swaps stats without touching CurrentHP, so IsMaxHP and CurrentHPPrecent are then
        /// measured against the new Hp.
        /// </summary>
        public void ChangeBattleInfo(BattleInfo info)
        {
            this.Info = info;
        }

        /// <summary>
        /// 开始攻击一个目标
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual async ETTask Attack(CombatUnit target)
        {
            // Declared outside the loop because the while condition reads isTriggerCombo and the
            // hit callback captures the others.
            bool isTriggerDodge = default;
            bool isTriggerCrit = default;
            double damage = default;
            bool isTriggerPoison = default;
            bool isTriggerStun = default;
            bool isTriggerCombo = default;
            
            if (!this.IsSkipBattle)
            {
                await this.AnimAgent.GoAnim(target);
                await new WaitForSeconds(CombatConst.Duration_Delay_BeforeAttack);
            }

            // Each pass is one strike; the loop repeats only while a combo triggers and the target
            // is still alive.
            do
            {
                this.AttackCountThisTurn++;
                this.CommonAttackCount++;

                // Dodge pits the target's Dodge against this unit's Anti_Dode, whereas crit pits
                // this unit's Crit against the target's Anti_Crit.
                isTriggerDodge = TurnBasedBattleHelper.IsAttributeTrigger(target.Info.Dodge, this.Info.Anti_Dode);
                isTriggerCrit = TurnBasedBattleHelper.IsAttributeTrigger(this.Info.Crit, target.Info.Anti_Crit);
                damage = CalAttackDamage(isTriggerCrit);


                // In skip mode Hit and Steal complete their state changes synchronously before
                // their first await, so target.IsDie is already current when checked below.
                if (this.IsSkipBattle)
                {
                    target.Hit(damage, isTriggerCrit, isTriggerDodge).Coroutine();
                    if (!isTriggerDodge)
                    {
                        this.Steal(damage,
                            TurnBasedBattleHelper.GetAttributeCorrectionValue(this.Info.Steal,
                                target.Info.Anti_Steal)).Coroutine();
                    }
                }
                else
                {
                    // The AttackAnim callback starts the hit and steal; WaitUntil blocks until
                    // they finish so the dodge and death check below sees the updated state.
                    bool isAttackFinish = false;
                    await this.AnimAgent.AttackAnim(target, ()=>
                    {
                        async ETTask AfterHit()
                        {
                            await target.Hit(damage, isTriggerCrit, isTriggerDodge);

                            if (!isTriggerDodge)
                            {
                                // 请注意，偷取的是实际伤害，要排除闪避的
                                await this.Steal(damage,
                                    TurnBasedBattleHelper.GetAttributeCorrectionValue(this.Info.Steal,
                                        target.Info.Anti_Steal));
                            }

                            isAttackFinish = true;
                        }

                        AfterHit().Coroutine();
                    });

                    await new WaitUntil(() => isAttackFinish);
                }

                // A dodge or a kill ends the sequence before any poison, stun or combo roll.
                if (isTriggerDodge || target.IsDie)
                {
                    break;
                }

                // 计算并播放特效
                isTriggerPoison = TurnBasedBattleHelper.IsAttributeTrigger(this.Info.Poison, target.Info.Anti_Poison);
                isTriggerStun = TurnBasedBattleHelper.IsAttributeTrigger(this.Info.Stun, target.Info.Anti_Stun);
                // Combo chance halves with each strike this turn: with Combo 0.4 it is 0.4, 0.2
                // and 0.1 for strikes one, two and three.
                var finalCombo = this.Info.Combo * System.Math.Pow(0.5, this.AttackCountThisTurn - 1);
                // Also capped by strike count: with a maximum of 3, after the third strike
                // AttackCountThisTurn is 3, which is not below 3, so no further combo.
                isTriggerCombo = this.AttackCountThisTurn < CombatConst.GetMaxAttackCountPerTurn()
                                 && TurnBasedBattleHelper.IsAttributeTrigger(finalCombo, target.Info.Anti_Combo);

                if (isTriggerPoison)
                {
                    await target.GetPoison();
                }

                if (isTriggerStun)
                {
                    await target.GetStun();
                }

                if (isTriggerCombo)
                {
                    // Played without awaiting so the next strike starts immediately.
                    this.AnimAgent.ComboAnim().Coroutine();
                }
            } while (isTriggerCombo && !target.IsDie);

            // Only the non-skip path waits and plays the return animation.
            if (!IsSkipBattle)
            {
                await new WaitForSeconds(CombatConst.Duration_Delay_AfterAttack);
                await this.AnimAgent.BackAnim();
            }
        }

            
        /// <summary>
        /// 开始使用技能攻击一个目标
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual async ETTask SkillAttack(CombatUnit target)
        {
            // A skill counts as an attack this turn but resets CommonAttackCount; unlike Attack,
            // this method plays its animations and waits without checking IsSkipBattle.
            this.AttackCountThisTurn++;
            this.CommonAttackCount=0;
            await this.AnimAgent.GoAnim(target);

            await new WaitForSeconds(CombatConst.Duration_Delay_BeforeAttack);

            bool isAttackFinish = false;
            await this.AnimAgent.SkillAttackAnim(target, () =>
            {
                async ETTask AfterHit()
                {
                    // Skill damage bypasses dodge and crit: Atk 100 with SkillDamageRate 1.5 deals
                    // 150.
                    await target.ReduceHp(this.Info.Atk * this.SkillDamageRate);
                    await target.AnimAgent.HitAnim();
                    isAttackFinish = true;
                }

                AfterHit().Coroutine();
            });
            await new WaitUntil(() => isAttackFinish);
            await new WaitForSeconds(CombatConst.Duration_Delay_AfterAttack);

            await this.AnimAgent.BackAnim();
        }


        /// <summary>
        /// 开始使用技能治疗一个目标
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual async ETTask SkillHeal(CombatUnit target)
        {
            // No GoAnim or BackAnim here, so the healer stays in place.
            this.AttackCountThisTurn++;
            this.CommonAttackCount = 0;
            await new WaitForSeconds(CombatConst.Duration_Delay_BeforeAttack);

            bool isHealFinish = false;
            await this.AnimAgent.SkillHealAnim(() =>
            {
                async ETTask AfterHit()
                {
                    // HealHp caps the amount at the target's missing HP.
                    await target.HealHp(this.Info.Atk * this.SkillHealRate);
                    await target.AnimAgent.RegenAnim();
                    isHealFinish = true;
                }
                AfterHit().Coroutine();
            });
            await new WaitUntil(() => isHealFinish);
            await new WaitForSeconds(CombatConst.Duration_Delay_AfterAttack);
        }

        
        /// <summary>
        /// 开始使用技能施毒一个目标
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual async ETTask SkillPoison(CombatUnit target)
        {
            // Deals the same Atk times SkillDamageRate damage as SkillAttack, plus a poison roll.
            this.AttackCountThisTurn++;
            this.CommonAttackCount=0;
            await this.AnimAgent.GoAnim(target);

            await new WaitForSeconds(CombatConst.Duration_Delay_BeforeAttack);

            bool isAttackFinish = false;
            await this.AnimAgent.SkillPoisonAnim(target, () =>
            {
                async ETTask AfterHit()
                {
                    await target.ReduceHp(this.Info.Atk * this.SkillDamageRate);
                    await target.AnimAgent.HitAnim();
                    // Poison applies when SkillPoisonRate is greater than the random draw, e.g. a
                    // rate of 0.3 poisons when the draw is below 0.3.
                    if (this.SkillPoisonRate > RandomUtils.GetRandomDouble())
                    {
                        await target.GetPoison();
                    }

                    isAttackFinish = true;
                }

                AfterHit().Coroutine();
            });
            // BackAnim is awaited before waiting for the hit to finish, so the return can begin
            // while the hit animation is still pending.
            await this.AnimAgent.BackAnim();
            await new WaitUntil(() => isAttackFinish);
            await new WaitForSeconds(CombatConst.Duration_Delay_AfterAttack);
        }

        /// <summary>
        /// 按目标的抗回复属性修正后为自身回复生命
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual async ETTask Regen(CombatUnit target)
        {
            // Regen uses this unit's Regen reduced by the given unit's Anti_Regen; nothing happens
            // at full HP or when the corrected value is zero or less.
            if (this.IsMaxHP)
            {
                return;
            }
            var correctionRegen = TurnBasedBattleHelper.GetAttributeCorrectionValue(this.Info.Regen, target.Info.Anti_Regen);
            if (correctionRegen <= 0)
            {
                return;
            }

            void AfterRegen()
            {
                // Regen is a percentage of maximum HP: Hp 200 with correction 5 restores 10, then
                // HealHp caps it at the missing HP.
                var regen = this.Info.Hp * correctionRegen/100;
                this.HealHp(regen).Coroutine();
            }
            AfterRegen();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.RegenAnim();
            // The pause shrinks with battle speed: speed 2 gives 0.25 seconds.
            await new WaitForSeconds(0.5f/GameEntity.Battle.BattleSpeed);
        }
        
        /// <summary>
        /// 开始使用技能治疗一个目标
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual async ETTask Cure(CombatUnit target)
        {
            // Heals the target directly, capped at its missing HP: Atk 50, SkillHealRate 2 and
            // target 80/100 gives min(100, 20) = 20; this path does not check IsSkipBattle.
            var heal = System.Math.Min(this.Info.Atk * this.SkillHealRate, target.Info.Hp - target.CurrentHP);
            target.CurrentHP += heal;

            await target.AnimAgent.HealHPAnim(heal, target.CurrentHPPrecent);
            await target.AnimAgent.RegenAnim();
            await new WaitForSeconds(0.5f/GameEntity.Battle.BattleSpeed);
        }

        /// <summary>
        /// Counts down the poison and then takes a tenth of current HP, e.g. 150 loses 15; because
        /// the loss is proportional to current HP, this alone never brings a positive CurrentHP to
        /// zero.
        /// </summary>
        public virtual async ETTask PoisonOutbreak()
        {
            void AfterPoisonOutbreak()
            {
                // The counter drops before the damage, so with the 3 turns set by GetPoison the
                // third outbreak clears IsPoison but still deals its damage.
                this.ReducePoisonLeftTurnAndTryResetPoison();

                var reduceHp = this.CurrentHP * 10 / 100;
                
                this.ReduceHp(reduceHp).Coroutine();
            }
            AfterPoisonOutbreak();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.PoisonOutBreakAnim();
            await new WaitForSeconds(0.5f/GameEntity.Battle.BattleSpeed);
        }
        
        /// <summary>
        /// Heals this unit by a percentage of the damage dealt: damage 100 with a corrected rate of
        /// 20 heals 20; it does nothing when the rate is zero or less or HP is full.
        /// </summary>
        protected virtual async ETTask Steal(double damage, double correctionStealRate)
        {
            void AfterSteal()
            {
                var heal = damage * correctionStealRate / 100;
                this.HealHp(heal).Coroutine();
            }

            if (correctionStealRate <= 0)
            {
                return;
            }

            if (this.IsMaxHP)
            {
                return;
            }

            AfterSteal();
            
            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.StealAnim();
        }

        /// <summary>
        /// HP is reduced first unless dodged, so by the time the animations run IsDie already
        /// reflects this hit.
        /// </summary>
        public virtual async ETTask Hit(double damage, bool isCrit, bool isDodge)
        {
            void AfterHit()
            {
                if (isDodge)
                {
                    return;
                }

                this.ReduceHp(damage).Coroutine();
            }

            AfterHit();

            if (this.IsSkipBattle)
            {
                return;
            }

            if (isDodge)
            {
                await this.AnimAgent.DodgeAnim();
            }
            else
            {
                if (isCrit)
                {
                    // Fired without awaiting so it overlaps the hit animation.
                    this.AnimAgent.CriticalAnim().Coroutine();
                }
                
                // A unit killed by this hit skips the hit animation because ReduceHp has already
                // started Die.
                if (!this.IsDie)
                {
                    await this.AnimAgent.HitAnim();
                }
            }
        }
        
        /// <summary>
        /// Changes no state; only plays the dodge animation when the battle is not skipped.
        /// </summary>
        public virtual async ETTask Dodge()
        {
            void AfterDodge()
            {
            }
            AfterDodge();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.DodgeAnim();
        }


        /// <summary>
        /// Crit doubles Atk: 80 becomes 160.
        /// </summary>
        protected double CalAttackDamage(bool isCrit)
        {
            var damage = this.Info.Atk;
            if (isCrit)
            {
                damage *= 2;
            }

            return damage;
        }
        
        /// <summary>
        /// IsDie is set before any await so callers checking it right after ReduceHp see the death.
        /// </summary>
        protected virtual async ETTask Die()
        {
            void AfterDie()
            {
                this.IsDie = true;
            }
            AfterDie();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.DieAnim();
        }

        /// <summary>
        /// Sets the stun flag; ResetStun clears it.
        /// </summary>
        public async ETTask GetStun()
        {
            void AfterGetStun()
            {
                this.IsStun = true;
            }
            AfterGetStun();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.StunAnim();
        }
        
        public async ETTask ResetStun()
        {
            void AfterResetStun()
            {
                this.IsStun = false;
            }
            AfterResetStun();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.StunResetAnim();
        }

        /// <summary>
        /// Must be called between turns; otherwise the next Attack keeps counting from the previous
        /// value, which lowers the combo chance and reaches the strike cap sooner.
        /// </summary>
        public virtual void ResetAttackCountThisTurn()
        {
            this.AttackCountThisTurn = 0;
        }

        /// <summary>
        /// CurrentHP is not clamped and can go negative; every call that leaves it at or below zero
        /// calls Die.
        /// </summary>
        public virtual async ETTask ReduceHp(double damage)
        {
            void AfterReduceHp()
            {
                this.CurrentHP -= damage;

                if (CurrentHP <= 0)
                {
                    this.Die().Coroutine();
                }
            }
            AfterReduceHp();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.ReduceHPAnim(damage, this.CurrentHPPrecent);
        }
        /// <summary>
        /// Heal is clamped to the missing HP before applying: Hp 100, current 90 and heal 25 gives
        /// 10, and the clamped value is what the animation shows.
        /// </summary>
        public virtual async ETTask HealHp(double heal)
        {
            void AfterHealHp()
            {
                heal = System.Math.Min(heal, this.Info.Hp - this.CurrentHP);
                this.CurrentHP += heal;
            }
            AfterHealHp();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.HealHPAnim(heal, this.CurrentHPPrecent);
        }

        public async ETTask GetPoison()
        {
            void AfterGetPoison()
            {
                this.IsPoison = true;
                // A repeated poisoning resets the counter to 3 rather than adding turns.
                this.PoisonLeftTurn = 3;
            }

            AfterGetPoison();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.PoisonGetAnim();
        }

        protected void ReducePoisonLeftTurnAndTryResetPoison()
        {
            this.PoisonLeftTurn--;
            
            if (this.PoisonLeftTurn <= 0)
            {
                this.ResetPoison().Coroutine();
            }
        }

        public async ETTask ResetPoison()
        {
            void AfterResetPoison()
            {
                this.IsPoison = false;
            }
            AfterResetPoison();

            if (this.IsSkipBattle)
            {
                return;
            }
            await this.AnimAgent.PoisonResetAnim();
        }

        /// <summary>
        /// Restores full HP from Info and clears all statuses and counters, so Info and AnimAgent
        /// must already be set.
        /// </summary>
        public void ResetCombatData()
        {
            this.CurrentHP = this.Info.Hp;
            this.IsStun = false;
            this.IsDie = false;
            this.IsPoison = false;
            this.PoisonLeftTurn = 0;
            this.AttackCountThisTurn = 0;
            this.CommonAttackCount = 0;
            
            this.AnimAgent.Reset();
            
            OnResetCombatData();
        }

        protected virtual void OnResetCombatData()
        {

        }

        /// <summary>
        /// Returns the agent to the pool and clears the reference before the base despawn; SetData
        /// must assign a new agent before the unit is used again.
        /// </summary>
        public override void OnObjectDespawn()
        {
            ObjectPoolKit.Despawn(this.AnimAgent);
            this.AnimAgent = default;
            base.OnObjectDespawn();
        }
    }
}
