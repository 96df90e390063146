/*
 * Shows the arena season milestones in a circular scroll view, a countdown to ArenaSeasonEndTime
 * refreshed by a timer keyed by WindowName, and a red marker on the task button while
 * GameEntity.ArenaTask reports an achievable task. OnBeforeShow loads the sorted milestone list
 * and starts the timer; OnAfterShow then draws that list and scrolls toward the lowest pickable
 * milestone index, so it depends on the list already being loaded. Each row's ArenaMilestoneItem
 * is given this window and can call the public UpdateMilestoneList. An award event refreshes both
 * the rows and the marker, a status change refreshes only the marker, and the task button opens
 * UIArenaMilestoneTaskWindow.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(48)]
public class UIArenaMilestoneWindow : UIWindow
{
    [UIViewBinding]
    private uiUIArenaMilestoneWindow ui;

    private UICircularScrollView _circular_milestone;
    private List<Data_Arena_Milestone> _milestoneList;
    /// <summary>
    /// One item per row GameObject, created on first use and reused when the scroll view recycles
    /// that row.
    /// </summary>
    private Dictionary<GameObject, ArenaMilestoneItem> _cacheArenaMilestoneItemMap = new Dictionary<GameObject, ArenaMilestoneItem>();

    protected override async ETTask OnAwake()
    {
        _circular_milestone = ui.circular_milestone.GetComponent<UICircularScrollView>();
        _circular_milestone.Init(OnUpdateMilestoneItem);
        // Zero spacing places the milestone rows edge to edge.
        _circular_milestone.m_Spacing = Vector2.zero;

        ui.btn_close.onClick.AddListener(ToCloseWindow);
        ui.btn_task.onClick.AddListener(OnClickTask);
    }

    protected override void OnDestroy()
    {
        foreach (var item in _cacheArenaMilestoneItemMap)
            item.Value.Destroy();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        GameEntity.TimerCtrl.AddTimer(WindowName, 1, -1, ShowOverTime);
        ShowOverTime();
        _milestoneList = GameEntity.Arena.GetSortSeasonMilestoneConfigList();
        // The marker is recomputed on every show, since task state can change while the window is
        // hidden.
        ShowTaskRed();
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        _circular_milestone.ShowList(_milestoneList.Count, false);
        //移动到指定位置
        _circular_milestone.MoveToIndex(GameEntity.Arena.ArenaMilestoneCanPickMinIndex(), 3, 0.1f);
    }

    protected override async ETTask OnBeforeHide()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(WindowName);
    }

    public void UpdateMilestoneList()
    {
        _circular_milestone.UpdateList();
    }

    private void OnUpdateMilestoneItem(GameObject obj, int index)
    {
        if (!_cacheArenaMilestoneItemMap.TryGetValue(obj, out var item))
        {
            item = new ArenaMilestoneItem(obj, this);
            _cacheArenaMilestoneItemMap[obj] = item;
        }
        // The scroll view index is treated as 1-based: index 1 reads _milestoneList[0].
        item.UpdateInfo(_milestoneList[index - 1]);
    }

    private void ShowOverTime()
    {
        ui.txt_overTime.SetTextID("BattlePass_2",GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Arena.ArenaSeasonEndTime));
    }

    [EventBinding("ArenaTask_AfterGetTaskAward")]
    private void OnAfterGetTaskAward(BaseEventArgs args)
    {
        UpdateMilestoneList();
        ShowTaskRed();
    }

    [EventBinding("ArenaTask_StatusChange")]
    private void OnTaskStateChange(BaseEventArgs args)
    {
        ShowTaskRed();
    }

    private void ShowTaskRed()
    {
        ui.obj_taskRed.SetActive(GameEntity.ArenaTask.IsAnyTaskAchievable());
    }

    private void OnClickTask()
    {
        GameEntity.UICtrl.OpenWindow<UIArenaMilestoneTaskWindow>();
    }
}
