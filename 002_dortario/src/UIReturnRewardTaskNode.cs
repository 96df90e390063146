/*
 * Drives the task section: a column of day tabs and a list of task items for the selected day.
 * InitView creates any missing tab items, binds each to a day with UpdateSelectTab as its
 * callback, then selects the day that GetTaskDay reports. Selecting a tab resets the scroll, moves
 * the highlight and reloads the day's tasks, sorted by SortCfg. Tab and task items are kept in
 * lists reused across refreshes. The task reward and task update events refresh every tab's red
 * dot and reload the task list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 奖励界面 “任务”
/// </summary>
public class UIReturnRewardTaskNode : UIElement
{
    [UIViewBinding] private uiUIReturnRewardTaskNode ui;

    /// <summary>
    /// Values start at 1, so (int)tab - 1 is the tab's index in tabItemList.
    /// </summary>
    public enum TabEnum
    {
        Day1 = 1,//玩家回归后第1天
        Day2,//玩家回归后第2天
        Day3,//玩家回归后第3天
        Day4,//玩家回归后第4天
        Day5,//玩家回归后第5天
        Day6,//玩家回归后第6天
        Day7,//玩家回归后第7天
    }

    protected async override ETTask OnAwake()
    {
    }

    /// <summary>
    /// Both item pools are owned here and destroyed together.
    /// </summary>
    protected override void OnDestroy()
    {
        tabItemList.ForEach(x => x.Destroy());
        tabItemList.Clear();
        tabItemList = null;
        taskItemList.ForEach(x => x.Destroy());
        taskItemList.Clear();
        taskItemList = null;
    }

    public void InitView()
    {
        InitViewAsync().Coroutine();
    }

    public async ETTask InitViewAsync()
    {
        await InitTab();
    }

    /// <summary>
    /// 初始化Tab按钮
    /// </summary>
    private async ETTask InitTab()
    {
        // Enum.GetValues returns values sorted by value, so tab item i is bound to day i + 1.
        var tabEnums = System.Enum.GetValues(typeof(TabEnum));
        int tabCount = tabEnums.Length;
        if (tabCount > tabItemList.Count)
        {
            var needCount = tabCount - tabItemList.Count;
            await CreateTabItems(needCount);
        }

        for (int i = 0; i < tabItemList.Count; i++)
        {
            var item = tabItemList[i];
            if (i < tabCount)
            {
                // Clicking a tab calls back into UpdateSelectTab with that tab's day.
                item.InitView((TabEnum)tabEnums.GetValue(i), UpdateSelectTab);
                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }

        }

        var dayIndex = GameEntity.DataCtrl.ReturnReward.GetTaskDay();
        // A day outside 1..7 only logs an error. The previous selection stays, and the task list
        // is not reloaded.
        if (Enum.IsDefined(typeof(TabEnum), dayIndex))
        {
            UpdateSelectTab((TabEnum)dayIndex);
        }
        else
        {
            Debug.LogError($"无效的天数：{dayIndex}");
        }
    }

    private async ETTask CreateTabItems(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIReturnRewardTaskTabItem>(ui.tabContent_Image.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardTaskTabItem.prefab");
            tabItemList.Add(item);
        }
    }

    private void UpdateSelectTab(TabEnum tab)
    {
        (ui.content.transform as RectTransform).SetAnchoredPosY(0);
        // Clears the old highlight before selectedTab changes; the task list reloads only on the
        // select call.
        UpdateSelectTabItem(false);
        // selectedTab must change between the two calls, since UpdateSelectTabItem reads it to
        // find which tab to clear or highlight.
        selectedTab = tab;
        UpdateSelectTabItem(true);
    }

    private void UpdateSelectTabItem(bool isSelect)
    {
        // If the tab items are not created yet, this returns without highlighting or loading
        // tasks.
        int curListIndex = (int)selectedTab - 1;
        if (curListIndex < 0 || curListIndex >= tabItemList.Count)
        {
            return;
        }

        tabItemList[(int)selectedTab - 1].UpdateSelect(isSelect);
        if (isSelect)
        {
            // The task list is reloaded without waiting, so this method returns before the items
            // are filled in.
            InitTaskItem().Coroutine();
        }
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    private void UpdateAllTabItem()
    {
        var itemLength = tabItemList.Count;
        for (int i = 0; i < itemLength; i++)
        {
            tabItemList[i].UpdateRedDot();
        }
    }

    private async ETTask InitTaskItem()
    {
        List<int> taskIds = ReturnRewardCfgHelper.GetTaskIdsByDay((int)selectedTab);
        // A null list from the helper leaves the current task items untouched.
        if (taskIds == null)
        {
            return;
        }

        taskIds.Sort(SortCfg);

        int taskCount = taskIds.Count;
        // This follows the same pool pattern as the tabs: create only the shortfall, then show the
        // first taskCount items and hide the rest.
        if (taskCount > taskItemList.Count)
        {
            int needCount = taskCount - taskItemList.Count;
            await CreateTasksItems(needCount);
        }

        for (int i = 0; i < taskItemList.Count; i++)
        {
            var item = taskItemList[i];
            if (i < taskCount)
            {
                item.SetActivatedState(true);
                item.InitView(taskIds[i]);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    /// <summary>
    /// 排序结果：
    /// 1、未领取的任务在前，已领取的在后
    /// 2、进度已完成的在前
    /// 3、系统已解锁的在前
    /// 其余按ID升序
    /// </summary>
    private int SortCfg(int x, int y)
    {
        // The sort keys, in order: tasks where TaskIsComplete is true go last; then
        // progress-complete tasks come first; then unlocked tasks come first; every tie breaks by
        // ascending id. For example, if x=5 is complete and y=3 is not, the result is 1, so 5
        // sorts after 3.
        Data_ReturnReward_Task xCfg = ReturnRewardCfgHelper.GetTaskCfg(x);
        Data_ReturnReward_Task yCfg = ReturnRewardCfgHelper.GetTaskCfg(y);

        bool xIsComplete = GameEntity.DataCtrl.ReturnReward.TaskIsComplete(x);
        bool yIsComplete = GameEntity.DataCtrl.ReturnReward.TaskIsComplete(y);

        // When both are complete, only id order decides. The later keys are not checked.
        if (xIsComplete && yIsComplete)
        {
            return x - y;
        }

        if (xIsComplete && !yIsComplete)
        {
            return 1;
        }

        if (!xIsComplete && yIsComplete)
        {
            return -1;
        }

        // This is reached only when neither task is complete, and it compares task progress within
        // the ReturnReward task system.
        bool xIsJumpFinish = xCfg.GetProgress(TaskSystemEnum.ReturnReward).isComplete;
        bool yIsJumpFinish = yCfg.GetProgress(TaskSystemEnum.ReturnReward).isComplete;

        if (xIsJumpFinish && yIsJumpFinish)
        {
            return x - y;
        }

        if (xIsJumpFinish && !yIsJumpFinish)
        {
            return -1;
        }

        if (!xIsJumpFinish && yIsJumpFinish)
        {
            return 1;
        }

        bool xIsUnlock = xCfg.IsSystemUnlock();
        bool yIsUnlock = yCfg.IsSystemUnlock();

        if (xIsUnlock && yIsUnlock)
        {
            return x - y;
        }

        if (xIsUnlock && !yIsUnlock)
        {
            return -1;
        }

        if (!xIsUnlock && yIsUnlock)
        {
            return 1;
        }

        // When neither task is unlocked, they fall back to ascending id.
        return x - y;
    }

    private async ETTask CreateTasksItems(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIReturnRewardTaskItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardTaskItem.prefab");
            taskItemList.Add(item);
        }
    }

    #region 事件

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_ReturnReward_OnGetTaskReward")]
    private void OnGetTaskReward(BaseEventArgs args)
    {
        InitTaskItem().Coroutine();
    }

    /// <summary>
    /// 刷新任务项
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_ReturnReward_OnGetTaskReward")]
    [EventBinding("Event_ReturnReward_OnTaskUpdate")]
    private void UpdateTabItem(BaseEventArgs args)
    {
        // Red dots are refreshed on every tab, not just the selected one, since a task change can
        // affect any day.
        UpdateAllTabItem();
        InitTaskItem().Coroutine();
    }

    #endregion

    #region Data

    /// <summary>
    /// The tab buttons, reused across InitView calls.
    /// </summary>
    private List<UIReturnRewardTaskTabItem> tabItemList = new List<UIReturnRewardTaskTabItem>();

    /// <summary>
    /// The task rows for the selected day, reused on every tab switch.
    /// </summary>
    private List<UIReturnRewardTaskItem> taskItemList = new List<UIReturnRewardTaskItem>();

    /// <summary>
    /// This starts at Day1, so the first UpdateSelectTab clears Day1's highlight before setting the
    /// real one.
    /// </summary>
    private UIReturnRewardTaskNode.TabEnum selectedTab = TabEnum.Day1;

    #endregion
}
