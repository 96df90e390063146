/*
 * Responds to global game events for the activity terrain: season-state changes, the milestone
 * phase-upgrade sequence, system unlocks, device renovation and piece gains, terrain unlocks and
 * ad counts. Handlers are bound by attribute and mostly pass work on to GameEntity controllers.
 * The phase-upgrade path is a chain of callbacks: a camera move, a short delay, the scene object's
 * upgrade animation, an icon fly-in, and then the completion window. The completion window finally
 * closes the blocking window that was opened at the start. During the chain, three UI elements are
 * moved into the Effect group and later back to Bottom.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Events;

public class ActivityTerrainEventCenter : MonoEventBinder
{
    [EventBinding("ActivityTerrain_StateChange")]
    void OnActivityTerrainStateChange(BaseEventArgs args)
    {
        // This runs fire-and-forget, so the handler returns before the async work finishes.
        HandleActivityTerrainStateChange().Coroutine();
    }

    static async ETTask HandleActivityTerrainStateChange()
    {
        var actState = GameEntity.ActivityTerrain.State;
        switch (actState)
        {
            case ActivityTerrainState.WaitOpen:
                // Both requests finish before UpdateStateChangeTimer runs at the end of the
                // method.
                await GameEntity.Activity.GetAllActivityInfo();
                await GameEntity.ActivityTerrain.GetSubsequentActivityTimeInfo();
                break;
            case ActivityTerrainState.Open:
                break;
            case ActivityTerrainState.CountDown:
                // CountDown开始的时候，玩家可能正在活动中，打开提示窗，提示所有活动物品清零
                if (GameEntity.Terrain.IsActivityTerrain)
                {
                    UICtrlExtension.CloseAllWindow(GameEntity.UICtrl);
                    var content = GameEntity.LanguageCtrl.GetById("ActTerrain_3");
                    var title = GameEntity.LanguageCtrl.GetById("ActTerrain_4");
                    var btnDesc = GameEntity.LanguageCtrl.GetById("ActTerrain_5");
                    GameEntity.TipCtrl.CommonTipBox(content, title, btnDesc,
                        () => {
                            GameEntity.GameSceneCtrl.BackToCurMainTerrain();
                        }, 1);
                }

                // The reward flag records whether any season-end rewards exist. Terrain data is
                // cleared at once only when there are none; otherwise it stays.
                var haveSeasonRewards = GameEntity.ActivityTerrain.GetSeasonEndRewards().Length > 0;
                GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward = haveSeasonRewards;
                if (!haveSeasonRewards)
                {
                    GameEntity.ActivityTerrain.ClearActivityTerrainData();
                }
                
                GameEntity.Email.StartRequest(6, 300);
                GameEntity.ActivityTerrain.SelfRankCache = -1;
                break;
            default:
                break;
        }
        
        // Runs for every state, including Open and unhandled ones.
        GameEntity.ActivityTerrain.UpdateStateChangeTimer();
    }
    
    [EventBinding("ActivityTerrain_MilestoneUpgradePhase")]
    void OnMilestoneUpgradePhase(BaseEventArgs args)
    {
        // The blocking window opened here stays open until the milestone animation in
        // ShowTravelComplete finishes.
        GameEntity.ActivityTerrain.IsInMilestoneUpgradePhaseAnim = true;
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        GameEntity.UICtrl.CloseAllWindow();
        GameEntity.UICtrl.OpenWindow<UICommonBlockWindow>();


        // For terrain id 104, the camera move, phase animation and fly-in are skipped, and the
        // completion window opens directly.
        if (GameEntity.DataCtrl.ActivityTerrain.CurTerrainId == 104)
        {
            ShowTravelComplete();
            return;
        }
        
        var actMilestoneSceneObject = GameEntity.ActivityTerrain.ActMilestoneSceneObject;
        // The same list hides the other group nodes here and shows them again in the local
        // function, so the Effect group stays visible the whole time.
        List<UIGroupEnum> ignoreGroupNode = new List<UIGroupEnum> {UIGroupEnum.Effect};
        var phaseProgress = actMilestoneSceneObject.PhaseProgress;
        var milestoneName =  actMilestoneSceneObject.MilestoneName;
        var upgradePhaseTips = actMilestoneSceneObject.UpgradePhaseTips;
        // 将进度条 话术等下悬到高优先级的节点
        UICtrlExtension.HideGroupNode(GameEntity.UICtrl, ignoreGroupNode);
        // These stay hidden during the camera move. They are moved under Effect and revealed after
        // the delay.
        phaseProgress.gameObject.SetActive(false);
        upgradePhaseTips.gameObject.SetActive(false);


        // 移动相机到活动场景镜头拉升处
        actMilestoneSceneObject.OnCameraStartMove();
        var targetPosition = actMilestoneSceneObject.transform.position;
        GameEntity.CameraCtrl.SetTargetPos(targetPosition, 1, () =>
        {
            GameEntity.TimerCtrl.Delay(0.5f, () =>
            {
                // Under the Effect group these elements stay visible while the other groups are
                // hidden. milestoneName may be null, so it is checked first.
                SetTransformToGroupNode(UIGroupEnum.Effect, phaseProgress.transform);
                SetTransformToGroupNode(UIGroupEnum.Effect, upgradePhaseTips.transform);
                if (milestoneName != null)
                {
                    SetTransformToGroupNode(UIGroupEnum.Effect, milestoneName.transform);
                }

                // 更新话术显示文本，并显示话术
                upgradePhaseTips.UpdataUpgradePhaseTips();
                upgradePhaseTips.transform.SetActive(true);

                // 播放升阶动
                actMilestoneSceneObject.UpgradePhase(() => 
                {
                    // Starts the restore and fly-in sequence once the upgrade animation reports
                    // that it is done.
                    UpgradePhaseEndShowTravelConpletePage().Coroutine();
                });
                var terrId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
                var cfg = ActivityTerrainCfgHelper.GetActivityTerrainCfg(terrId);
                // With progress bar type 2, the bar is shown without its phase text during the
                // animation. Its reset animation runs for the same duration as the upgrade
                // animation.
                if (cfg.ProgressBarType == 2)
                {
                    phaseProgress.gameObject.SetActive(true);
                    phaseProgress.HidePhaseTxt();
                    var duration = actMilestoneSceneObject.UpgradePhaseAnimDuration;
                    actMilestoneSceneObject.PlayResetHpAnim(duration);
                }
            });
        });

        // Reverses the earlier hiding: shows the groups again, returns the three elements to the
        // Bottom group, shows the bar with its phase text and hides the tips. It then flies the
        // reward icon.
        async ETTask UpgradePhaseEndShowTravelConpletePage()
        {
            UICtrlExtension.ShowGroupNode(GameEntity.UICtrl, ignoreGroupNode);
            SetTransformToGroupNode(UIGroupEnum.Bottom, phaseProgress.transform);
            SetTransformToGroupNode(UIGroupEnum.Bottom, upgradePhaseTips.transform);
            if (milestoneName != null)
            {
                SetTransformToGroupNode(UIGroupEnum.Bottom, milestoneName.transform);
            }

            //新的进度条需要显示出来 (第一个进度条，第一个话术，需要节点调整)
            phaseProgress.gameObject.SetActive(true);
            phaseProgress.ShowPhaseTxt();
            upgradePhaseTips.transform.SetActive(false);

            //设置旅行记录奖励物显示
            var itemPropId = ActTerrMilestoneCfgHelper.GetActMilestoneCfgByPhase(GameEntity.ActivityTerrain.GetCurPhase()-1).PropId;
            var rewardCount = 1;
            var iconPath = BaseRewardItem.CreateByRewardId(itemPropId,rewardCount).IconPath;

            var milestoneRtran = GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>()
                .GetMilestoneEntryRtran();
            // Converts the scene object's world position to UI camera space, so the icon starts
            // where the camera stopped and flies to the milestone entry in the main window.
            var uiCameraPos = UICtrlExtension.WorldPos3dToUICameraWorldPos(GameEntity.UICtrl, targetPosition);
            //播放飞入动画，记录节章
            UIImgFlyItem uIImgFlyItem = await GameEntity.FlyAnim
                .PlayImgFlyAsync(iconPath, uiCameraPos, milestoneRtran, 10);
                        
            // The completion window waits until the fly-in's last particle has finished.
            uIImgFlyItem.AddOnLastParticleFinishEvent(() =>
            {
                ShowTravelComplete();
            });
        }
    }

    static void ShowTravelComplete()
    {
        GameEntity.UICtrl.OpenWindow<UIActTaskOrMilestoneCompleteWindow>(win =>
        {
            win.ShowMilestoneAnim(() =>
            {
                // Closes the blocking window opened in OnMilestoneUpgradePhase only after the
                // milestone animation ends.
                GameEntity.UICtrl.CloseWindow<UICommonBlockWindow>();
            });
        });
    }
    
    
    static void SetTransformToGroupNode(UIGroupEnum groupEnum, Transform tran)
    { 
        var groupTrans = GameEntity.UICtrl.GetGroupNode(groupEnum);
        // SetParent with one argument keeps the world position, so elements do not jump when they
        // change group.
        tran.transform.SetParent(groupTrans);
    }
    
    [SystemStatusEventBinding(SystemIDEnum.ActivityTerrain)]
    void OnSystemUnlock(BaseEventArgs args)
    {
        // The task controller's InitCtrl still checks the unlock and the activity scene itself.
        GameEntity.ActivityTerrainTask.InitCtrl();
    }

    [SystemStatusEventBinding(SystemIDEnum.ActGoblin)]
    void OnActGoblinUnlock(BaseEventArgs args)
    {
        if (GameEntity.Terrain.IsActivityTerrain)
        {
            GameEntity.EventCtrl.TriggerEvent("AD_ActGoblinShow");
        }
    }
    
    [SystemStatusEventBinding(SystemIDEnum.ActInvestor)]
    void OnActInvestorUnlock(BaseEventArgs args)
    {
        if(!GameEntity.Terrain.IsActivityTerrain)
            return;
        GameEntity.ADReward.OnActInvestorUnlock();
    }

    [EventBinding("DeviceRenovate_LvChange")]
    void OnDeviceRenovateLvChange(BaseEventArgs args)
    {
        // Args of any other type are ignored.
        var eventArgs = args as EventArgsOne<int>;
        if (eventArgs == null)
        {
            return;
        }
        var deviceId = eventArgs.param1;
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        GameEntity.UICtrl.OpenWindow<UIActTerrIncomeMultipleWindow>(win =>
        {
            win.InitViewByDeviceRenovate(deviceId);
        });
    }
    
    [EventBinding("Event_DevicePieceNumChanged")]
    void OnDevicePieceGet(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsThree<int ,bool ,double>;
        if (eventArgs != null)
        {
            int propId = eventArgs.param1;
            bool isAdd = eventArgs.param2; 
            // Removals are ignored; only gains mark a device as new.
            if (!isAdd)
                return;
            // The first param of the prop's config is used as the device id.
            var deviceId = GamePropCfgHelper.GetPropParams(propId)[0];
            GameEntity.ActivityTerrain.AddHaveNewDevice(deviceId);
        }
    }

    [EventBinding("UnlockTerrain")]
    void OnTerrainUnlock(BaseEventArgs args)
    {
        // Only unlocks of activity terrains refresh the entrance UI.
        if (args is EventArgsOne<int> e && ActivityTerrainCfgHelper.IsActivityTerrain(e.param1))
        {
            GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_EntranceUIShouldUpdate");
        }
    }
    
    [EventBinding("AD_ADCountAdd")]
    void OnADCountAdd(BaseEventArgs args)
    {
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            GameEntity.ActivityTerrain.AddActivityTerrainADCount();

            // The growth-pack check is deferred to the next frame, after the ad count has been
            // added.
            GameEntity.TimerCtrl.NextFrame(GameEntity.ActGrowthPack.CheckShowGrowthPackWindowAboutADCount);
        }
    }
}
