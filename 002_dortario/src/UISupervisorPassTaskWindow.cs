/*
 * Lists the supervisor pass tasks in a recycling scroll view and shows a countdown to the next
 * local midnight. On awake it takes the sorted task list, initialises the circular scroll view
 * with CircularCallBack, and starts a per-update timer keyed by TICK_PASS_TASK. The scroll view
 * hands back row GameObjects, and each gets one cached UISupervisorPassTaskItem whose TaskID is
 * set from SortedCurrentTasks. When the task data changed event fires, the sorted list is rebuilt
 * and the visible rows are updated.
 */
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.SupervisorPassTask)]
public class UISupervisorPassTaskWindow : UIWindow
{
    [UIViewBinding]
    private uiUISupervisorPassTaskWindow ui;
    private const string TICK_PASS_TASK = "Supervisor_PassTask";
 
    private List<Data_SupervisorPassTask> CurTaskList { get => SupervisorConfigHelper.GetAllPassTaskList(); }
    private CircularScrollView.UICircularScrollView mainSV;
    private Dictionary<GameObject, UISupervisorPassTaskItem> passItems = new Dictionary<GameObject, UISupervisorPassTaskItem>();
    private List<Data_SupervisorPassTask> SortedCurrentTasks;
    private double LeftSeconds { get => GameEntity.Supervisor.GetPassReminingTime(); }


    protected override async ETTask OnAwake()
    {
        // Must be set before ShowList, because the row callbacks index this list.
        SortedCurrentTasks = GameEntity.Supervisor.GetSortedPassTaskList();

        mainSV = ui.ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        mainSV.Init(CircularCallBack);
        mainSV.ShowList(CurTaskList.Count, true);

        TryAddTimer();
        ui.closeBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        foreach(var item in passItems)
        {
            item.Value.Destroy();
        }
        passItems = null;
        TryRemoveTimer(TICK_PASS_TASK);
        ui.closeBtn.RemoveListener(ToCloseWindow);
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // A normalized position of 1 scrolls the list to its top each time the window opens.
        ui.ScrollRect.verticalNormalizedPosition = 1;
    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        mainSV.ShowList(CurTaskList.Count);
    }

    private void CircularCallBack(GameObject go, int index)
    {
        async ETTask LoadItem()
        {
            // The item is added before Awake is awaited. A repeat callback for the same object
            // then finds it instead of adding the key twice.
            if (!passItems.ContainsKey(go))
            {
                var item = new UISupervisorPassTaskItem();
                passItems.Add(go, item);
                await item.Awake(go);
            }
            var passItem = passItems[go];
            // The callback index is shifted down by one, so index 1 reads SortedCurrentTasks[0].
            RefreshPassItem(passItem, index - 1);
        }

        LoadItem().Coroutine();
    }

    private void RefreshPassItem(UISupervisorPassTaskItem item, int index)
    {
        item.TaskID = SortedCurrentTasks[index].ID;
    }

    private void RefreshUI()
    {
        mainSV.UpdateList();
    }

    private void TryAddTimer()
    {
        // Returns early if a timer with this key exists, so a second one is not registered.
        if (GameEntity.TimerCtrl.ExistTimer(TICK_PASS_TASK))
            return;

        GameEntity.TimerCtrl.AddTimer(TICK_PASS_TASK, -1, -1, () =>
        {
            UpdateTaskTimerText();
        }, "Default", -1, TimerUpdateType.Update);

    }

    private void TryRemoveTimer(string timerKey)
    {
        if (GameEntity.TimerCtrl.ExistTimer(timerKey))
            GameEntity.TimerCtrl.RemoveTimerByKey(timerKey, false);
    }

    private void UpdateTaskTimerText()
    {
        // At 22:30, for example, the span to the next midnight is 5400 seconds.
        var tommorrowZero = GameEntity.DateTime.Now.AddDays(1).Date;
        var outDateStr = $"{GameEntity.LanguageCtrl.GetById("BattlePass_19")} {TimeFormatUtils.ToString((tommorrowZero - GameEntity.DateTime.Now).TotalSeconds)}";
        ui.refreshTime.SetText(outDateStr);
    }
    
    [EventBinding("Supervisor_PassTaskDataChanged")]
    private void OnTaskProgressChange(BaseEventArgs args)
    {
        SortedCurrentTasks = GameEntity.Supervisor.GetSortedPassTaskList();
        RefreshUI();
    }
}
