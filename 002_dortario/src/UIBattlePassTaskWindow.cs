/*
 * Shows the current battle pass tasks in a recycling scroll view, plus a countdown to the next
 * daily refresh. The scroll view calls back with a pooled GameObject and an index. Each GameObject
 * gets one UIBattlePassTaskItem, created and awakened on first use and reused afterwards, which is
 * then pointed at a task from the cached sorted list. A progress-update event reloads that sorted
 * list and asks the scroll view to redraw. A keyed timer from TimerCtrl updates the countdown
 * text, and it is removed on destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using DG.Tweening;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(61)]
public class UIBattlePassTaskWindow : UIWindow
{
    [UIViewBinding] private uiUIBattlePassTaskWindow ui;

    private UICircularScrollView mainSV;
    private List<int> SortedCurrentTasks;

    private List<int> CurTaskList => GameEntity.BattlePassTask.CurTaskList;
    private double LeftSeconds => (GameEntity.BattlePassCtrl.BPExpireTime - GameEntity.DateTime.Now).TotalSeconds;

    /// <summary>
    /// Key shared with TimerCtrl; TryAddTimer skips adding when a timer under this key already
    /// exists, so at most one is registered.
    /// </summary>
    private string TK_BattlePassTaskTimer = nameof(TK_BattlePassTaskTimer);
    /// <summary>
    /// Maps each pooled row GameObject to its item wrapper, so recycled rows are not awakened
    /// twice.
    /// </summary>
    Dictionary<GameObject, UIBattlePassTaskItem> passItems = new Dictionary<GameObject, UIBattlePassTaskItem>();

    #region ===================== 生命周期方法 =====================
    protected override async ETTask OnAwake()
    {
        SortedCurrentTasks = GameEntity.BattlePassTask.SortedCurrentTasks;
        mainSV = ui.ScrollRect.GetComponent<UICircularScrollView>();
        mainSV.Init(CircularCallBack);
        TryAddTimer();
        ui.closeBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        foreach (var task in passItems)
        {
            task.Value.Destroy();
        }
        passItems = null;
        TryRemoveTimer(TK_BattlePassTaskTimer);
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        ui.ScrollRect.verticalNormalizedPosition = 1;
    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        mainSV.ShowList(CurTaskList.Count, false);
    }
    #endregion

    private void CircularCallBack(GameObject go, int index)
    {
        SetupPassItem(go, index).Coroutine();
    }

    private async ETTask SetupPassItem(GameObject go, int index)
    {
        if (!passItems.ContainsKey(go))
        {
            var item = new UIBattlePassTaskItem();
            passItems.Add(go, item);
            await item.Awake(go);
        }

        var _item = passItems[go];
        // The callback index is shifted down by one before indexing the sorted list, so callback
        // index 1 reads the first sorted task.
        RefreshPassItem(_item, index - 1);
    }

    private void RefreshPassItem(UIBattlePassTaskItem item, int index)
    {
        item.TaskID = SortedCurrentTasks[index];
    }

    // ================== Refresh ==================

    private void RefreshUI()
    {
        mainSV.UpdateList();
    }

    private void TryAddTimer()
    {
        if(GameEntity.TimerCtrl.ExistTimer(TK_BattlePassTaskTimer))
        {
            return;
        }

        GameEntity.TimerCtrl.AddTimer(TK_BattlePassTaskTimer, -1, -1,()=>
        {
            UpdateTaskTimerText();
        });
    }

    private void TryRemoveTimer(string timerKey)
    {
        if (GameEntity.TimerCtrl.ExistTimer(timerKey))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(timerKey);
        }
    }

    private void UpdateTaskTimerText()
    {
        var time = GameEntity.DateTime.Now;
        time = time.AddDays(1);
        var refreshTime = time.Date;
        // Adding a day and taking Date yields the coming midnight; at 22:30 that leaves 5400
        // seconds.
        double seconds = (refreshTime - GameEntity.DateTime.Now).TotalSeconds;
        var str = GameEntity.LanguageCtrl.GetById("BattlePass_19") + " " + TimeFormatUtils.ToString(seconds);
        ui.refreshTime.SetText(str);
    }


    // ================== Event 事件 ==================
    [EventBinding("BattlePass_TaskProgressUpdate")]
    private void OnTaskProgressChange(BaseEventArgs args)
    {
        SortedCurrentTasks = GameEntity.BattlePassTask.SortedCurrentTasks;
        RefreshUI();
    }
}
