/*
 * Shows what is needed for the next shop rank: one task slot per child of the Tasks container,
 * plus an experience bar with a "current/needed" label. Init wraps each child in a task item
 * during awake, and the element starts hidden. RefreshUI hides it at max shop rank. Otherwise it
 * fills the tasks and the experience bar, and shows the element if either part succeeded. Task
 * status and progress events refresh only the matching task item, while experience-change events
 * rerun the whole RefreshUI.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ET;


public class UIBlueprintRankPromotionConditionItem : UIElement
{
    [UIViewBindingAttribute]
    uiUIBlueprintRankPromotionConditionItem ui;

    /// <summary>
    /// Holds one entry per child of ui.Tasks, in child order; RefreshTasks pairs these with the
    /// current task ids index by index.
    /// </summary>
    List<UIBlueprintRankTaskItem> taskItems = new();

    protected override async ETTask OnAwake()
    {
        Init();
        gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {

    }

    void Init()
    {
        for (int i = 0; i < ui.Tasks.childCount; i++)
        {
            var t = ui.Tasks.GetChild(i);
            var taskItem = new UIBlueprintRankTaskItem();
            // Awake is started without being awaited, so an item may still be initialising when
            // Init returns.
            taskItem.Awake(t.gameObject).Coroutine();
            taskItems.Add(taskItem);
        }
    }

    public void RefreshUI()
    {
        if (BlueprintCfgHelper.IsShopRankMax()) {
            gameObject.SetActive(false);
            return;
        }
            

        bool result = RefreshTasks();
        // RefreshExp is placed first so it always runs; with result || RefreshExp() the bar would
        // be skipped whenever the tasks succeeded.
        result = RefreshExp() || result;
        gameObject.SetActive(result);
    }


    bool RefreshTasks()
    {
        var lst = GameEntity.ShopRankTask.GetCurrentTaskIds();
        if(lst == null)
        {
            Debug.LogError("GetCurrentTaskIds() is null!");
            return false;
        }
        // On a count mismatch no task item is filled, rather than only some of them.
        if(lst.Count != taskItems.Count)
        {
            Debug.LogError($"taskCount:{lst.Count} != taskItems Count:{taskItems.Count}");
            return false;
        }

        for (int i = 0; i < lst.Count; i++)
        {
            taskItems[i].InitView(lst[i]);
        }
        return true;
    }

    bool RefreshExp()
    {
        var data = GameEntity.DataCtrl.Blueprint;
        int lv = data.GetLv();
        long exp = data.GetExp();

        //非法等级.
        var cfg = BlueprintCfgHelper.GetShopLvCfg(lv);
        if (cfg == null)
        {
            return false;
        }
        // The 1.0f forces float division, e.g. exp 30 with UpgradeNeedExp 120 gives 0.25 and the
        // label "30/120".
        ui.ExpProgress.SetValue(exp * 1.0f / cfg.UpgradeNeedExp);
        ui.ExpValue.SetText($"{exp}/{cfg.UpgradeNeedExp}");
        return true;
    }
    UIBlueprintRankTaskItem GetTaskItem(int taskId)
    {
        // Returns the first item whose TaskId matches, or null, so events for tasks not on display
        // are ignored.
        foreach (var i in taskItems)
        {
            if (i.TaskId == taskId)
            {
                return i;
            }
        }
        return null;
    }
    void UpdateTaskItem(int taskId)
    {
        var item = GetTaskItem(taskId);
        if (item != null) {
            item.RefreshUI();
        }
    }
    #region EventBind
    [EventBindingAttribute("ShopRankTask_StatusChange")]
    [EventBindingAttribute("ShopRankTask_ProgressUpdate")]
    void OnTaskStateChange(BaseEventArgs args)
    {
        // Args of any other type are ignored.
        if(args is EventArgsOne<int> eventArgs)
        {
            var taskId = eventArgs.param1;
            UpdateTaskItem(taskId);
        }
    }

    [EventBindingAttribute("Bluprint_ShopExp_Change")]
    void OnEXPChange(BaseEventArgs args)
    {
        RefreshUI();
    }
    #endregion

}
