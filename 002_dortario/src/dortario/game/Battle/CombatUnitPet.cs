/*
 * Loads a pet's combat settings from config when its data is set: its chance to attack and, for
 * pets with a skill, the skill's type, interval and rate. The rate is looked up by the pet config
 * ID and the quality of the pet the player is currently using. CombatUnitCharacter reads these
 * values to choose between a normal attack and a skill on each of the player's attacks.
 */
using ET;
using EasyPoolKit;
using Dortario.PB;

namespace Dortario.Game.Battle
{
    public class CombatUnitPet : CombatUnit
    {
        private int attackProbability;

        protected override void OnSetData()
        {
            BattlePet battleCharacter = (BattlePet)AnimAgent.character;
            Data_Pet petCfgData = PetCfgHelper.GetPetCfg(battleCharacter.PetId);
            attackProbability = petCfgData.AttackProbability;

            //宠物本身不带技能，以平常状态运行
            if (petCfgData.HasSkill == false || petCfgData.SkillType == (int)SkillTypeEnum.None)
            {
                IsHasSkill = false;
            }
            else
            {
                IsHasSkill = true;

                InternalOfSkill = petCfgData.IntervalCountOfSkill;
                SkillType = petCfgData.SkillType;

                int petUID = GameEntity.DataCtrl.Pet.UsingPetUid;
                Pet petData = GameEntity.DataCtrl.Pet.GetPetByUid(petUID);

                switch (petCfgData.SkillType)
                {
                    case (int)SkillTypeEnum.Attack:
                        Data_Pet_SkillAttack petSkillAttackCfgData = PetCfgHelper.GetPetSkillAttackCfg(petCfgData.Id, petData.Quality);
                        SkillDamageRate = petSkillAttackCfgData.SkillDamageRate;
                        break;
                    case (int)SkillTypeEnum.Heal:
                        Data_Pet_SkillHeal petSkillHealCfgData = PetCfgHelper.GetPetSkillHealCfg(petCfgData.Id, petData.Quality);
                        SkillHealRate = petSkillHealCfgData.SkillHealRate;
                        break;
                    // Poison needs both a damage rate, taken from the attack-skill table, and a
                    // poison rate from its own table.
                    case (int)SkillTypeEnum.Poison:
                        Data_Pet_SkillAttack petSkillPoisonCfgData1 = PetCfgHelper.GetPetSkillAttackCfg(petCfgData.Id, petData.Quality);
                        SkillDamageRate = petSkillPoisonCfgData1.SkillDamageRate;

                        Data_Pet_SkillPoison petSkillPoisonCfgData2 = PetCfgHelper.GetPetSkillPoisonCfg(petCfgData.Id, petData.Quality);
                        SkillPoisonRate = petSkillPoisonCfgData2.SkillPoisonRate;
                        break;
                    default:
                        UnityEngine.Debug.LogError("未处理的技能类型，技能无法触发");
                        break;
                }
            }
        }

        /// <summary>
        /// 触发宠物攻击
        /// </summary>
        public bool IsTriggerAttack()
        {
            // With no opposing value, the chance is attackProbability clamped to 0..100 and
            // compared against a random roll. A probability of 30 fires whenever the roll is below
            // 30, and 0 or less never fires.
            return TurnBasedBattleHelper.IsAttributeTrigger(attackProbability, 0);
        }
    }
}
