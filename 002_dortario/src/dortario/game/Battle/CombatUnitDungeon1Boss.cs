/*
 * Models a boss with several stacked HP bars. Each hit adds to a running damage total and lowers
 * the current bar. Emptying a bar switches to the next bar's HP and battle info instead of dying,
 * until the last bar is emptied. OnResetCombatData returns the boss to bar 1 with no recorded
 * damage, and Die marks the dungeon's combat as dead.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Dortario.Framework;
using Dortario.PB;
using ET;

namespace Dortario.Game.Battle
{
    public class CombatUnitDungeon1Boss: CombatUnit
    {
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
            // When a hit overflows the bar, the negative CurrentHP left here is passed to the
            // next-bar lookup, which returns the HP the next bar starts with.
            CurrentHP -= damage;

            //跳过战斗，不播放表现 UI，减少更新次数
            if (!IsSkipBattle)
                await AnimAgent.ReduceHPAnim(damage, CurrentHPPrecent);

            //当前血量小于等于0，需要依次扣除已玩家输出的数值血量，如果玩家输出的伤害数值超过其所有血量，则按照最后一个血条计算。
            if (CurrentHP <= 0)
            {
                //如果已经是最后一个血条了就直接死亡
                if (DungeonCfgHelper.IsDungeon1MaxHPBarID(HPBarID))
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

            //副本1Boss 血量变化
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Battle_BossHP_Change", HPBarID, CurrentHPPrecent));
        }

        /// <summary>
        /// 根据当前血条ID和血量，计算下一个血条ID和血量
        /// </summary>
        private void GetNewHPBarIDAndBattleInfo(double currentHP)
        {
            //计算下一个血条ID和血量
            (int nextHPBarID, double remainHP) = DungeonCfgHelper.GetNextHPBarIDAndHP(HPBarID, currentHP);
            //获取下一个血条战斗信息
            BattleInfo nextBattleInfo = DungeonCfgHelper.GetDungeon1BossBattleInfo(nextHPBarID);

            HPBarID = nextHPBarID;
            CurrentHP = remainHP;
            Info = nextBattleInfo;
        }

        protected override async ETTask Die()
        {
            IsDie = true;

            //副本1设置战斗死亡
            GameEntity.Dungeon.SetDungeon1CombatIsDie(true);
        }
    }
}
