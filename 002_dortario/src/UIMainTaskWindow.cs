/*
 * Lists the current main tasks in a scroll view and lets the player claim all rewards. Each show
 * runs InitView, which either shows the all-complete node or, one frame later, fills a pool of
 * item elements with the task ids. After any reward claim event the open window rebuilds itself
 * the same way.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding(179)]
public class UIMainTaskWindow : UIWindow
{
    [UIViewBinding]
    private uiUIMainTaskWindow ui;
    /// <summary>
    /// Item pool that only grows; surplus items are hidden, never destroyed.
    /// </summary>
    private List<UIMainTaskWindowItem> taskItemList = new List<UIMainTaskWindowItem>();

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnGetAll.AddListener(OnClickGetAll);
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        InitView();
    }

    private void InitView()
    {
        // When everything is complete the list is hidden and no items are built, but the red dot
        // is still refreshed.
        var isComplete = MainTaskCfgHelper.IsCurTerrainAllTaskCompleted();
        ui.allCompleteNode.SetActive(isComplete);
        ui.taskSw.SetActive(!isComplete);
        UpdateRedDot();
        if (isComplete)
        {
            return;
        }

        InitAsync().Coroutine();
    }

    private async ETTask InitAsync()
    {
        // Waits one frame before filling the list.
        await Awaiters.NextFrame;
        InitTaskItem().Coroutine();
    }

    private async ETTask InitTaskItem()
    {
        var taskIds = MainTaskCfgHelper.GetMainTaskIds();
        if (taskIds == null)
        {
            return;
        }

        var count = taskIds.Count;

        // Creates only the shortfall. Example: 5 task ids and 3 pooled items create 2 more.
        if (count > taskItemList.Count)
        {
            var need = count - taskItemList.Count;
            await CreateTasksItems(need);
        }

        for (var i = 0; i < taskItemList.Count; i++)
        {
            var item = taskItemList[i];
            // Example: 4 task ids with 5 pooled items activate and fill items 0 to 3 and hide item
            // 4.
            if (i < count)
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

    private void UpdateRedDot()
    {
        ui.btnAllRedDot.SetActive(GameEntity.MainTaskCtrl.IsCanGetTaskReward());
    }

    private async ETTask CreateTasksItems(int needCount)
    {
        for (var i = 0; i < needCount; i++)
        {
            var ele = await GameEntity.UICtrl.CreateElement<UIMainTaskWindowItem>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/MainTask/UIMainTaskWindowItem.prefab");
            taskItemList.Add(ele);
        }
    }

    private void OnClickGetAll()
    {
        GameEntity.MainTaskCtrl.GetTaskRewards();
    }

    [EventBinding(nameof(GameEventDefines.MainTask_AfterGetTaskAward))]
    private void OnGetTaskReward(BaseEventArgs args)
    {
        // Events that arrive while the window is closed are ignored; the next show rebuilds
        // anyway.
        if (!IsOpening)
        {
            return;
        }

        InitView();
    }
}
