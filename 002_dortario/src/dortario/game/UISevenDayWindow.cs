/*
 * Runs the seven-day challenge window. Each show resets to day one, writes the countdown and
 * completion texts, builds one tab per TabEnum value, and selects the tab for the current day from
 * player data, which fills the task list for that day. The embedded points reward node is awakened
 * with the window and refreshed after the tabs and tasks. Tabs, tasks and the node's milestones
 * are pooled elements created from prefabs on demand and reused on later shows. While the window
 * lives, countdown, points and task state events update the texts, the tab red dots and the task
 * order.
 */
using ET;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static GameEventDefines;
using Sequence = DG.Tweening.Sequence;

namespace Dortario.Game
{
    // Prefab_UI
    [UIWindowConfigBinding((int)UIWindowEnum.WindowID_SevenDay)]
    public sealed class UISevenDayWindow : UIWindow
    {
        [UIViewBinding]
        uiUISevenDayWindow ui;

        /// <summary>
        /// Created with the window and awakened in OnAwake on the bound child object.
        /// </summary>
        private UISevenDayPointsRewardNode uiUISevenDayPointsRewardNode = new UISevenDayPointsRewardNode();

        private List<UISevenDayTabItem> tabItemList = new List<UISevenDayTabItem>();
        private List<UISevenDayTaskItem> taskItemList = new List<UISevenDayTaskItem>();
        /// <summary>
        /// Number of task elements still being created by InitTaskItem calls that are awaiting, so
        /// overlapping calls do not create the same shortfall twice.
        /// </summary>
        private int pendingTaskItemCount;

        /// <summary>
        /// Day whose tasks are shown; its value minus one indexes tabItemList.
        /// </summary>
        private TabEnum selectedTab = TabEnum.Day1;

        protected override async ETTask OnAwake()
        {
            ui.btnClose.AddListener(this.ToCloseWindow);
            ui.btnGetAll.AddListener(OnClickBtnGetAll);

            this.uiUISevenDayPointsRewardNode.Awake(ui.uiUISevenDayPointsRewardNode).Coroutine();
        }

        protected override void OnDestroy()
        {
            this.uiUISevenDayPointsRewardNode.Destroy();

            tabItemList.ForEach(x => x.Destroy());
            tabItemList.Clear(); tabItemList = null;

            taskItemList.ForEach(x => x.Destroy());
            taskItemList.Clear(); taskItemList = null;
        }

        protected override async ETTask OnBeforeShow(object[] args)
        {
            await InitView();
        }

        protected override async ETTask OnBeforeHide()
        {
            // Lets the points node pass the hide on to its milestones.
            this.uiUISevenDayPointsRewardNode.OnHide();
        }

        private async ETTask InitView()
        {
            // Reset so the first UpdateSelectTab deselects the Day1 tab before selecting the
            // data's day.
            selectedTab = TabEnum.Day1;
            UpdateCountDown(true);
            UpdateCompleteTask();

            await InitTab();

            await InitTaskItem();
            
            // Not awaited, so InitView finishes without waiting on the milestone row.
            this.uiUISevenDayPointsRewardNode.InitView().Coroutine();
        }

        #region UI更新

        /// <param name="isCalc">是否使用结束时间进行计算</param>
        /// <param name="seconds">剩余秒数</param>
        private void UpdateCountDown(bool isCalc, double seconds = 0)
        {
            // With isCalc the seconds come from the data's end time minus now; otherwise the
            // caller's value is used. Example: an end time 90 minutes ahead gives 5400 seconds.
            if (isCalc)
            {
                var endTime = GameEntity.DataCtrl.SevenDay.GetEndTime().ToLocalDateTime();
                var now = GameEntity.DateTime.Now;
                seconds = (endTime - now).TotalSeconds;
            }

            this.ui.countDownTxt.SetTextID("SevenDay_2", TimeFormatUtils.ToString(seconds));
        }

        private void UpdateCompleteTask()
        {
            var dataCtrl = GameEntity.DataCtrl.SevenDay;
            // Shows the completed task count over the number of all task ids for the data's
            // current day.
            this.ui.completeTxt.SetTextID("SevenDay_3", dataCtrl.GetCompleteTaskIds().Count, SevenDayCfgHelper.GetAllTaskIdsByDay(dataCtrl.GetDay()).Count);
        }

        private async ETTask InitTab()
        {
            // Enum.GetValues returns Day1 to Day7 in value order, so tab i shows day i + 1.
            List<TabEnum> tabEnums = Enum.GetValues(typeof(TabEnum)).Cast<TabEnum>().ToList();
            int newCount = tabEnums.Count;

            // 道具数量超出已有数量,需要新创建
            if (newCount > tabItemList.Count)
            {
                var needCount = newCount - tabItemList.Count;
                await CreateTabItems(needCount);
            }

            for (var i = 0; i < tabItemList.Count; i++)
            {
                var item = tabItemList[i];
                if (i < newCount)
                {
                    item.InitView(tabEnums[i], UpdateSelectTab);
                    item.SetActivatedState(true);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }

            var dfDay = GameEntity.DataCtrl.SevenDay.GetDay();
            // For a day outside the enum the error is logged, no tab is selected and selectedTab
            // stays Day1.
            if (Enum.IsDefined(typeof(TabEnum), dfDay))
            {
                UpdateSelectTab((TabEnum)dfDay);
            }
            else
            {
                Debug.LogError($"无效的天数：{dfDay}");
            }
        }

        private async ETTask CreateTabItems(int needCount)
        {
            for (int i = 0; i < needCount; i++)
            {
                UISevenDayTabItem item = await GameEntity.UICtrl.CreateElement<UISevenDayTabItem>(
                        this.ui.daysContent_Image.transform,
                        "Assets/ResBundles/Prefabs/UI/SevenDay/UISevenDayTabItem.prefab",
                        null
                    );

                this.tabItemList.Add(item);
            }
        }

        private void UpdateSelectTab(TabEnum tab)
        {
            // 设置UI到顶部
            (this.ui.taskContent.transform as RectTransform).SetAnchoredPosY(0);

            // Deselect runs with the old value and select with the new one. Each call also starts
            // a task rebuild, and the later rebuild uses the new day.
            UpdateSelectTabItem(false);
            selectedTab = tab;
            UpdateSelectTabItem(true);
        }

        private void UpdateSelectTabItem(bool isSelect)
        {
            var index = (int)selectedTab - 1;
            // Out of range happens while tabs are not created yet; then neither the tab nor the
            // task list is touched.
            if (index < 0 || index >= tabItemList.Count)
            {
                return;
            }
            tabItemList[(int)selectedTab - 1].UpdateSelect(isSelect);
            InitTaskItem().Coroutine();
        }

        private void UpdateAllTabItem()
        {
            var count = this.tabItemList.Count;
            for (int i = 0; i < count; i++)
            {
                // Red dots are refreshed on every tab, not only the selected one.
                this.tabItemList[i].UpdateRedDot();
            }
        }

        private async ETTask InitTaskItem()
        {
            // A null list from the helper leaves the current task elements as they are.
            var taskIds = SevenDayCfgHelper.GetTaskIdsByDay((int)selectedTab);
            if (taskIds == null)
            {
                return;
            }
            taskIds.Sort(SortCfg);
            int newCount = taskIds.Count;

            // 道具数量超出已有数量,需要新创建
            if (newCount > taskItemList.Count + pendingTaskItemCount)
            {
                // Example: 6 tasks, 2 elements, none pending: pending becomes 4 while those load.
                // A call arriving meanwhile sees 2 + 4 ≥ 6 and draws with the 2 it has. The call
                // below then redraws once the 4 are added.
                var needCount = newCount - taskItemList.Count - pendingTaskItemCount;
                pendingTaskItemCount += needCount;
                await CreateTasksItems(needCount);
                pendingTaskItemCount -= needCount;
                // The day may have changed meanwhile, so the list is drawn for the current one.
                await InitTaskItem();
                return;
            }

            for (var i = 0; i < taskItemList.Count; i++)
            {
                var item = taskItemList[i];
                // Elements past the day's task count are hidden, not destroyed.
                if (i < newCount)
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
        /// Orders task ids. Tasks the data marks complete go last. Among the rest, those whose
        /// progress reports complete come first, then unlocked ones, then the others, and ties fall
        /// back to ascending id. Example: 5 complete, 3 with progress done, 7 unlocked and 2 locked
        /// sort as 3, 7, 2, 5.
        /// </summary>
        private int SortCfg(int x, int y)
        {
            var cfgX = SevenDayCfgHelper.GetSevenDayTaskCfg(x);
            var cfgY = SevenDayCfgHelper.GetSevenDayTaskCfg(y);

            var isCompleteX = GameEntity.DataCtrl.SevenDay.TaskIsComplete(x);
            var isCompleteY = GameEntity.DataCtrl.SevenDay.TaskIsComplete(y);
            // x和y都已经完成
            if (isCompleteX && isCompleteY) return x - y;

            // x已经完成，y未完成
            if (isCompleteX && !isCompleteY) return 1;

            if (!isCompleteX && isCompleteY) return -1;

            var isF0 = cfgX.GetProgress(TaskSystemEnum.SevenDay).isComplete;
            var isF1 = cfgY.GetProgress(TaskSystemEnum.SevenDay).isComplete;
            if (isF0 && isF1) return x - y;

            if (isF0 && !isF1) return -1;

            if (!isF0 && isF1) return 1;

            var isUnlock0 = cfgX.IsSystemUnlock();
            var isUnlock1 = cfgY.IsSystemUnlock();
            if (isUnlock0 && isUnlock1) return x - y;

            if (isUnlock0 && !isUnlock1) return -1;

            if (!isUnlock0 && isUnlock1) return 1;

            return x - y;
        }

        private async ETTask CreateTasksItems(int needCount)
        {
            for (var i = 0; i < needCount; i++)
            {
                UISevenDayTaskItem item = await GameEntity.UICtrl.CreateElement<UISevenDayTaskItem>(
                        this.ui.taskContent.transform,
                        "Assets/ResBundles/Prefabs/UI/SevenDay/UISevenDayTaskItem.prefab",
                        null
                    );

                this.taskItemList.Add(item);
            }
        }

        private void OnClickBtnGetAll()
        {
            // Nothing is requested when no task reward can be collected.
            if (!GameEntity.SevenDay.IsCanGetTaskReward()) return;
            GameEntity.SevenDay.GetAllTaskRewardAndPoints();
        }

        #endregion

        #region 响应事件

        [EventBinding(nameof(Event_SevenDay_CountDown))]
        private void OnCountDown(BaseEventArgs args)
        {
            // Events carrying any other argument type are ignored.
            var data = args as EventArgsOne<double>;
            if (data != null)
            {
                this.UpdateCountDown(false, data.param1);
            }
        }

        /// <summary>
        /// Runs on the points event and refreshes the completed count text.
        /// </summary>
        [EventBinding(nameof(Event_SevenDay_OnGetPoints))]
        private void OnCompleteTask(BaseEventArgs args)
        {
            UpdateCompleteTask();
        }

        [EventBinding(nameof(Event_SevenDay_OnGetPoints))]
        [EventBinding(nameof(Event_SevenDayTask_StateChange))]
        private void UpdateTabItem(BaseEventArgs args)
        {
            // Points or task state changes can alter both the red dots and the sort order, so the
            // task list is resorted and redrawn.
            UpdateAllTabItem();
            InitTaskItem().Coroutine();
        }

        #endregion

        #region 界面分层

        /// <summary>
        /// Values start at 1 so each equals its day number, as compared with GetDay and passed to
        /// GetTaskIdsByDay.
        /// </summary>
        public enum TabEnum
        {
            Day1 = 1,
            Day2,
            Day3,
            Day4,
            Day5,
            Day6,
            Day7
        }

        #endregion
    }
}
