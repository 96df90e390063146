/*
 * Lists the arena daily tasks in a recycling circular scroll view and keeps a reset countdown
 * label updated while the window is open. OnAwake wires the close button and the row callback,
 * OnBeforeShow starts a timer keyed by WindowName, loads the task list and draws it, and
 * OnBeforeHide removes that timer. Each pooled row GameObject is bound once to an
 * ArenaMilestoneTaskItem, and the task award event redraws the rows.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(49)]
public class UIArenaMilestoneTaskWindow : UIWindow
{
    [UIViewBinding]
    private uiUIArenaMilestoneTaskWindow ui;

    private UICircularScrollView _circular_task;
    private List<Data_Arena_Task> _taskList;
    /// <summary>
    /// Keyed by row GameObject, so a recycled row reuses its existing item instead of building a
    /// new one; OnDestroy destroys every cached item.
    /// </summary>
    private Dictionary<GameObject, ArenaMilestoneTaskItem> _cacheTaskMap = new Dictionary<GameObject, ArenaMilestoneTaskItem>();

    protected override async ETTask OnAwake()
    {
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        _circular_task = ui.circular_task.GetComponent<UICircularScrollView>();
        _circular_task.Init(UpdateTaskItem);
    }

    protected override void OnDestroy()
    {
        foreach (var item in _cacheTaskMap)
            item.Value.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        GameEntity.TimerCtrl.AddTimer(WindowName, 1, -1, ShowOverTime);
        _taskList = ArenaTaskCfgHelper.GetArenaDailyTaskList();
        _circular_task.ShowList(_taskList.Count, true);
        // Fills the label at once rather than leaving it empty until the first timer tick.
        ShowOverTime();
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(WindowName);
    }

    private void ShowOverTime()
    {
        string remainsTime = TimeFormatUtils.ToString((long)GameEntity.DateTimeServer.GetLocalRemainSecondsInToday());
        ui.txt_resetTime.SetTextID("BattlePass_2", remainsTime);
    }

    private void UpdateTaskItem(GameObject obj, int index)
    {
        // The scroll view callback is synchronous, so the async body is started without being
        // awaited.
        UpdateTaskItemAsync().Coroutine();

        async ETTask UpdateTaskItemAsync()
        {
            if (!_cacheTaskMap.TryGetValue(obj, out var item))
            {
                item = new ArenaMilestoneTaskItem();
                // The item is stored in the cache only after its Awake has completed.
                await item.Awake(obj);
                _cacheTaskMap[obj] = item;
            }

            // The scroll view index is treated as 1-based: index 1 reads _taskList[0].
            item.UpdateInfo(_taskList[index - 1]);
        }
    }

    [EventBinding("ArenaTask_AfterGetTaskAward")]
    private void OnTaskStateChange(BaseEventArgs args)
    {
        _circular_task.UpdateList();
    }
}
