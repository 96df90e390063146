/*
 * Drives a 1v1 turn-based battle as a state machine. BattleStart picks who acts first, each
 * TurnStart counts rounds, regenerates and checks stun, CommandProcess runs an attack, and TurnEnd
 * applies poison and hands the turn to the other side. BattleEnd stops the fight and reports the
 * result to the owning BattleWorld. Each state's enter handler launches an async task that moves
 * to the next state when it finishes. The combatants, the acting unit, the round count and the
 * pending result stay in fields between states and are cleared when the battle stops.
 */
using ET;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Game.Battle
{
    /// <summary>
    /// 回合制战斗帮助类
    /// </summary>
    public class TurnBasedBattleHelper
    {
        private BattleWorld _battleWorld;

        public TurnBasedBattleHelper(BattleWorld battleWorld)
        {
            _battleWorld = battleWorld;

            InitFsm();

            InitCommand();
        }

        private Dictionary<AimlessCommandEnum, AimlessCommand> m_AimlessCmds = new Dictionary<AimlessCommandEnum, AimlessCommand>();
        private Dictionary<TargetedCommandEnum, TargetedCommand> m_TargetedCmds = new Dictionary<TargetedCommandEnum, TargetedCommand>();

        private void InitCommand()
        {
            // Only Attack is registered here, so GetTargetedCommand resolves just that command.
            // The one instance is shared by every attack.
            m_TargetedCmds.Add(TargetedCommandEnum.Attack, new AttackCommand());
        }

        public AimlessCommand GetAimlessCommand(AimlessCommandEnum aimlessCommand)
        {
            AimlessCommand command;
            // On a missing key, TryGetValue leaves command null, so the caller receives null after
            // the error is logged.
            if (!m_AimlessCmds.TryGetValue(aimlessCommand, out command))
            {
                Debug.LogError($"不存在{aimlessCommand}命令");
            }
            return command;
        }

        public TargetedCommand GetTargetedCommand(TargetedCommandEnum targetedCommand)
        {
            TargetedCommand command;
            if(!m_TargetedCmds.TryGetValue(targetedCommand, out command))
            {
                Debug.LogError($"不存在{targetedCommand}命令");
            }
            return command;
        }

        #region 1V1战斗
        /// <summary> 是否正处在战斗中 </summary>
        public bool IsInBattle
        {
            get { return _isInBattle; }
            private set
            {
                if (_isInBattle != value)
                {
                    _isInBattle = value;
                }
            }
        }
        private bool _isInBattle;

        /// <summary> 当前已进行回合数 </summary>
        public int CurrentTurn
        {
            get { return _currentTurn; }
            private set
            {
                if (_currentTurn != value)
                {
                    _currentTurn = value;
                    // The event fires only through this setter. The StartBattle methods write
                    // _currentTurn directly, so the starting value raises no event and only the
                    // per-round increment does.
                    GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Battle_Turn_Change", _currentTurn, _maxTurn));
                }
            }
        }

        private bool _isSkipBattle => _battleWorld.IsSkipBattle;

        /// <summary> 最终战斗结果 </summary>
        private BattleResult? _battleResult;
        /// <summary> 是否受到回合数限制 </summary>
        private bool _isMaxTurnLimit;
        /// <summary> 最大回合数 </summary>
        private int _maxTurn;
        /// <summary> 当前回合数 </summary>
        private int _currentTurn;

        /// <summary>
        /// 开始战斗，要求双方都不为空
        /// </summary>
        public void StartBattle_1V1(CombatUnit player, CombatUnit enemy)
        {
            // A null side logs and returns before any state is changed, so the battle never
            // starts.
            if (player == null || enemy == null)
            {
                Debug.LogError("战斗至少有一方数据为空");
                return;
            }

            this.player = player;
            this.enemy = enemy;
            IsInBattle = true;

            // With no limit, CheckReachMaxTurn never fires and the battle ends only on a death.
            _isMaxTurnLimit = false;
            _maxTurn = 0;
            _currentTurn = 0;

            _battleResult = null;

            StartBattleFsm();
        }

        /// <summary>
        /// 开始战斗，设定最大回合限制
        /// </summary>
        public void StartBattle_1V1_MaxTurnLimit(CombatUnit player, CombatUnit enemy, int maxTurnLimit, int currentTurn = 0/*设置为多少就是从第几回合开始*/)
        {
            if (player == null || enemy == null)
            {
                Debug.LogError("战斗至少有一方数据为空");
                return;
            }

            // A limit of 0 or less is refused before any state is changed.
            if (maxTurnLimit <= 0)
            {
                Debug.LogError("最大回合数必须大于0");
                return;
            }

            this.player = player;
            this.enemy = enemy;
            IsInBattle = true;

            _isMaxTurnLimit = true;
            _maxTurn = maxTurnLimit;
            // currentTurn is the count before the first round. Passing 0 makes the first round
            // turn 1, and passing 4 makes it turn 5.
            _currentTurn = currentTurn;

            _battleResult = null;

            StartBattleFsm();
        }

        /// <summary>
        /// 强制终止战斗
        /// </summary>
        public void StopBattle(BattleResult result)
        {
            //战斗已经结束，不重复结束
            if (!IsInBattle)
                return;

            // The FSM is stopped and the fields cleared before the result is reported, so this
            // helper is already out of battle when the BattleWorld's EndBattle starts.
            EndBattleFsm();
            ClearBattleData();

            NotifyBattleResult(result);
        }

        private void ClearBattleData()
        {
            player = null;
            enemy = null;
            currentTurnUnit = null;
            firstTurnUnit = null;
            IsInBattle = false;
        }

        private CombatUnit player;
        private CombatUnit enemy;
        private CombatUnit currentTurnUnit;
        private CombatUnit firstTurnUnit;

        private FSM<TurnBasedBattleState> fsm;

        private void InitFsm()
        {
            fsm = GameEntity.FsmCtrl.CreateFSM<TurnBasedBattleState>("TurnBasedBattleHelper");
            fsm.AddState(new FsmState<TurnBasedBattleState>(TurnBasedBattleState.BattleStart).OnEnter(OnEnter_BattleStart));
            fsm.AddState(new FsmState<TurnBasedBattleState>(TurnBasedBattleState.TurnStart).OnEnter(OnEnter_TurnStart));
            fsm.AddState(new FsmState<TurnBasedBattleState>(TurnBasedBattleState.CommandProcess).OnEnter(OnEnter_CommandProcess));
            fsm.AddState(new FsmState<TurnBasedBattleState>(TurnBasedBattleState.TurnEnd).OnEnter(OnEnter_TurnEnd));
            fsm.AddState(new FsmState<TurnBasedBattleState>(TurnBasedBattleState.BattleEnd).OnEnter(OnEnter_BattleEnd));
        }

        private void StartBattleFsm()
        {
            fsm.StartFsm(TurnBasedBattleState.BattleStart);
        }

        private void EndBattleFsm()
        {
            fsm.EndFsm();
        }

        private void OnEnter_BattleStart()
        {
            // Coroutine starts the task without awaiting it, so this handler returns at once and
            // the task itself calls fsm.SetState when it is done.
            BattleStartAsync().Coroutine();
        }

        private void OnEnter_TurnStart()
        {
            TurnStartAsync().Coroutine();
        }

        private void OnEnter_CommandProcess()
        {
            CommandProcessAsync().Coroutine();
        }

        private void OnEnter_TurnEnd()
        {
            TurnEndAsync().Coroutine();
        }

        private void OnEnter_BattleEnd()
        {
            BattleEndAsync().Coroutine();
        }

        private async ETTask BattleStartAsync()
        {
            CalWhoGetsFirstTurn();
            fsm.SetState(TurnBasedBattleState.TurnStart);
        }

        private async ETTask TurnStartAsync()
        {
            // Rounds are counted only when the first-moving unit starts its turn, so one round
            // covers both sides' turns. The first turn start after BattleStart raises the count by
            // one.
            if (currentTurnUnit == firstTurnUnit)
                CurrentTurn++;

            // With a limit of 10, this check fails at the start of round 11, so all 10 rounds are
            // played and the result is then ReachMaxTurn.
            if (CheckReachMaxTurn())
            {
                fsm.SetState(TurnBasedBattleState.BattleEnd);
                return;
            }

            CombatUnit target = GetTarget();

            // Regen runs even for a stunned unit, before the stun check.
            await currentTurnUnit.Regen(target);

            //眩晕跳过此回合
            if (currentTurnUnit.IsStun)
            {
                // A stunned unit skips its attack but still goes through TurnEnd, where its stun
                // is reset and poison is applied.
                fsm.SetState(TurnBasedBattleState.TurnEnd);
            }
            else
            {
                fsm.SetState(TurnBasedBattleState.CommandProcess);
            }
        }

        private async ETTask CommandProcessAsync()
        {
            await AutoAttack();

            //攻击完后检查死亡情况
            if (CheckBattleOver())
            {
                fsm.SetState(TurnBasedBattleState.BattleEnd);
            }
            else
            {
                //继续进行该回合
                fsm.SetState(TurnBasedBattleState.TurnEnd);
            }
        }

        private async ETTask AutoAttack()
        {
            CombatUnit target = GetTarget();
            //储存目标
            TargetedCommand cmd = GetTargetedCommand(TargetedCommandEnum.Attack);
            // The target must be set on the shared command before Execute, replacing the target
            // left from the previous turn.
            cmd.SetTarget(target);
            await cmd.Execute(currentTurnUnit);
        }

        /// <summary>
        /// 回合结束，结算回合中的debuff后交换回合
        /// </summary>
        private async ETTask TurnEndAsync()
        {
            //确保一定触发回合中的debuff
            currentTurnUnit.ResetStun();
            // Poison damage can kill the acting unit, which is why deaths are checked again below
            // rather than only after the attack.
            if (currentTurnUnit.IsPoison)
            {
                await currentTurnUnit.PoisonOutbreak();
            }

            //检测回合结束是否出现了死亡单位
            if (CheckBattleOver())
            {
                //出现则进入战斗结算
                fsm.SetState(TurnBasedBattleState.BattleEnd);
            }
            else
            {
                if (!_isSkipBattle)
                {
                    // The pause between turns scales with battle speed: 0.4 s at speed 1 and 0.2 s
                    // at speed 2. Skipped battles have no pause.
                    await new WaitForSeconds(0.4f / GameEntity.Battle.BattleSpeed);
                }

                TurnsSwapAndRestartTurn();
            }
        }

        /// <summary>
        /// 通知战斗结束
        /// </summary>
        private async ETTask BattleEndAsync()
        {
            // Each path into BattleEnd sets _battleResult first, through CheckReachMaxTurn or
            // CheckBattleOver returning true.
            if (!_battleResult.HasValue)
            {
                Debug.LogError("战斗结果未确定");
                return;
            }

            StopBattle(_battleResult.Value);
        }

        /// <summary>
        /// 确定本次战斗的先后顺序
        /// </summary>
        private void CalWhoGetsFirstTurn()
        {
            // Ties go to the player, because equal speed counts as the player being faster.
            if (player.Info.Speed >= enemy.Info.Speed)
            {
                firstTurnUnit = player;
            }
            else
            {
                firstTurnUnit = enemy;
            }
            currentTurnUnit = firstTurnUnit;
        }

        /// <summary>
        /// 检查是否达到最大回合数，是则判定玩家失败离开战场
        /// </summary>
        private bool CheckReachMaxTurn()
        {
            // Uses the field and a strict greater-than, so the round equal to the limit is still
            // played.
            if (_isMaxTurnLimit && _currentTurn > _maxTurn)
            {
                _battleResult = BattleResult.ReachMaxTurn;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 交换回合顺序
        /// </summary>
        private void TurnsSwapAndRestartTurn()
        {
            // Only two units exist, so the swap alternates them. Restarting at TurnStart begins
            // the other unit's turn.
            if (currentTurnUnit == player)
            {
                currentTurnUnit = enemy;
            }
            else
            {
                currentTurnUnit = player;
            }
            fsm.SetState(TurnBasedBattleState.TurnStart);
        }

        /// <summary>
        /// 通知牵头者一场战斗结束
        /// </summary>
        /// <param name="result"></param>
        private void NotifyBattleResult(BattleResult result)
        {
            _battleWorld.EndBattle(result).Coroutine();
        }

        /// <summary>
        /// 判定是否有人死亡
        /// </summary>
        private bool CheckBattleOver()
        {
            // The enemy is checked first, so if both die in the same step the player wins.
            if (enemy.IsDie)
            {
                _battleResult = BattleResult.PlayerWin;
                return true;
            }
            if (player.IsDie)
            {
                _battleResult = BattleResult.EnemyWin;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取当前回合防御方
        /// </summary>
        private CombatUnit GetTarget()
        {
            if (currentTurnUnit == player)
            {
                return enemy;
            }
            else
            {
                return player;
            }
        }
        #endregion

        /// <summary>
        /// 判定是否触发 概率A-概率B的配置类属性
        /// </summary>
        public static bool IsAttributeTrigger(double attributeNum, double anti_attributeNum)
        {
            // For example, attribute 120 against anti 30 gives 90, so the roll must be below 90.
            // Attribute 20 against anti 50 clamps to 0 and never triggers.
            double attribute_value = GetAttributeCorrectionValue(attributeNum, anti_attributeNum);
            if (attribute_value <= 0)
            {
                return false;
            }
            double random_value = RandomUtils.GetRandomInt(0, 100);
            return attribute_value > random_value;
        }

        /// <summary>
        /// 获取 概率A-概率B的配置类修正值
        /// </summary>
        public static double GetAttributeCorrectionValue(double attributeNum, double anti_attributeNum)
        {
            // The difference is clamped to 0..100, so both inputs act as percentages.
            return Math.Clamp(attributeNum - anti_attributeNum, 0, 100);
        }
    }
}
