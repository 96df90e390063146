/*
 * Manages the flip-box feature on start and over time. InitCtrl first grants any cached rewards
 * from FlipBox data and clears the cache. It then starts a timer under FLIP_BOX_KEY, with interval
 * 1.0 and count -1, if the box is not usable yet. The timer callback raises FlipBox_CountDown with
 * the configured remaining CD until IsFlipBoxEnable turns true. At that point it removes its timer
 * and raises the event with -1. StartFlipBox spends one of today's flips and announces it, and
 * FlipBoxEventCenter answers that by running the CD check again.
 */
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Game
{
    public class FlipBoxCtrl : BaseCtrl
    {
        /// <summary>
        /// 免费宝箱剩余秒数
        /// </summary>
        public int FreeBoxLeftSec;
     
        public override void InitCtrl()
        {
            CheckRewardCache();
            CheckFreeBoxCD();
        }

        public void Dispose()
        {
        }

        public bool IsFlipBoxEnable()
        {
            // The box is usable only when today still has a flip left and the bias CD is zero or
            // less.
            return FlipBoxCfgHelper.IsTodayHasFlipTime() && FlipBoxCfgHelper.GetFlipBoxBiasCD() <= 0;
        }

        #region 子方法

        public void CheckRewardCache()
        {
            var cache = GameEntity.DataCtrl.FlipBox.GetRewardCache();
            if (cache.Count == 0)
            {
                return;
            }
            // Each cached reward id and amount is granted through RewardGet. An empty cache
            // returns early and skips the clear.
            foreach (var kv in cache)
            {
                int rewardId = kv.Key;
                double rewardNum = kv.Value;
                BaseRewardItem.CreateByRewardId(rewardId, rewardNum).
                    RewardGet(false, 1, default, default, false);
            }
            // The clear runs after the loop, so an exception in any grant leaves the whole cache
            // in place for the next InitCtrl.
            GameEntity.DataCtrl.FlipBox.ClearCurrentRewardCache();
        }

        private readonly string FLIP_BOX_KEY = "FLIP_BOX_KEY";
        public void CheckFreeBoxCD()
        {
            if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.FlipBox))
            {
                return;
            }
            // ExistTimer stops a second timer from being stacked when this method runs again from
            // FlipBoxEventCenter while the first timer is still counting.
            if (!IsFlipBoxEnable() && !GameEntity.TimerCtrl.ExistTimer(FLIP_BOX_KEY))
            {
                GameEntity.TimerCtrl.AddTimer(FLIP_BOX_KEY, 1.0f,
                     -1, FlipBoxCDCallback);
            }
        }

        private void UpdateTimeData()
        {
        }

        private void FlipBoxCDCallback()
        {
            UpdateTimeData();
            if (IsFlipBoxEnable())
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(FLIP_BOX_KEY);
                // -1.0 tells listeners the box is ready. Otherwise the payload is the current CD
                // from config, sent once per tick.
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("FlipBox_CountDown", -1.0));
            }
            else
            {
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("FlipBox_CountDown", FlipBoxCfgHelper.GetFlipBoxCD()));
            }
        }


        public List<Data_FlipBoxAward> GetAwardsData(bool isFirstEnter = false)
        {
            return new List<Data_FlipBoxAward>();
        }

        

        public void StartFlipBox()
        {
            // With no flips left today, nothing is counted and no event fires, so
            // FlipBoxEventCenter does not run its check.
            if (!FlipBoxCfgHelper.IsTodayHasFlipTime())
            {
                return;
            }
            GameEntity.DataCtrl.FlipBox.AddTodayAlreadyTimes();
            GameEntity.EventCtrl.TriggerEvent("FlipBox_StartFlipBoxSuccess");
        }
        #endregion
    }

}
