/*
 * Routes game events into the saving pot: the SavingPot system status event and terrain upgrades
 * go to GameEntity.SavingPot, while the activity saving pot reward and slot machine spending
 * update the counters in GameEntity.DataCtrl.SavingPot.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 存钱罐事件中心
/// </summary>
public class SavingPotEventCenter : MonoEventBinder
{
    [SystemStatusEventBinding(SystemIDEnum.SavingPot)]
    void OnSavingPotSystemOpen(BaseEventArgs args)
    {
        GameEntity.SavingPot.OnSystemOpen();
    }

    [EventBinding("Event_OnTerrainUpgradeAdded")]
    private void OnTerrainUpgradeAdded(BaseEventArgs args)
    {
        GameEntity.SavingPot.AccumulateDiamond();
    }

    [EventBinding("Event_ActSavingPot_RewardGet")]
    private void OnGetActSavingPotReward(BaseEventArgs args)
    {
        // The level is raised first, then the counter is zeroed for the new level.
        GameEntity.DataCtrl.SavingPot.AddActSavingPotLv(1);
        GameEntity.DataCtrl.SavingPot.ResetActSavingPotNum();
    }

    [EventBinding("Event_OnSlotMachine_CostProp")]
    private void OnSlotMachineRun(BaseEventArgs args)
    {
        // Only an int payload is counted; any other args are ignored.
        if (args is EventArgsOne<int> param)
        {
            int costAmount = param.param1;
            GameEntity.DataCtrl.SavingPot.AddActSavingPotNum(costAmount);
        }
    }



}
