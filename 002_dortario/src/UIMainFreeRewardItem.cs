/*
 * Main-screen entry for the daily task system. It is visible once DailyTask is unlocked, and a
 * click opens the daily task window. Its red dot mirrors the controller's flag. While that flag is
 * on, a badge shows the daily and weekly rewards that can be collected, so 2 daily and 1 weekly
 * show 3. Reward, points, state change and terrain load events all refresh the dot.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using Object = UnityEngine.Object;
using UnityEngine.Events;
using UnityEngine.Rendering;

public class UIMainFreeRewardItem : UIElement
{
    [UIViewBinding]
    private uiUIMainFreeRewardItem ui;

    protected override async ETTask OnAwake()
    {
        ui.FreeRewardBtn_Button.onClick.AddListener(OnFreeRewardBtnClick);
        CheckShowSelf();
        UpdateRedDot();
    }

    protected override void OnDestroy()
    {
    }

    private void CheckShowSelf()
    {
        bool isShow = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.DailyTask);
        ui.SetActive(isShow);
    }

    private void UpdateRedDot()
    {
        DailyTaskCtrl ctrl = GameEntity.DailyTask;
        bool isShowRedDot = ctrl.IsShowRedDot;
        ui.RedDot.SetActive(isShowRedDot);
        // When the flag is off the badge is left as it was; its visibility and text are only
        // recalculated while the dot is showing.
        if (!isShowRedDot)
        {
            return;
        }
        // 计算可领取的奖励
        int rewardCount = ctrl.CanGetDailyRewardCount() + ctrl.CanGetWeeklyRewardCount();
        ui.rewardCount.SetActive(rewardCount > 0);
        if (rewardCount > 0)
        {
            ui.rewardCount.SetText(rewardCount.ToString());
        }
    }

    private void OnFreeRewardBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIDailyTaskWindow>();
    }

    // 每日任务解锁
    [SystemStatusEventBinding(SystemIDEnum.DailyTask)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        CheckShowSelf();
    }

    [EventBinding("Event_OnGet_DailyTaskPoints")]
    [EventBinding("Event_OnGet_DailyReward")]
    [EventBinding("Event_OnGet_WeeklyReward")]
    [EventBinding("Event_DailyTask_StateChange")]
    [EventBinding("LoadTerrain_OnLoadDone")]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
