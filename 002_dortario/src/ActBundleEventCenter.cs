/*
 * Binds game events to the bundle controller. Device upgrades, milestone phases and a periodic
 * activity-time timer each run a wait-set check with their own check type, while UI-hide and
 * phase-animation events retry the pop-up queue. Purchase events update the saved data, and
 * growth-pack events forward to GameEntity.ActGrowthPack when the player is in the activity scene.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ActBundleEventCenter : MonoEventBinder
{
    const string ActBundleEventCenterTimerKey = "ActBundleEventCenterTimerKey";

    [EventBinding("Event_OnDeviceUpgradeLvl")]
    void OnCoachReachLv(BaseEventArgs args)
    {
        GameEntity.ActBundle.CheckToInsertWaitSellSet(ActBundleCheckType.DeviceLvReach);
        CheckUpgradeBundleGuide();
    }

    [EventBinding("ActivityTerrain_MilestoneUpgradePhase")]
    void OnPhaseChange(BaseEventArgs args)
    {
        GameEntity.ActBundle.CheckToInsertWaitSellSet(ActBundleCheckType.MilestonePhaseReach);
    }


    [EventBinding("LoadTerrain_OnLoadDone")]
    void CheckAddActTimer(BaseEventArgs args)
    {
        // The 5-second repeating timer exists only in the activity scene, and loading any other
        // scene removes it.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            if (!GameEntity.TimerCtrl.ExistTimer(ActBundleEventCenterTimerKey))
            {
                GameEntity.TimerCtrl.AddTimer(ActBundleEventCenterTimerKey, 5.0f, -1, OnActivityTimeChange);
            }
        }
        else
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(ActBundleEventCenterTimerKey);
        }
    }

    private void OnActivityTimeChange()
    {
        GameEntity.ActBundle.CheckToInsertWaitSellSet(ActBundleCheckType.AfterActivityOpenHours);
        // Once GetStartMinutes is 0 or less the timer stops itself; the next scene load can add it
        // again.
        if (GameEntity.ActivityTerrain.GetStartMinutes() <= 0)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(ActBundleEventCenterTimerKey);
        }
    }

    private void CheckUpgradeBundleGuide()
    {
        GameEntity.ActBundle.PopWindow();
    }   
    
    [EventBinding("ActivityTerrain_MilestoneUpgradePhaseAnimComplete")]
    private void CheckPhaseBundleGuide(BaseEventArgs args)
    {
        GameEntity.ActBundle.PopWindow();
    }

    [EventBinding("ActBundle_BuyBundleSuccess")]
    private void OnCoachBundleBuySuccess(BaseEventArgs args)
    {
        // Event arguments of any other type are ignored.
        if (args is EventArgsOne<int> arg)
        {
            int bundleId = arg.param1;
            // Counts the purchase, then ends the sale (which also records it as sold), then clears
            // the bundle held for TryGetBuyingBundleReward.
            GameEntity.DataCtrl.ActBundle.AddBundlePurchaseCount(bundleId);
            GameEntity.ActBundle.EndSellActBundle(bundleId);
            GameEntity.ActBundle.ResetBuyingBundle();
        }
    }

    [EventBinding("ActBundle_BuyCombineBundleSuccess")]
    private void OnBuyCombineBundle(BaseEventArgs args)
    {
        if (args is EventArgsOne<StoreProductEnum> arg)
        {
            StoreProductEnum profuctId = arg.param1;
            GameEntity.DataCtrl.ActBundle.AddInCombineList(profuctId);
        }
    }

    [SystemStatusEventBinding(SystemIDEnum.PushPack)]
    private void OnCoachBundleSystemUnlock(BaseEventArgs args)
    {
        GameEntity.ActBundle.CheckSystem();
    }

    [EventBinding("Event_UIAfterHide")]
    private void CheckShowWindow(BaseEventArgs args = null)
    {
        GameEntity.ActBundle.PopWindow();
    }

    [EventBinding("Event_OnDeviceBuild")]
    [EventBinding("ActGrowthPack_RewardClaimed")]
    private void OnNeedCheckGrowthPack(BaseEventArgs args)
    {
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)return;

        GameEntity.ActGrowthPack.CheckAnyAvailableGrowthPackReward();
    }

    [EventBinding("Event_NoWindow")]
    private void OnNoWindow(BaseEventArgs args)
    {
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            GameEntity.ActGrowthPack.CheckShowGrowthPackWindowAboutEnterActTerrain();
            GameEntity.ActGrowthPack.CheckShowGrowthPackWindowAboutADCount();
        }
    }
}
