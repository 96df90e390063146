/*
 * Extends the player's combat unit with an optional pet. After each of the player's own attacks,
 * the pet may follow up against the same target, either with a chance-based normal attack or, on a
 * fixed count cycle, with its skill. The pet set through SetPet also has its per-turn reset and
 * its despawn driven by the player's.
 */
using Dortario.Framework;
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Dortario.PB;
using ET;

namespace Dortario.Game.Battle
{
    /// <summary>
    /// 角色战斗实体（玩家）
    /// </summary>
    public class CombatUnitCharacter: CombatUnit
    {
        /// <summary>
        /// 正在使用的宠物
        /// </summary>
        public CombatUnitPet pet;

        public void SetPet(CombatUnitPet pet)
        {
            this.pet = pet;
        }

        /// <summary>
        /// 玩家攻击，若玩家携带宠物则会触发宠物攻击
        /// </summary>
        public override async ETTask Attack(CombatUnit target)
        {
            await base.Attack(target);

            // A target killed by the player's own attack gets no pet follow-up, so the pet never
            // strikes a unit that is already dead.
            if(target.IsDie)
                return;

            await PetAttack(target);
        }

        /// <summary>
        /// 宠物攻击
        /// </summary>
        private async ETTask PetAttack(CombatUnit target)
        {
            //没有宠物，不触发
            if (pet == null)
                return;

            //宠物不带技能，按照固定概率触发攻击
            if (pet.IsHasSkill == false)
            {
                if (pet.IsTriggerAttack())
                {
                    await pet.Attack(target);
                }
            }
            //宠物带技能，则根据技能类型触发判定
            else
            {
                // The skill fires when the pet's common attack count is a nonzero multiple of
                // InternalOfSkill. With an interval of 3, counts 3, 6 and 9 use the skill, and
                // every other count, including 0, falls back to the chance-based normal attack
                // below.
                if (pet.CommonAttackCount != 0 && pet.CommonAttackCount % pet.InternalOfSkill == 0)
                {
                    //宠物技能类型特殊功能
                    switch (pet.SkillType)
                    {
                        case (int)SkillTypeEnum.Attack:
                            await pet.SkillAttack(target);
                            break;
                        case (int)SkillTypeEnum.Heal:
                            // The heal is aimed at the player (this), not at the attacked target.
                            await pet.SkillHeal(this);
                            break;
                        case (int)SkillTypeEnum.Poison:
                            await pet.SkillPoison(target);
                            break;
                        default:
                            UnityEngine.Debug.LogError("未处理的技能类型，技能无法触发");
                            break;
                    }
                }
                else
                {
                    //宠物普攻
                    if(pet.IsTriggerAttack())
                    {
                        await pet.Attack(target);
                    }
                }
            }
        }

        public override void ResetAttackCountThisTurn()
        {
            //角色在自身回合内重置日常攻击次数
            base.ResetAttackCountThisTurn();

            //宠物在自身回合内重置日常攻击次数
            if (pet != null)
            {
                pet.ResetAttackCountThisTurn();
            }
        }

        /// <summary>
        /// 角色被回收时，清空自己携带的宠物
        /// </summary>
        public override void OnObjectDespawn()
        {
            // The pet is returned to its pool and the reference cleared before the base despawn
            // runs. A pooled character reused later starts without a pet until SetPet is called
            // again.
            if (pet != null)
            {
                EasyPoolKit.ObjectPoolKit.Despawn(pet);
                pet = null;
            }

            base.OnObjectDespawn();
        }
    }
}
