/*
 * Runs the saving pot's repeating cycle: an open period in which diamonds accumulate, then a
 * countdown until the pot reopens. The only stored state is an open timestamp in
 * SavingPotDataService, and the remaining times are derived from it. InitCtrl first catches up on
 * any cycles that passed while the game was closed, then starts per-second timers. When the open
 * timer reaches zero it clears the diamonds, fires the close events and starts the countdown
 * timer. When the countdown reaches zero it stamps a new open time, clears the purchase state and
 * restarts the open timer.
 */
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Game
{
    public class SavingPotCtrl : BaseCtrl
    {
        /// <summary>
        /// Timer keys; AddTimer and RemoveTimerByKey must use the same key for the pair to match.
        /// </summary>
        private const string SavingPot_OpenDurationTimer = "SavingPot_OpenDurationTimer";
        private const string SavingPot_OpenCountDownTimer = "SavingPot_OpenCountDownTimer";

        public override void InitCtrl()
        {
            // While the system is locked no timers start; OnSystemOpen later sets the open time
            // and starts them.
            if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SavingPot))
            {
                return;
            }
            SavingPotDataService savingPotDataService = GameEntity.DataCtrl.SavingPot;
            // A zero open time means the pot has never opened, so it opens now.
            if (savingPotDataService.GetOpenTime() == 0) 
            {
                savingPotDataService.SetOpenTime((long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now));
            }
            CalculateOpenTime();
            CheckTimer();
        }

        private void CalculateOpenTime()
        {
            SavingPotDataService savingPotDataService = GameEntity.DataCtrl.SavingPot;
            long curOpentime = savingPotDataService.GetOpenTime();
            long durationTime = SavingPotCfgHelper.GetSavingPotDurationMinutes();
            long countDownTime = SavingPotCfgHelper.GetSavingPotCountDownMinute();
            // Integer division in seconds: with duration 60 and countdown 30, a cycle is 90
            // minutes, and if 200 minutes have passed the count below is 2, so the open time moves
            // forward 180 minutes and the pot sits 20 minutes into a new open period.
            long passDelteTimeMinute = (long) (TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now) - curOpentime) / 60;
            long playerAllDurationMinute = durationTime + countDownTime;
            int PlayerPassCycleCount = (int) (passDelteTimeMinute / playerAllDurationMinute);
            // The count is zero when less than one full cycle has passed, and the open time is
            // then left as it is.
            if (PlayerPassCycleCount > 0)
            {

                // Purchase state resets only when a cycle boundary was crossed, not on every
                // start.
                savingPotDataService.SetOpenTime(curOpentime + PlayerPassCycleCount * playerAllDurationMinute * 60);
                savingPotDataService.ResetPurchaseState();
                savingPotDataService.ResetAccumulateDiamondCount();
            }
            // A close that passed while away empties the pot as the close in play does.
            if (savingPotDataService.GetSavingPotOpenDuration() <= 0)
            {
                savingPotDataService.ResetAccumulateDiamondCount();
            }
        }
         
        private void CheckTimer()
        {
            // At most one timer starts, because the data service reports a nonzero countdown only
            // when the open duration is zero.
            CheckDurationTimer();
            CheckCountDownTimer();
        }

        private void CheckDurationTimer()
        {
            if (GameEntity.DataCtrl.SavingPot.GetSavingPotOpenDuration() > 0)
            {
                // Ticks every second across scene changes until OnDurationUpdate removes it by
                // key.
                GameEntity.TimerCtrl.AddTimer(SavingPot_OpenDurationTimer, 1f, -1, OnDurationUpdate, destroyOnSceneChange: false);
            }
        }

        private void OnDurationUpdate()
        {
            if (GameEntity.DataCtrl.SavingPot.GetSavingPotOpenDuration() <= 0)
            {
                // The open timer is removed before the close work, so the countdown check below
                // runs while only its own timer can be added.
                GameEntity.TimerCtrl.RemoveTimerByKey(SavingPot_OpenDurationTimer);
                GameEntity.DataCtrl.SavingPot.ResetAccumulateDiamondCount();
                GameEntity.EventCtrl.TriggerEvent("Event_SavingPot_AccumulateDiamon_Update");
                GameEntity.EventCtrl.TriggerEvent("Event_SavingPot_Close");
                // The open period has ended, so the countdown now has time left and its timer
                // starts.
                CheckCountDownTimer();
            }
            else
            {
                GameEntity.EventCtrl.TriggerEvent("Event_SavingPot_OpenDuration_Update");
            }
        }

        private void CheckCountDownTimer()
        {
            if (GameEntity.DataCtrl.SavingPot.GetSavingPotOpenCountDown() > 0)
            {
                GameEntity.TimerCtrl.AddTimer(SavingPot_OpenCountDownTimer, 1f, -1, OnCountDownUpdate, destroyOnSceneChange: false);
            }
        }

        private void OnCountDownUpdate()
        {
            SavingPotDataService savingPotDataService = GameEntity.DataCtrl.SavingPot;
            
            if (savingPotDataService.GetSavingPotOpenCountDown() <= 0)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(SavingPot_OpenCountDownTimer);
                // Reopens from the current time, not from the scheduled end, so any delay in the
                // tick shifts later cycles by that amount.
                savingPotDataService.SetOpenTime((long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now));
                savingPotDataService.ResetPurchaseState();
                // The open duration is positive again, so the open timer restarts.
                CheckDurationTimer();
                GameEntity.EventCtrl.TriggerEvent("Event_SavingPot_Open");
            }
            else
            {
                GameEntity.EventCtrl.TriggerEvent("Event_SavingPot_OpenCountDown_Update");
            }
        }

        public void ReceiveSavingPotReward()
        {
            SavingPotDataService savingPotDataService = GameEntity.DataCtrl.SavingPot;
            Data_SavingPot cfg = SavingPotCfgHelper.GetSavingPotCfg();
            BaseRewardItem baseRewardItem = BaseRewardItem.CreateByRewardId(cfg.PropId, cfg.PropCount);
            // Shows the confirm window with the configured prop reward, then marks this round as
            // purchased.
            GameEntity.Store.PopCommonConfirmWindow(false, StoreProductEnum.ws_savingpot, new List<BaseRewardItem>() {baseRewardItem});
            savingPotDataService.Purchase();
            // Backdating by one full duration makes the open duration zero at once, so the running
            // open timer closes the pot on its next tick and starts the countdown.
            long newOpenTime = (long)(TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now) - SavingPotCfgHelper.GetSavingPotDurationMinutes() * 60);
            savingPotDataService.SetOpenTime(newOpenTime);
            GameEntity.EventCtrl.TriggerEvent("Event_SavingPot_PurchaseSucc");
        }

        public void OnSystemOpen()
        {
            // Sets the open time to now, ignoring any stored value, so a fresh open period begins.
            GameEntity.DataCtrl.SavingPot.SetOpenTime((long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now));
            CheckTimer();
        }

        public void AccumulateDiamond()
        {
            // Outside the open period, and also while the system is locked, no diamonds are added.
            if (!GameEntity.DataCtrl.SavingPot.IsOpen())
            {
                return;
            }
            // AddDiamondCount caps the running total at the configured reward count.
            GameEntity.DataCtrl.SavingPot.AddDiamondCount(SavingPotCfgHelper.GetAccumulateDiamondCount());
            GameEntity.EventCtrl.TriggerEvent("Event_SavingPot_AccumulateDiamon_Update");
        }

        public StoreProductEnum GetCurActSavingPotBuyEnum()
        {
            // The level comes from GetCurActSavingPotLv, which reports a stored 0 as level 1.
            int actSavingpotLv = GameEntity.DataCtrl.SavingPot.GetCurActSavingPotLv();
            Data_ActSavingPot cfg = SavingPotCfgHelper.GetActSavingPotCfg(actSavingpotLv);
            return StoreCfgHelper.GetProductEnumByPaytag(cfg.payTag);
        }

        public void TryBuyActSavingPot()
        {
            var buyEnum = GetCurActSavingPotBuyEnum();
            GameEntity.Store.Buy(buyEnum, StorePriceEnum.None, true);
        }

        /// <summary>
        /// Grants the coins directly and plays the reward collection from the position of startTf.
        /// </summary>
        public void GetActSavingPotRerward(Transform startTf)
        {
            int actSavingpotLv = GameEntity.DataCtrl.SavingPot.GetCurActSavingPotLv();
            Data_ActSavingPot cfg = SavingPotCfgHelper.GetActSavingPotCfg(actSavingpotLv);
            var rewardItem = BaseRewardItem.CreateByRewardId(ActivityTerrainCfgHelper.GetCurDrawCoinPropId(), cfg.CoinCount);
            rewardItem.RewardGet(true, 1, startTf.position);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("Event_ActSavingPot_RewardGet"));
        }
        
        /// <summary>
        /// Shows the confirm window for the given product instead of playing the collection from a
        /// position.
        /// </summary>
        public void GetActSavingPotRerward(StoreProductEnum productKey)
        {
            int actSavingpotLv = GameEntity.DataCtrl.SavingPot.GetCurActSavingPotLv();
            Data_ActSavingPot cfg = SavingPotCfgHelper.GetActSavingPotCfg(actSavingpotLv);
            var rewardItem = BaseRewardItem.CreateByRewardId(ActivityTerrainCfgHelper.GetCurDrawCoinPropId(), cfg.CoinCount);
            GameEntity.Store.PopCommonConfirmWindow(false, productKey,new List<BaseRewardItem>(){rewardItem});
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("Event_ActSavingPot_RewardGet"));
        }
    }
}
