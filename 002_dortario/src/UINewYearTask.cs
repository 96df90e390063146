/*
 * Shows the New Year task page, with a pass level and experience header above a list of task rows.
 * OnAwake first creates a fixed number of rows, awaiting each one in turn, and only then
 * refreshes. A refresh recomputes the header and rebinds every row to a task id after sorting the
 * ids. Task events rebind the rows, and experience or level events redraw the header.
 */
using System.Collections.Generic;
using ET;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UINewYearTask : UIElement
{
    private readonly List<UINewYearTaskItem> taskItemList = new List<UINewYearTaskItem>();
    /// <summary>
    /// Loaded once when the object is created. The list is sorted in place on each refresh, so row
    /// i always shows element i.
    /// </summary>
    private readonly List<int> taskConfigIdList = NewYearConfigHelper.GetAllTaskConfigId();

    [UIViewBinding]
    private uiUINewYearTask ui;

    protected override async ETTask OnAwake()
    {
        await InitTaskItemList();
        RefreshView();
    }

    protected override void OnDestroy()
    {
        taskItemList.ForEach(e => e.Destroy());
        taskItemList.Clear();
    }

    public void RefreshView()
    {
        RefreshPassLevelAndExp();
        RefreshTaskItemList();
    }

    private async ETTask InitTaskItemList()
    {
        // The row count comes from TaskConfigCount. RefreshTaskItemList indexes taskConfigIdList
        // by row, so the id list needs at least that many entries.
        for (var i = 0; i < NewYearConfigHelper.TaskConfigCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UINewYearTaskItem>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTaskItem.prefab");
            taskItemList.Add(item);
        }
    }

    private void RefreshPassLevelAndExp()
    {
        // allExp is the cumulative total, and LevelNeed is used as a cumulative threshold per
        // level. Each bar shows progress within one level's step.
        var curLv = GameEntity.NewYear.GetCurrentLevel();
        var allExp = GameEntity.NewYear.GetAllExp();
        var curPassLv = NewYearConfigHelper.GetPassConfigById(curLv);
        if (curPassLv == null) return;

        ui.currentLvTxt.SetText($"{curLv}");

        // At level 1 there is no lower threshold. For example, 30 experience with LevelNeed 100
        // shows "30/100" and 0.3.
        if (curLv == 1)
        {
            ui.sliderTxt.SetText($"{allExp}/{curPassLv.LevelNeed}");
            ui.slider.SetValue((float)allExp / curPassLv.LevelNeed);
        }
        else if (curLv == NewYearConfigHelper.GetPassMaxLevel())
        {
            // At max level the bar is full and shows the size of the last step. For example,
            // LevelNeed 500 at max-1 and 400 at max-2 gives "100/100".
            var lastPass = NewYearConfigHelper.GetPassConfigById(curLv - 1);
            var lastLastPass = NewYearConfigHelper.GetPassConfigById(curLv - 2);
            var curExp = lastPass.LevelNeed - lastLastPass.LevelNeed;
            ui.sliderTxt.SetText($"{curExp}/{curExp}");
            ui.slider.SetValue(1);
        }
        else
        {
            // For example, at level 3 with LevelNeed 200 for level 2 and 350 for level 3, an
            // allExp of 260 shows "60/150" and 0.4.
            var lastLvPass = NewYearConfigHelper.GetPassConfigById(curLv - 1);
            var curExp = allExp - lastLvPass.LevelNeed;
            var needExp = curPassLv.LevelNeed - lastLvPass.LevelNeed;
            ui.sliderTxt.SetText($"{curExp}/{needExp}");
            ui.slider.SetValue((float)curExp / needExp);
        }
    }

    private void RefreshTaskItemList()
    {
        // Sort order: unclaimed tasks before claimed ones (false sorts before true), then complete
        // before incomplete, then unlocked before locked, then ascending id.
        taskConfigIdList.Sort((x, y) =>
        {
            var result = GameEntity.NewYear.HasReceivedTaskReward(x).CompareTo(GameEntity.NewYear.HasReceivedTaskReward(y));
            if (result != 0) return result;

            var xCfg = NewYearConfigHelper.GetTaskConfigById(x);
            var yCfg = NewYearConfigHelper.GetTaskConfigById(y);
            var xProgress = xCfg.GetProgress(Dortario.PB.TaskSystemEnum.NewYearTask);
            var yProgress = yCfg.GetProgress(Dortario.PB.TaskSystemEnum.NewYearTask);
            result = yProgress.isComplete.CompareTo(xProgress.isComplete);
            if (result != 0) return result;

            var xUnlock = xCfg.IsSystemUnlock();
            var yUnlock = yCfg.IsSystemUnlock();
            result = yUnlock.CompareTo(xUnlock);
            return result == 0 ? x.CompareTo(y) : result;
        });

        for (var i = 0; i < taskItemList.Count; i++)
        {
            // Each row gets the fly callback so a claim can animate an experience icon into the
            // header.
            taskItemList[i].InitView(taskConfigIdList[i], PlayFlyPointsIcon);
        }
    }

    private void PlayFlyPointsIcon(Vector3 pos)
    {
        // Flies the pass experience icon from the given world position to the header's flyNode.
        GameEntity.FlyAnim.PlayImgFly(NewYearConfigHelper.Const.PassExpIcon, pos, ui.flyNode.rectTransform);
    }

    #region 事件监听

    /// <summary>
    /// Task progress and claims change both the order and the row states, so all rows are rebound.
    /// </summary>
    [EventBinding("NewYear_TaskUpdate")]
    [EventBinding("NewYear_TaskGetReward")]
    private void OnTaskUpdate(BaseEventArgs args)
    {
        RefreshTaskItemList();
    }

    [EventBinding("NewYear_PassExpChange")]
    [EventBinding("NewYear_PassLevelChange")]
    private void OnExpChange(BaseEventArgs args)
    {
        RefreshPassLevelAndExp();
    }

    #endregion
}
