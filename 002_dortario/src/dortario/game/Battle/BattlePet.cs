/*
 * Pet unit that fights beside a BattlePlayer: its pet id is mapped through pet config to a monster
 * id for the base monster logic, it takes its owner's direction, and its skill animations finish
 * only when the played clip completes.
 */
using System;
using System.Runtime.CompilerServices;
using DarkRoom.Game;
using ET;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public class BattlePet: BattleNonhumanoid
    {
        protected int m_PetId;

        public BattlePlayer m_Owner { get; protected set; }
        public int PetId { get { return m_PetId; } }

        public void SetData(int petId)
        {
            m_PetId = petId;
            Data_Pet petData = PetCfgHelper.GetPetCfg(m_PetId);
            base.SetData(petData.MonsterId);
        }

        public void SetOwner(BattlePlayer player)
        {
            m_Owner = player;
            base.Direction = player.Direction;
        }

        public override async ETTask ChangeMonster(int petId)
        {
            m_PetId = petId;
            // Base is handed the mapped monster id, then SetData reapplies the pet config for the
            // new id.
            await base.ChangeMonster(PetCfgHelper.GetPetMonsterId(m_PetId));
            SetData(petId);
        }

        protected override async ETTask SkillAttackAnim(System.Action onSkillAttack)
        {
            bool isAnimFinish = false;
            // The callback fires on the clip's "start" event; the task waits on a flag set by
            // OnComplete, so it ends only after the whole clip completes.
            PlayAnimInSec(MonsterAnim.Skill, CombatConst.Duration_Skill)
                .OnEvent("start", onSkillAttack)
                .OnComplete(_ => { isAnimFinish = true; });
            await new WaitUntil(() => isAnimFinish);
        }

        protected override async ETTask SkillHealAnim(System.Action onSkillHeal)
        {
            bool isAnimFinish = false;
            PlayAnimInSec(MonsterAnim.Put, CombatConst.Duration_Skill)
                .OnEvent("put", onSkillHeal)
                .OnComplete(_ => { isAnimFinish = true; });
            await new WaitUntil(() => isAnimFinish);
        }

        protected override async ETTask SkillPoisonAnim(System.Action onSkillHeal)
        {
            bool isAnimFinish = false;
            // Poison reuses the Skill clip but triggers on the "attack" event.
            PlayAnimInSec(MonsterAnim.Skill, CombatConst.Duration_Skill)
                .OnEvent("attack", onSkillHeal)
                .OnComplete(_ => { isAnimFinish = true; });
            await new WaitUntil(() => isAnimFinish);
        }
    }
}
