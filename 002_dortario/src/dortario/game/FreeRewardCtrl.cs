/*
 * Tracks free rewards that go on a per-reward countdown after being claimed, and pays them out. A
 * claim plays a prop fly animation and stamps the receive time through the FreeReward data
 * service. It then calls CheckRecoverTimer, which starts one shared ticking timer unless every
 * reward is already claimable or the timer already exists. Each tick compares the claimable count
 * with a cached count and raises change and update events. Once every stored reward is claimable,
 * the timer removes itself.
 */
using Dortario.Framework;
using Dortario.PB;
using Newtonsoft.Json;
using UnityEngine;

namespace Dortario.Game
{
    public class FreeRewardCtrl : BaseCtrl
    {
        const string FreeRewardRecoverCountDownTimer = "FreeRewardRecoverCountDownTimer";

        /// <summary>
        /// Claimable count from the last check. Ticks raise the count-change event only when the
        /// fresh count differs from this value.
        /// </summary>
        int currRecoverRewardCount;
        public override void InitCtrl()
        {
            currRecoverRewardCount = GameEntity.DataCtrl.FreeReward.GetCanReceiveRewardCount();
            CheckRecoverTimer();
        }

        void CheckRecoverTimer()
        {
            var timerCtrl = GameEntity.TimerCtrl;
            // No timer is needed when nothing is recovering. The ExistTimer check stops repeated
            // claims from registering a second timer under the same key.
            if (GameEntity.DataCtrl.FreeReward.IsAllRewardCanReceive() || timerCtrl.ExistTimer(FreeRewardRecoverCountDownTimer))
            {
                return;
            }
            // The cache is refreshed before ticking starts, so the first tick reports only changes
            // that happen after this claim.
            currRecoverRewardCount = GameEntity.DataCtrl.FreeReward.GetCanReceiveRewardCount();
            timerCtrl.AddTimer(FreeRewardRecoverCountDownTimer, 1f, -1, OnRecoverCountDownUpdate);
        }

        void OnRecoverCountDownUpdate()
        {
            if (GameEntity.DataCtrl.FreeReward.IsAllRewardCanReceive())
            {
                // When all rewards have recovered, the timer stops and the final event replaces
                // the usual per-tick update event, because the method returns early.
                GameEntity.TimerCtrl.RemoveTimerByKey(FreeRewardRecoverCountDownTimer, false);

                GameEntity.EventCtrl.TriggerEvent("Event_FreeReward_AllReward_Recovered");
                return;
            }
            else
            {
                int newCount = GameEntity.DataCtrl.FreeReward.GetCanReceiveRewardCount();
                if (newCount != currRecoverRewardCount)
                {
                    currRecoverRewardCount = newCount;
                    GameEntity.EventCtrl.TriggerEvent("Event_FreeReward_Reward_RecoveredRewardCountChange");
                }
            }

            GameEntity.EventCtrl.TriggerEvent("Event_FreeReward_RecoverCountDown_Update");
        }

        public void ReceiveReward(SystemIDEnum id)
        {
            var freeRewardDataServie = GameEntity.DataCtrl.FreeReward;
            // IsReceived is true while the reward's countdown is still running, so a reward under
            // recovery cannot be claimed twice.
            if (freeRewardDataServie.IsReceived(id))// is recoving
            {
                return;
            }
            Data_FreeReward cfg = FreeRewardCfgHelper.GetFreeRewardCfg(id);
            if (cfg == null)
            {
                return;
            }
            var propId = cfg.PropId;
            // A configured PropId of 0 is replaced with the prop of the active sprint activity.
            // With no active activity, the fly animation still receives 0.
            if (propId == 0 && GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Active, out var activeSprintAct))
            {
                propId = SprintActCfgHelper.GetSprintActCfg(activeSprintAct.ServerSprintActId).PropId;
            }
            GameEntity.FlyAnim.PlayPropFly(propId, Vector3.zero, cfg.PropCount);

            // The receive time has to be written before CheckRecoverTimer runs. Otherwise that
            // check could still see every reward as claimable and start no timer.
            freeRewardDataServie.SetRewardReceiveTime(id);
            CheckRecoverTimer();

            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_FreeReward_ReceiveReward_Succ", (int)id));
        }

        public void ReceiveAllReward()
        {
            var freeRewardDataServie = GameEntity.DataCtrl.FreeReward;
            // The early exit means the success event is not raised when nothing is claimable.
            if (!freeRewardDataServie.HaveRewardCanReceive())
            {
                return;
            }

            foreach (var rewardId in FreeRewardCfgHelper.GetAllUnlockedRewardIds())
            {
                if (freeRewardDataServie.IsReceived(rewardId))
                {
                    continue;
                };
                Data_FreeReward cfg = FreeRewardCfgHelper.GetFreeRewardCfg(rewardId);
                // Ids without a config are skipped silently and get no receive time.
                if (cfg != null)
                {
                    var propId = cfg.PropId;
                    if (propId == 0 && GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Active, out var activeSprintAct))
                    {
                        propId = SprintActCfgHelper.GetSprintActCfg(activeSprintAct.ServerSprintActId).PropId;
                    }
                    GameEntity.FlyAnim.PlayPropFly(propId, Vector3.zero, cfg.PropCount);
                    freeRewardDataServie.SetRewardReceiveTime(rewardId);
                }
            }
            // The timer check and the success event happen once after the loop, not once per
            // reward.
            CheckRecoverTimer();
            GameEntity.EventCtrl.TriggerEvent("Event_FreeReward_ReceiveAllReward_Succ");
        }
    }
}
