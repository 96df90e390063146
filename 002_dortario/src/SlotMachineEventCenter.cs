/*
 * Turns game events into slot-machine condition checks. Each handler calls CheckDiscount,
 * CheckMultipleUnlock and CheckRankDuring on GameEntity.SlotMachine with a check type that names
 * the trigger. When a terrain finishes loading inside an activity scene, a keyed timer starts and
 * reruns those checks with AfterActivityOpenHours. The timer removes itself once GetStartMinutes
 * reaches zero or less, and it is also removed when a non-activity terrain loads.
 */
using Dortario.Framework;
using UnityEngine;

public class SlotMachineEventCenter : MonoEventBinder
{
    /// <summary>
    /// One key serves add, exists and remove, so at most one such timer is managed here at a time.
    /// </summary>
    const string SlotMachineEventCenterTimerKey = "SlotMachineEventCenterTimerKey";

    #region 事件

    /// <summary>
    /// Every handler runs the same three checks in the same order: discount, multiple unlock, then
    /// rank.
    /// </summary>
    [EventBinding("Event_OnDeviceUpgradeLvl")]
    private void OnCoachReachLv(BaseEventArgs args)
    {
        GameEntity.SlotMachine.CheckDiscount(SlotMachineCheckType.DeviceLvReach);
        GameEntity.SlotMachine.CheckMultipleUnlock(SlotMachineCheckType.DeviceLvReach);
        GameEntity.SlotMachine.CheckRankDuring(SlotMachineCheckType.DeviceLvReach);
    }

    [EventBinding("LoadTerrain_OnLoadDone")]
    private void CheckAddActTimer(BaseEventArgs args)
    {
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            // Without this guard, reloading an activity terrain would add a second timer under the
            // same key.
            if (!GameEntity.TimerCtrl.ExistTimer(SlotMachineEventCenterTimerKey))
            {
                // Calls OnActivityTimeChange on a 5-second setting until removed by key.
                GameEntity.TimerCtrl.AddTimer(SlotMachineEventCenterTimerKey, 5f, -1, OnActivityTimeChange, "Default");
            }
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(SlotMachineEventCenterTimerKey, false);
        }
    }

    [EventBinding("ActTask_StatusChange")]
    private void OnTaskStatusChange(BaseEventArgs args)
    {
        GameEntity.SlotMachine.CheckDiscount(SlotMachineCheckType.CompleteTask);
        GameEntity.SlotMachine.CheckMultipleUnlock(SlotMachineCheckType.CompleteTask);
        GameEntity.SlotMachine.CheckRankDuring(SlotMachineCheckType.CompleteTask);
    }

    [EventBinding("ActivityTerrain_MilestoneUpgradePhaseAnimComplete")]
    private void OnPhaseChange(BaseEventArgs args)
    {
        GameEntity.SlotMachine.CheckDiscount(SlotMachineCheckType.MilestonePhaseReach);
        GameEntity.SlotMachine.CheckMultipleUnlock(SlotMachineCheckType.MilestonePhaseReach);
        GameEntity.SlotMachine.CheckRankDuring(SlotMachineCheckType.MilestonePhaseReach);
    }

    private void OnActivityTimeChange()
    {
        GameEntity.SlotMachine.CheckDiscount(SlotMachineCheckType.AfterActivityOpenHours);
        GameEntity.SlotMachine.CheckMultipleUnlock(SlotMachineCheckType.AfterActivityOpenHours);
        GameEntity.SlotMachine.CheckRankDuring(SlotMachineCheckType.AfterActivityOpenHours);
        // The three checks above still run on the tick that removes the timer, so the last state
        // is always rechecked once.
        if(GameEntity.ActivityTerrain.GetStartMinutes() <= 0)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(SlotMachineEventCenterTimerKey, false);
        }
    }

    /// <summary>
    /// 领取抽奖排行榜奖励
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_OnSlotMachineRank_GetReward")]
    private void OnGetReward(BaseEventArgs args)
    {
        GameEntity.SlotMachine.OnGetReward();
    }
    #endregion
}
