/*
 * Holds the live combat state of two dungeon kinds, raises their stored levels, keeps tickets
 * restocked and regenerating, and settles victories. InitCtrl restocks every dungeon's tickets,
 * then starts one repeating recover timer per unlocked dungeon that can still recover tickets.
 * Each tick calls NaturalRecoverTicket once the data layer reports the target time reached, and
 * the timer removes itself when tickets can no longer recover. The victory methods read the combat
 * info written during battle, raise the level, update the record and claimed flags, grant and
 * report rewards, and open the victory window. TrySweepingDungeon spends one ticket and then
 * settles with isSweep true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class DungeonCtrl : BaseCtrl
    {
        /// <summary>
        /// Prefix of the per-dungeon timer key; GetRecoverTimerKey appends the dungeon ID, so
        /// dungeon 2 gets TK_DungeonRecover2 and each dungeon has its own timer.
        /// </summary>
        private const string TK_BaseRecover = "TK_DungeonRecover";

        public override void InitCtrl()
        {
            // Restocking runs first so the recover check below judges the refilled ticket counts.
            DailyCheckTicket();
            CheckTicketRecover();
        }

        #region 副本构成模型

        /// <summary>
        /// Each setter below builds a new value and copies across the fields it does not change, so
        /// updating one part keeps the others.
        /// </summary>
        public Dungeon1CombatInfo Dungeon1CombatInfo { get; private set; }

        public void SetDungeon1CombatInfo(int hpBarID, double totalDamageReceived)
        {
            var newCombatInfo = new Dungeon1CombatInfo();
            newCombatInfo.hpBarID = hpBarID;
            newCombatInfo.totalDamageReceived = totalDamageReceived;
            // isDie is carried over from the current value, so a death flag set earlier survives
            // later bar and damage updates.
            newCombatInfo.isDie = Dungeon1CombatInfo.isDie;
            Dungeon1CombatInfo = newCombatInfo;
        }

        public void SetDungeon1CombatIsDie(bool isDie)
        {
            var newCombatInfo = new Dungeon1CombatInfo();
            newCombatInfo.hpBarID = Dungeon1CombatInfo.hpBarID;
            newCombatInfo.totalDamageReceived = Dungeon1CombatInfo.totalDamageReceived;
            newCombatInfo.isDie = isDie;
            Dungeon1CombatInfo = newCombatInfo;
        }

        public void ClearDungeon1CombatInfo()
        {
            Dungeon1CombatInfo = default;
        }
        
        public Dungeon2CombatInfo Dungeon2CombatInfo { get; private set; }

        public void SetDungeon2CombatInfo(int curChallengeLv)
        {
            var newCombatInfo = new Dungeon2CombatInfo();
            newCombatInfo.curChallengeLv = curChallengeLv;
            Dungeon2CombatInfo = newCombatInfo;
        }
        
        public void ClearDungeon2CombatInfo()
        {
            Dungeon2CombatInfo = default;
        }
        
        /// <summary>
        /// Only raises the level: a newLv equal to or below the stored one changes nothing and
        /// fires no event. Unlike SetDungeon2Lv there is no upper clamp.
        /// </summary>
        public void SetDungeon1Lv(int newLv)
        {
            int curLv = GameEntity.DataCtrl.Dungeon.GetDungeon1Lv();

            if (newLv <= curLv)
            {
                return;
            }
            
            GameEntity.DataCtrl.Dungeon.SetDungeon1Lv(newLv);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Dungeon_Dungeon1Lv_Change);
        }
        
        public void SetDungeon2Lv(int newLv)
        {
            int curLv = GameEntity.DataCtrl.Dungeon.GetDungeon2Lv();

            if (newLv <= curLv)
            {
                return;
            }

            int maxLv = DungeonCfgHelper.GetDungeon2MaxLv();
            // Clamped to the configured maximum after the raise check: with stored 9, max 10 and
            // newLv 12, 10 is stored; with stored 10 and newLv 11, 10 is stored again and the
            // change event still fires.
            newLv = Mathf.Clamp(newLv, 0, maxLv);
            GameEntity.DataCtrl.Dungeon.SetDungeon2Lv(newLv);
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Dungeon_Dungeon2Lv_Change);
        }

        #endregion
      
        #region 副本门票相关

        /// <summary>
        /// Asks the data layer to restock tickets for every configured dungeon ID; whether anything
        /// changes is decided there.
        /// </summary>
        public void DailyCheckTicket()
        {
            var dungeonIds = DungeonCfgHelper.GetAllDungeonIDs();
            
            foreach (var dunID in dungeonIds)
            {
                GameEntity.DataCtrl.Dungeon.RestockTicketData(dunID);
            }
        }

        public void CheckTicketRecover()
        {
            var dungeonIds = DungeonCfgHelper.GetAllDungeonIDs();
            
            foreach (var dunId in dungeonIds)
            {
                CheckTicketRecover(dunId);
            }
        }
        
        public void CheckTicketRecover(int dungeonID)
        {
            // 1. 当前系统未解锁
            if (!DungeonCfgHelper.IsDungeonSysUnlock(dungeonID))
            {
                return;
            }
            
            // 2. 当前门票不需要恢复(次数已用满)
            if (!GameEntity.DataCtrl.Dungeon.IsTicketCanRecover(dungeonID))
            {
                return;
            }
            
            // 创建新的计时器进行恢复
            var TimeToRecover = DungeonCfgHelper.GetDailyTicketRecoverCD(dungeonID);

            // The existence check keeps repeated calls from stacking a second timer for the same
            // dungeon.
            if (!GameEntity.TimerCtrl.ExistTimer(GetRecoverTimerKey(dungeonID)))
            {
                // Uses the configured recover CD as its time, runs TicketRecoverCB with the
                // captured dungeon ID and is kept across scene changes.
                GameEntity.TimerCtrl.AddTimer(
                    GetRecoverTimerKey(dungeonID),
                    TimeToRecover,
                    -1,
                    () => TicketRecoverCB(dungeonID), destroyOnSceneChange: false);
            }
        }
        
        /// <summary>
        /// Each tick first removes its own timer once tickets can no longer recover; within this
        /// class only CheckTicketRecover starts it again. Otherwise a ticket is granted only when
        /// the target time is reached, and earlier ticks just wait for the next one.
        /// </summary>
        private void TicketRecoverCB(int dungeonID)
        {
            if (!GameEntity.DataCtrl.Dungeon.IsTicketCanRecover(dungeonID))
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(GetRecoverTimerKey(dungeonID));
                return;
            }
            
            if (!GameEntity.DataCtrl.Dungeon.IsTimeMeetTarget(dungeonID))
            {
                return;
            }

            GameEntity.DataCtrl.Dungeon.NaturalRecoverTicket(dungeonID);
        }

        string GetRecoverTimerKey(int dungeonID)
        {
            StringBuilder sb = new StringBuilder(TK_BaseRecover);
            sb.Append(dungeonID);
            return sb.ToString();
        }

        #endregion
        
        #region 副本结算部分
        
        public void TrySweepingDungeon(int dungeonID, params object[] args)
        {
            // With no tickets left the player sees a tip naming the ticket prop, and nothing is
            // consumed or settled.
            if (GameEntity.DataCtrl.Dungeon.GetTicketNum(dungeonID) <= 0)
            {
                string dungeonTicketName = GamePropCfgHelper.GetPropName(DungeonCfgHelper.GetTicketPropID(dungeonID));
                GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById(GameDataKey.Tips_1, dungeonTicketName));
                return;
            }
            
            // The ticket is spent before settling. Only IDs 1 and 2 reach a settlement, and args
            // go on to dungeon 2, which reads args[0] as the level to sweep.
            GameEntity.DataCtrl.Dungeon.ConsumeTicket(dungeonID, 1);

            switch (dungeonID)
            {
                case 1: 
                    GoDungeon1VictoryResult(true); 
                    break;
                case 2: 
                    GoDungeon2VictoryResult(true, args); 
                    break;
            }
        }

        public void GoDungeon1VictoryResult(bool isSweep = false)
        {
            // 需要结算的hpBarID ： 传入 hpBarID (从 CombatInfo 获取)；否则传入 curLv(Dungeon1Lv)。
            int hpBarID = 0;

            // A sweep settles at the stored Dungeon1Lv and leaves the level and max damage
            // untouched.
            if (isSweep)
            {
                hpBarID = GameEntity.DataCtrl.Dungeon.GetDungeon1Lv();
            }
            else
            {
                Dungeon1CombatInfo combatInfo = GameEntity.Dungeon.Dungeon1CombatInfo;
                // A battle counts the bar being fought only when isDie is set: fighting bar 5,
                // isDie true settles 5 and isDie false settles 4.
                hpBarID = combatInfo.isDie ? combatInfo.hpBarID : combatInfo.hpBarID - 1;
                // The highest level is raised to the settled bar.
                SetDungeon1Lv(hpBarID);
                GameEntity.DataCtrl.Dungeon.SetDungeon1MaxDamage(combatInfo.totalDamageReceived);
            }
            
            BaseRewardItem[] rewardItems = DungeonCfgHelper.GetDungeon1ResultReward(hpBarID);
            int dungeon1Id = DungeonCfgHelper.GetDungeonId(SystemIDEnum.Dungeon1);
            
            // 是否刷新个人记录,战斗结束通关记录level+1
            int dungeonLevel = GameEntity.DataCtrl.Dungeon.GetLevelCount(dungeon1Id);
            bool isNewRecord = false;

            if(hpBarID > dungeonLevel)
            {
                isNewRecord = true;
                // 刷新为更高难度记录
                GameEntity.DataCtrl.Dungeon.SetLevelCount(dungeon1Id, hpBarID);
                
                // 将为新难度刷新的领取奖励状态设置为已领取
                for(int i = dungeonLevel + 1; i <= hpBarID; i++)
                {
                    GameEntity.DataCtrl.Dungeon.SetReceivedReward(dungeon1Id, i, true);
                }
                
                // 触发通关难度更新事件
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.OnDungeonDataChanged, dungeon1Id));
            }

            // 记录奖励领取记录（扫荡/通关区分）
            GameEntity.DataCtrl.Dungeon.SaveDungeon1LastReceiveReward(rewardItems);
            
            //统计
            List<PrintInfo> gettBlueprintList = new List<PrintInfo>();
            int addAmount = 0;
            // 执行奖励领取
            foreach (var rewardItem in rewardItems)
            {
                // Prop ID 302 is reported to gem tracking with its count. Prop 701 and blueprints
                // with the random print ID add to addAmount, while other blueprints are listed by
                // their print info.
                if (rewardItem.AwardPropId == 302)
                {
                    //统计
                    GameEntity.EventTrackCtrl.Event_gem_getgold(ETGetGoldType.gem_get1, rewardItem.AwardPropCount);
                }
                
                if (rewardItem.AwardPropId == 701)
                {
                    addAmount += (int) rewardItem.Count;
                }

                if (rewardItem is BlueprintRewardItem blueprint)
                {
                    // 抛开指定蓝图类 ID
                    if (blueprint.PrintId == BlueprintCfgHelper.GetRandomPrintId())
                    {
                        addAmount += (int)rewardItem.Count;
                    }
                    else
                    {
                        //统计
                        gettBlueprintList.Add(blueprint.PrintInfo);
                    }
                }

                // Every item is granted, whichever tracking branch it took.
                rewardItem.RewardGet(false);
            }

            //统计
            if (addAmount > 0 || gettBlueprintList.Count != 0)
            {
                // The blueprint tracking event is sent only when something was counted or listed.
                GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get2, addAmount, gettBlueprintList, false);
            }
            
            // The window gets the same items granted above, plus the record and sweep flags.
            GameEntity.UICtrl.OpenWindow<UIBattleVictoryWindow>((win)=> 
                win.InitViewByDungeon1(rewardItems,isNewRecord, isSweep));
        }

        public void GoDungeon2VictoryResult(bool isSweep = false, params object[] args)
        {
            // 需要结算的 challengeLv ： 传入 args[0] (从 CombatInfo 获取)；否则传入 curLv(Dungeon2Lv)。
            int challengeLv = 0;

            if (isSweep)
            {
                // A sweep needs a boxed int in args[0]. An empty args array throws
                // IndexOutOfRangeException, and any other boxed type throws InvalidCastException.
                challengeLv = (int)args[0];
            }
            else
            {
                // A battle settles the level reached in the combat info and raises the stored
                // Dungeon2Lv to it.
                challengeLv = GameEntity.Dungeon.Dungeon2CombatInfo.curChallengeLv;
                SetDungeon2Lv(challengeLv);
            }
            
            int dungeon2Id = DungeonCfgHelper.GetDungeonId(SystemIDEnum.Dungeon2);
            int recordLv = GameEntity.DataCtrl.Dungeon.GetLevelCount(dungeon2Id);
            
            // 新记录相关
            (int[] rewardIds, double[] rewardNums) = (Array.Empty<int>(), Array.Empty<double>());
            
            // Rewards are granted only when the record is beaten; otherwise the arrays stay empty
            // and the window shows none. Record 7 with level 8 grants level 8's rewards, and a
            // replay of 8 grants nothing. Only the single new level is marked claimed, unlike the
            // range marked for dungeon 1.
            if (challengeLv > recordLv)
            {
                // 更新新记录, 若是第一次, 则领取奖励
                GameEntity.DataCtrl.Dungeon.SetLevelCount(dungeon2Id, challengeLv);
                GameEntity.DataCtrl.Dungeon.SetReceivedReward(dungeon2Id, challengeLv, true);

                // 抛出新记录事件，用于红点刷新等事情
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.OnDungeonDataChanged, dungeon2Id));
                
                // 领取弹窗对应奖励
                (rewardIds, rewardNums) = DungeonCfgHelper.GetDungeon2RewardByLv(challengeLv);
                BaseRewardItem[] rewardItems = BaseRewardItem.CreateByRewardIds(rewardIds, rewardNums);
                foreach (var rewardItem in rewardItems)
                {
                    rewardItem.RewardGet(false);
                }
            }
            
            GameEntity.UICtrl.OpenWindow<UIBattleVictoryWindow>((win)=> 
                win.InitViewByDungeon2(rewardIds, rewardNums, isSweep));
        }

        
        #endregion
    }
}
