/*
 * Runs the same stacked-HP-bar boss logic as the dungeon boss, but every bar lookup is keyed by
 * the world boss activity currently held in the player's data. Damage is totalled across bars, and
 * emptying a bar switches to the next bar's HP and battle info. Die marks the world boss combat as
 * dead.
 */
using System;
using Dortario.PB;
using ET;

namespace Dortario.Game.Battle
{
    public class CombatUnitWorldBoss : CombatUnit
    {
        /// <summary>
        /// Evaluated on every use rather than stored, so bar lookups follow whatever activity ID
        /// the data holds at that moment.
        /// </summary>
        private int activityID => GameEntity.DataCtrl.WorldBoss.CurActivityId;
        /// <summary>
        /// 累计的受到伤害数值
        /// </summary>
        public double TotalDamageReceived { get; private set; }
        /// <summary>
        /// 当前血条ID
        /// </summary>
        public int HPBarID { get; private set; }

        protected override void OnResetCombatData()
        {
            TotalDamageReceived = 0;
            HPBarID = 1;
        }

        public override async ETTask ReduceHp(double damage)
        {
            TotalDamageReceived += damage;
            CurrentHP -= damage;

            //跳过战斗，不播放表现 UI，减少更新次数
            if (!IsSkipBattle)
                await AnimAgent.ReduceHPAnim(damage, CurrentHPPrecent);

            //当前血量小于等于0，需要依次扣除已玩家输出的数值血量，如果玩家输出的伤害数值超过其所有血量，则按照最后一个血条计算。
            if (CurrentHP <= 0)
            {
                //如果已经是最后一个血条了就直接死亡
                if (WorldBossCfgHelper.IsBossMaxHPBarID(activityID, HPBarID))
                {
                    await Die();
                }
                else
                {
                    //下一个血条
                    GetNewHPBarIDAndBattleInfo(CurrentHP);

                    //血量扣除后如果还是小于等于0，则直接死亡。策划保证血条血量各不相同。
                    if (CurrentHP <= 0)
                    {
                        await Die();
                    }
                }
            }

            //世界Boss 血量变化
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Battle_BossHP_Change", HPBarID, CurrentHPPrecent));
        }

        /// <summary>
        /// 根据当前血条ID和血量，计算下一个血条ID和血量
        /// </summary>
        private void GetNewHPBarIDAndBattleInfo(double currentHP)
        {
            //计算下一个血条ID和血量
            (int nextHPBarID, double remainHP) = WorldBossCfgHelper.GetNextHPBarIDAndHP(activityID, HPBarID, currentHP);
            //获取下一个血条战斗信息
            BattleInfo nextBattleInfo = WorldBossCfgHelper.GetBossBattleInfo(activityID, nextHPBarID);

            HPBarID = nextHPBarID;
            CurrentHP = remainHP;
            Info = nextBattleInfo;
        }

        protected override async ETTask Die()
        {
            // Setting IsDie is what lets the turn helper's death check end the battle as a player
            // win.
            IsDie = true;

            //世界Boss设置战斗死亡
            GameEntity.WorldBoss.SetBossCombatIsDie(true);
        }
    }
}
