/*
 * Hosts the daily task window: a daily and a weekly reward node, a sorted, scrollable list of task
 * items and a reset countdown. OnAwake binds both nodes to their child objects; each show
 * reinitialises them, starts the countdown timer and rebuilds the task list, and after hide the
 * timer is removed. Task items are pooled like the node's reward items and re-sorted on every task
 * state or points event. A task item can trigger icons flying from its position to both nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using Color = UnityEngine.Color;
using Vector2 = UnityEngine.Vector2;

[UIWindowConfigBinding(164)]
public class UIDailyTaskWindow : UIWindow
{
    [UIViewBinding]
    private uiUIDailyTaskWindow ui;

    /// <summary>
    /// Key the countdown timer is registered under, so OnAfterHide removes exactly this timer.
    /// </summary>
    private string UIDailyTaskWindowResetCountDownTimerKey = "UIDailyTaskWindowResetCountDownTimerKey";
    private UIDailyTaskRewardNode uiDailyTaskRewardNode = new UIDailyTaskRewardNode();
    private UIDailyTaskRewardNode uiWeeklyTaskRewardNode = new UIDailyTaskRewardNode();
    private List<DailyTaskItem> itemList = new List<DailyTaskItem>();

    protected override async ETTask OnAwake()
    {
        // Both nodes must be awake before InitView uses their bound views.
        await uiDailyTaskRewardNode.Awake(ui.UIDailyTaskRewardNode.gameObject);
        await uiWeeklyTaskRewardNode.Awake(ui.UIWeeklyTaskRewardNode.gameObject);
        ui.btnClose.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        uiDailyTaskRewardNode.Destroy();
        uiDailyTaskRewardNode = null;
        uiWeeklyTaskRewardNode.Destroy();
        uiWeeklyTaskRewardNode = null;
        itemList.ForEach(x => x.Destroy());
        itemList = null;
    }

    protected override async ETTask OnBeforeHide()
    {
        uiDailyTaskRewardNode.OnHide();
        uiWeeklyTaskRewardNode.OnHide();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        InitView();
    }

    protected override async ETTask OnAfterHide()
    {
        // Stops the countdown while hidden; InitView registers it again on the next show.
        GameEntity.TimerCtrl.RemoveTimerByKey(UIDailyTaskWindowResetCountDownTimerKey);
    }

    private void InitView()
    {
        uiDailyTaskRewardNode.InitView(UIDailyTaskRewardNode.NodeType.Daily);
        uiWeeklyTaskRewardNode.InitView(UIDailyTaskRewardNode.NodeType.Weekly);
        GameEntity.TimerCtrl.AddTimer(UIDailyTaskWindowResetCountDownTimerKey, 1, -1, UpdateRestCountDown);
        ShowTaskItems().Coroutine();
        ui.scrollView.content.offsetMax = Vector2.zero;
    }

    /// <summary>
    /// Counts down to the next server midnight: adding a day and taking Date gives tomorrow at
    /// 00:00, so at 22:30 the remaining time is 5400 seconds, formatted into the DailyTask_4 text.
    /// </summary>
    private void UpdateRestCountDown()
    {
        var now = GameEntity.DateTimeServer.Now;
        now = now.AddDays(1);
        var resetTime = now.Date;
        string time = GameEntity.LanguageCtrl.GetById("DailyTask_4", TimeFormatUtils.ToString((resetTime - GameEntity.DateTimeServer.Now).TotalSeconds));
        ui.resetCountDownTxt.SetText(time);
    }

    private async ETTask ShowTaskItems()
    {
        var cfgList = DailyTaskCfgHelper.GetAllTaskCfgs();
        cfgList.Sort(SortCfg);
        var cfgCount = cfgList.Count;
        if (cfgCount > itemList.Count)
        {
            var needCount = cfgCount - itemList.Count;
            await CreateRewardItems(needCount);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < cfgCount)
            {
                item.SetActivatedState(true);
                // Each item gets PlayFlyPointsIcon as its callback to start the points flight from
                // a position.
                item.InitView(cfgList[i], PlayFlyPointsIcon);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }
    /// <summary>
    /// Tasks not marked complete come before completed ones; among those, tasks whose progress
    /// reports complete come first, then system-unlocked ones, with ties broken by ascending ID.
    /// Example: a claimable ID 5, an unlocked ID 2 and a completed ID 1 sort as 5, 2, 1.
    /// </summary>
    private int SortCfg(Data_DailyTask x, Data_DailyTask y)
    {
        var complete1 = GameEntity.DataCtrl.DailyTask.IsTaskComplete(x.ID);
        var complete2 = GameEntity.DataCtrl.DailyTask.IsTaskComplete(y.ID);
        if (complete1 && complete2)
            return x.ID - y.ID;
        if (complete1 && !complete2)
            return 1;
        if (!complete1 && complete2)
            return -1;
        var isCanReceive1 = x.GetProgress(TaskSystemEnum.DailyTask).isComplete;
        var isCanReceive2 = y.GetProgress(TaskSystemEnum.DailyTask).isComplete;
        if (isCanReceive1 && isCanReceive2)
            return x.ID - y.ID;
        if (isCanReceive1 && !isCanReceive2)
            return -1;
        if (!isCanReceive1 && isCanReceive2)
            return 1;
        var isUnlock1 = x.IsSystemUnlock();
        var isUnlock2 = y.IsSystemUnlock();
        if (isUnlock1 && isUnlock2)
            return x.ID - y.ID;
        if (isUnlock1 && !isUnlock2)
            return -1;
        if (!isUnlock1 && isUnlock2)
            return 1;
        return x.ID - y.ID;
    }

    [EventBinding("Event_DailyTask_StateChange")]
    [EventBinding("Event_OnGet_DailyTaskPoints")]
    private void OnTaskChange(BaseEventArgs args)
    {
        // Re-sorts and refreshes the whole list, since a state change can move a task to a
        // different position.
        ShowTaskItems().Coroutine();
    }

    private async ETTask CreateRewardItems(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<DailyTaskItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/DailyTask/DailyTaskItem.prefab");
            itemList.Add(item);
        }
    }


    /// <summary>
    /// Plays one flight per node from pos: icon 1 to the weekly node's icon and icon 2 to the daily
    /// node's icon.
    /// </summary>
    private void PlayFlyPointsIcon(UnityEngine.Vector3 pos)
    {
        GameEntity.FlyAnim.PlayImgFly("Assets/GameMain/ArmyRes/UISpritesInAtlas/DailyTask/Icon_DailTasks_1.png", pos, uiWeeklyTaskRewardNode.GetFlyRectTransform(), 10, 1);
        GameEntity.FlyAnim.PlayImgFly("Assets/GameMain/ArmyRes/UISpritesInAtlas/DailyTask/Icon_DailTasks_2.png", pos, uiDailyTaskRewardNode.GetFlyRectTransform(), 10, 1);
    }
}
