/*
 * Coordinates battles by type: at most one battle world per BattleType lives in a dictionary,
 * StartBattle creates it on demand and runs type-specific setup first, and EndBattle applies the
 * result per type before broadcasting Battle_End. Explore victories advance the stored chapter and
 * level, and a chest or failure popup is shown at once or deferred until the player is on the
 * Explore tab. A repeating timer reports the battle cooldown until it ends, and a shared speed
 * multiplier is reset whenever a world is exited.
 */
using Dortario.Framework;
using ET;
using dortario.game;
using Dortario.Game.Battle;
using Dortario.PB;
using static System.Exception;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections.Generic;
using DarkRoom.Game;

namespace Dortario.Game
{
    public class BattleCtrl : BaseCtrl
    {
        /// <summary>
        /// Key under which the cooldown timer is registered, so at most one such timer exists at a
        /// time.
        /// </summary>
        private const string BattleCDTimer = "BattleCDTimer";
        private Dictionary<BattleType, BattleWorld> _battleWorldMap = new Dictionary<BattleType, BattleWorld>();
        /// <summary>
        /// True when any stored world reports it is in battle.
        /// </summary>
        public bool IsInBattle => IsExistBattleWorldInBattle();
        /// <summary>
        /// Mirrors the Explore entry of the map and is cleared when that world is exited.
        /// </summary>
        public ExploreBattleWorld ExploreBattleWorldIns { get; private set; }
        /// <summary>
        /// Set when an Explore failure popup was deferred because another tab was showing.
        /// </summary>
        public bool HaveFailTipNeedPop { get; private set; }
        /// <summary>
        /// Remembered with that deferred popup so it can later show whether max turns were reached.
        /// </summary>
        public bool IsExploreBattleReachMaxTurn;
        public float BattleSpeed { get; private set; } = 1;
        
        #region Ctrl生命周期管理
        /// <summary>
        /// Restores the cooldown timer if a cooldown is still running, then reconciles saved
        /// progress.
        /// </summary>
        public override void InitCtrl()
        {
            CheckBattleCDTimer();
            ProcessCompatibility_ChallengingChapterAndLv();
        }
        #endregion

        #region 战斗流程管理

        /// <summary>
        /// Only the five listed types build a world; ExploreBattleWorldIns is set as soon as the
        /// Explore world is constructed, before its creation is awaited.
        /// </summary>
        public async ETTask CreateBattleWorld(BattleType battleType)
        {
            BattleWorld battleWorld = null;
            switch (battleType)
            {
                case BattleType.Explore:
                    ExploreBattleWorldIns = new ExploreBattleWorld();
                    battleWorld = ExploreBattleWorldIns;
                    break;
                case BattleType.Arena:
                    battleWorld = new ArenaBattleWorld();
                    break;
                case BattleType.Dungeon1:
                    battleWorld = new Dungeon1BattleWorld();
                    break;
                case BattleType.Dungeon2:
                    battleWorld = new Dungeon2BattleWorld();
                    break;
                case BattleType.WorldBoss:
                    battleWorld = new WorldBossBattleWorld();
                    break;
            }

            await battleWorld.CreateBattleWorld();
            // The world is registered only once creation completes, so lookups made during
            // creation do not see it.
            _battleWorldMap[battleType] = battleWorld;
        }

        public void ExitBattleWorld(BattleType battleType)
        {
            // Exiting a type that has no world does nothing.
            if (!_battleWorldMap.ContainsKey(battleType)) return;
            _battleWorldMap[battleType].ExitBattleWorld();
            if (battleType == BattleType.Explore)
            {
                ExploreBattleWorldIns = null;
            }
            _battleWorldMap.Remove(battleType);
            // Leaving any world returns the battle speed to 1.
            ResetBattleSpeed();
        }
        
        public async ETTask StartBattle(BattleType battleType, params object[] args)
        {
            switch (battleType)
            {
                case BattleType.Dungeon1:
                    GameEntity.Dungeon.ClearDungeon1CombatInfo();
                    GameEntity.EventTrackCtrl.Event_Dungeon1_Fight_Start();
                    break;
                case BattleType.Dungeon2:
                    {
                        // Dungeon2 takes the monster level from the first argument and defaults to
                        // 1 when none is passed.
                        int monsterLv = args.Length > 0 ? (int)args[0] : 1;
                        GameEntity.Dungeon.SetDungeon2CombatInfo(monsterLv);
                        GameEntity.EventTrackCtrl.Event_Dungeon2_Fight_Start();
                        break;
                    }
                case BattleType.WorldBoss:
                    GameEntity.WorldBoss.ClearBossCombatInfo();
                    GameEntity.EventTrackCtrl.Event_worldboss_fight_start();
                    break;
            }
            // Worlds are created lazily; an existing world is reused for the next battle.
            if (!_battleWorldMap.ContainsKey(battleType))
            {
                await CreateBattleWorld(battleType);
            }
            
            await _battleWorldMap[battleType].StartBattle();
            
            //检查引导
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.BattleStart, new int[] { (int)battleType });
            
            //派发普通战斗开始通知
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Battle_Start", (int)battleType));
        }

        public async ETTask EndBattle(BattleType battleType, BattleResult result)
        {
            // A canceled battle skips all result handling but still broadcasts Battle_End.
            if (result != BattleResult.Canceled)
            {
                await ProcessNoCanceledBattleResult(battleType, result);
            }

            //派发通知
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Battle_End", battleType, result));
        }

        private async ETTask ProcessNoCanceledBattleResult(BattleType battleType, BattleResult result)
        {
            // Only PlayerWin counts as success; ReachMaxTurn and every other result take the
            // failure paths.
            bool isSucc = result == BattleResult.PlayerWin;
            bool isReachMaxTurn = result == BattleResult.ReachMaxTurn;
            switch (battleType)
            {
                //处理探索战斗结果
                case BattleType.Explore:
                    GameEntity.DataCtrl.Battle.SetLastBattleTime(GameEntity.DateTime.Now);
                    CheckBattleCDTimer();
                    if (isSucc)
                    {
                        // The level and its chest are read before SetNextChallengingChapterAndLv
                        // advances progress, so the reward belongs to the level just beaten.
                        var (chapterId, lv) = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
                        (int chestPropId, int chestPropNum) = BossCfgHelper.GetLvChestPropIds(chapterId, lv);
                        SetNextChallengingChapterAndLv();
                        // Chapter 1 level 1 puts one chest straight into the backpack and raises
                        // the open-chest event instead of showing the victory window.
                        if (chapterId == 1 && lv == 1)
                        {
                            GameEntity.BackpackCtrl.AddProps(chestPropId, 1);
                            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Blueprint_OpenBlueprintChest",chestPropId,1,1));
                        }
                        else if (GameEntity.MainTab.CurrentTab == MainTabEnum.Explore)
                        {
                            GameEntity.UICtrl.OpenWindow<UIFightVictoryWindow>((win) => { win.InitView(chestPropId, chestPropNum); });
                            // Marked received because the window is shown now; on other tabs the
                            // chest stays pending for TryShowFightVictoryWindow.
                            GameEntity.DataCtrl.Battle.SetChallengeChestReceiveState(true);
                        }
                        else
                        {
                            GameEntity.DataCtrl.Battle.SetChallengeChestReceiveState(false);
                        }
                    }
                    else //处理战斗失败
                    {
                        //探索tab在上层弹出失败窗口
                        if (GameEntity.MainTab.CurrentTab == MainTabEnum.Explore)
                        {
                            SetFailTipPopState(true);
                            GameEntity.UICtrl.OpenWindow<UICommonBattleFail>((win) => { win.InitView(isReachMaxTurn); });
                        }
                        else //其他tab先不弹出失败提示窗口，先记录到battlectrl中，等待切换到探索tab时弹框
                        {
                            SetFailTipPopState(false);
                            IsExploreBattleReachMaxTurn = isReachMaxTurn;
                        }
                    }

                    break;
                //处理擂台战斗结果
                case BattleType.Arena:
                    // The fighter list is refreshed before the result is applied and uploaded.
                    await GameEntity.Arena.ArenaRefreshFighterList();

                    GameEntity.Arena.HandleArenaBattleResult(isSucc);
                    // 上传结算结果
                    var (rankUp, topTime, battleTime) = await GameEntity.Arena.ArenaCommitBattleRecord(isSucc);
                    if (isSucc)
                    {
                        // Victory and defeat windows both receive the top time and battle time
                        // from the commit; only the defeat window also gets a callback that exits
                        // the arena world.
                        GameEntity.UICtrl.OpenWindow<UIArenaBattleVictoryWindow>(new object[] { topTime, battleTime });
                    }
                    else
                    {
                        GameEntity.UICtrl.OpenWindow<UIArenaBattleDefeatWindow>(new object[] { topTime, battleTime
                            , new System.Action(() =>
                            {
                                ExitBattleWorld(BattleType.Arena);
                            }) });
                    }

                    
                    break;
                //处理一阶段战斗结果
                case BattleType.Dungeon1:
                    GameEntity.EventTrackCtrl.Event_Dungeon1_Fight_End();
                    // Every non-canceled Dungeon1 result goes to the victory result.
                    GameEntity.Dungeon.GoDungeon1VictoryResult(false);
                    break;
                //处理二阶段战斗结果
                case BattleType.Dungeon2:
                    GameEntity.EventTrackCtrl.Event_Dungeon2_Fight_End(isSucc);
                    if (isSucc)
                    {
                        GameEntity.Dungeon.GoDungeon2VictoryResult(false);
                    }
                    else
                    {
                        // A Dungeon2 defeat opens a defeat window that is told which battle type
                        // it came from.
                        GameEntity.UICtrl.OpenWindow<UIDungeonDefeatWindow>((win) => { win.InitView(battleType); });
                    }
                    
                    break;
                case BattleType.WorldBoss:
                    GameEntity.WorldBoss.ProcessBattleResult();
                    break;
            }
        }

        /// <summary>
        /// The skip controls do nothing, or report false, when no world of that type exists.
        /// </summary>
        public void SkipBattle(BattleType battleType)
        {
            if(!_battleWorldMap.ContainsKey(battleType)) return;
            _battleWorldMap[battleType].SkipBattle();
        }

        public void ResetSkipBattle(BattleType battleType)
        {
            if (!_battleWorldMap.ContainsKey(battleType)) return;
            _battleWorldMap[battleType].ResetSkipBattle();
        }

        public bool IsSkipBattle(BattleType battleType)
        {
            if (!_battleWorldMap.ContainsKey(battleType)) return false;
            return _battleWorldMap[battleType].IsSkipBattle;
        }
        #endregion
        
        /// <summary>
        /// Marks the current level's boss defeated, moves the challenging pair to the next level
        /// from config, and broadcasts Battle_Lv_Change.
        /// </summary>
        private void SetNextChallengingChapterAndLv()
        {
            var (chapterId, lv) = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
            int bossID = BossCfgHelper.GetLvBossId(chapterId, lv);
            GameEntity.DataCtrl.Battle.AddBossIdToDefeatedSet(bossID); 
            var (challengingChapterId,challengingLv) = BossCfgHelper.GetNextChapterAndLv(chapterId, lv);
            GameEntity.DataCtrl.Battle.SetChallengingChapterAndLv(challengingChapterId, challengingLv);
            GameEntity.EventCtrl.TriggerEvent("Battle_Lv_Change");
        }
        
        /// <summary>
        /// 装备系统上线前需要的兼容处理
        /// 检测当前挑战的Boss是否已经通关过了，如果通关过，获取Boss下一关的进度，强制更新到Data中
        /// </summary>
        private void ProcessCompatibility_ChallengingChapterAndLv()
        {
            // Once the final level is passed, nothing is advanced; otherwise an already-defeated
            // current boss moves progress forward one level per call.
            if (BossCfgHelper.IsPassFinalLv()) return;
            var (chapterId, lv) = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
            int bossID = BossCfgHelper.GetLvBossId(chapterId, lv);
            if (GameEntity.DataCtrl.Battle.IsBossDefeated(bossID))
            {
                var (challengingChapterId, challengingLv) = BossCfgHelper.GetNextChapterAndLv(chapterId, lv);
                GameEntity.DataCtrl.Battle.SetChallengingChapterAndLv(challengingChapterId, challengingLv);
                GameEntity.EventCtrl.TriggerEvent("Battle_Lv_Change");
            }
        }

        /// <summary>
        /// Inverted: isPop true means the popup is shown now, so HaveFailTipNeedPop becomes false,
        /// while false leaves it pending.
        /// </summary>
        public void SetFailTipPopState(bool isPop)
        {
            HaveFailTipNeedPop = !isPop;
        }

        public void TryShowFightVictoryWindow()
        {
            // Shows a pending chapter chest once. It uses the last challenged pair, since the
            // current pair has already moved on, and it marks the chest received before opening
            // the window so a repeat call shows nothing.
            if (GameEntity.DataCtrl.Battle.IsChapterChallengeChestNotReceive)
            {
                var (chapterId, lv) = GameEntity.DataCtrl.Battle.GetLastChallengingChapterAndLv();
                (int chestPropId, int chestPropNum) = BossCfgHelper.GetLvChestPropIds(chapterId, lv);
                GameEntity.DataCtrl.Battle.SetChallengeChestReceiveState(true);
                GameEntity.UICtrl.OpenWindow<UIFightVictoryWindow>((win) => { win.InitView(chestPropId, chestPropNum); });
                GameEntity.EventCtrl.TriggerEvent("Battle_OpenChest");
            }
        }
        
        private bool IsExistBattleWorldInBattle()
        {
            foreach (var (_, battleWorld) in _battleWorldMap)
            {
                if(battleWorld.IsInBattle)
                {
                    return true;
                }
            }
            return false;
        }

        public Camera GetBattleCamera()
        {
            // Returns the camera of the first non-Explore world that has one; Dictionary
            // enumeration order is unspecified, so with several such worlds the pick is not fixed.
            // Falls back to the main camera.
            foreach (var (battleType, battleWorld) in _battleWorldMap)
            {
                if (battleType == BattleType.Explore) continue;
                if (battleWorld != null && battleWorld.BattleCamera != null)
                {
                    return battleWorld.BattleCamera;
                }
            }
            return GameEntity.CameraCtrl.mainCamera;
        }

        public void CheckBattleCDTimer()
        {
            if (!BattleCfgHelper.IsBattleInCD()) return;
            // The existence check keeps repeated calls, such as the one after every Explore
            // battle, from stacking timers.
            if (!GameEntity.TimerCtrl.ExistTimer(BattleCDTimer))
            {
                GameEntity.TimerCtrl.AddTimer(BattleCDTimer,1,-1,CDTimerTick);
            }
        }

        private void CDTimerTick()
        {
            // Each tick reports progress while the cooldown lasts; once it ends, the timer
            // announces Battle_CD_End and removes itself.
            if (BattleCfgHelper.IsBattleInCD())
            {
                GameEntity.EventCtrl.TriggerEvent("Battle_CD_TimerTick");
            }
            else
            {
                GameEntity.EventCtrl.TriggerEvent("Battle_CD_End");
                GameEntity.TimerCtrl.RemoveTimerByKey(BattleCDTimer);
            }
        }

        /// <summary>
        /// No range is enforced here; the value stays until it is set again or a world is exited.
        /// </summary>
        public void SetBattleSpeed(float speed)
        {
            BattleSpeed = speed;
        }

        public void ResetBattleSpeed()
        {
            BattleSpeed = 1;
        }
    }
}
