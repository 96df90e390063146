/*
 * Moves the battle pass through its life cycle in response to events. Level-ups unlock rewards.
 * The end of the main timer marks the pass expired and starts a cooldown, and the end of the
 * cooldown closes it and starts the next pass. Reward and time data are written through
 * DataCtrl.BattlePassData, while status and timers go through BattlePassCtrl.
 */
using Dortario.Framework;
using Dortario.PB;

namespace Dortario.Game
{
    public class BattlePassEventCenter : MonoEventBinder
    {

        #region SystemStatus

        /// <summary>
        /// 系统状态改变
        /// </summary>
        /// <param name="args"></param>
        [SystemStatusEventBindingAttribute(SystemIDEnum.BattlePass)]
        void OnBattlePassSystemStatusChange(BaseEventArgs args = null)
        {
            // A system status change re-initialises the pass controller and then its task
            // controller.
            GameEntity.BattlePassCtrl.InitCtrl();
            GameEntity.BattlePassTask.InitCtrl();
        }
        #endregion

        [EventBindingAttribute("BattlePass_BattlePassLvChange")]
        void OnBattlePassLvChange(BaseEventArgs args = null)
        {
            var eventArgs = args as EventArgsTwo<int, int>;
            if (eventArgs == null)
            {
                return;
            }

            var oldPassLv = eventArgs.param1;
            var newPassLv = eventArgs.param2;
            var battlePassInfo = GameEntity.BattlePassCtrl.BattlePassInfo;
            // Unlocks every level above the old one up to the new one: old 3 and new 5 marks
            // levels 4 and 5. When new is not greater than old, nothing changes.
            for (var i = oldPassLv + 1; i <= newPassLv; i++)
            {
                var normalRewardInfo = GameEntity.DataCtrl.BattlePassData.GetNormalRewardInfoByLv(i);
                GameEntity.DataCtrl.BattlePassData.SetBattlePassRewardStatus(normalRewardInfo, BattlePassRewardStatus.CanGet);
                // VIP rewards are unlocked only when the low VIP flag is set, and they are looked
                // up in the low-VIP map.
                if (battlePassInfo.IsLowVIP)
                {
                    var vipRewardInfo = GameEntity.DataCtrl.BattlePassData.GetVIPRewardInfoByLv(i);
                    GameEntity.DataCtrl.BattlePassData.SetBattlePassRewardStatus(vipRewardInfo, BattlePassRewardStatus.CanGet);
                }
            }
        }

        [EventBindingAttribute("BattlePass_BattlePassVipStatusChange")]
        [EventBindingAttribute("BattlePass_BattlePassLowVipStatusChange")]
        [EventBindingAttribute("BattlePass_BattlePassHighVipStatusChange")]
        void OnBattlePassVIPStatusChange(BaseEventArgs args = null)
        {
            // All three VIP events run the same refresh for both VIP tiers.
            GameEntity.BattlePassCtrl.UnlockVIPRewardStatus(BattlePassVIPEnum.LowVip);
            GameEntity.BattlePassCtrl.UnlockVIPRewardStatus(BattlePassVIPEnum.HighVip);
        }

        [EventBindingAttribute("BattlePass_TimerEnd")]
        void OnBattlePassTimeEnd(BaseEventArgs args = null)
        {
            GameEntity.BattlePassCtrl.SetBattlePassStatus(BattlePassStatus.Expired);
            var currentPassCfg = BattlePassCfgHelper.GetBattlePassCfgById(GameEntity.BattlePassCtrl.BattlePassInfo.PassId);
            // The cooldown ends at now plus the pass config's CDTime in hours, e.g. a CDTime of 24
            // gives one day.
            GameEntity.DataCtrl.BattlePassData.SetCDOverTime(GameEntity.DateTime.Now.AddHours(currentPassCfg.CDTime));
        }

        [EventBindingAttribute("BattlePass_CDTimerEnd")]
        void OnBattlePassCDTimeEnd(BaseEventArgs args = null)
        {
            GameEntity.DataCtrl.BattlePassData.SetBattlePassIsOpen(false);
            var currentPassId = GameEntity.BattlePassCtrl.BattlePassInfo.PassId;
            // After the last configured pass the cycle wraps to pass 1; otherwise the next id is
            // the current id plus one.
            if (BattlePassCfgHelper.IsLastBattlePass(currentPassId))
            {
                GameEntity.BattlePassCtrl.StartBattlePass(1);
            }
            else
            {
                GameEntity.BattlePassCtrl.StartBattlePass(currentPassId + 1);
            }
        }

        [EventBindingAttribute("BattlePass_BattlePassStatusChange")]
        void OnStateChange(BaseEventArgs args)
        {
            var eventArgs = args as EventArgsOne<int>;
            // Swaps the pass window for the expired window only when the status value is 2 and the
            // pass window is open; null or other arguments do nothing.
            if (eventArgs is { param1: 2 } && GameEntity.UICtrl.HasOpen<UIBattlePassWindow>())
            {
                GameEntity.UICtrl.CloseWindow<UIBattlePassWindow>();
                GameEntity.UICtrl.OpenWindow<UIBattlePassExpiredWindow>();
            }
        }

    }
}
