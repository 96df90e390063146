/*
 * Lists the Easter pass tasks and shows pass level and experience progress. OnAwake awaits the
 * creation of TaskConfigCount task items inside the scroll content. Refresh then updates the
 * progress bar, sorts the task ids and binds each item to one id. Task events re-run only the sort
 * and bind, and exp or level events only the bar. OnDestroy destroys the created items.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIEasterTaskContent : UIElement
{
    [UIViewBinding]
    private uiUIEasterTaskContent ui;

    private readonly List<UIEasterTaskItem> taskItemList = new List<UIEasterTaskItem>();

    /// <summary>
    /// The id list is fetched once when the element is constructed and sorted in place on every
    /// refresh, so its order carries over between refreshes.
    /// </summary>
    private readonly List<int> taskConfigIdList = EasterConfigHelper.GetAllTaskConfigId();

    protected override async ETTask OnAwake()
    {
        await InitTaskItemList();
    }

    protected override void OnDestroy()
    {
        taskItemList.ForEach(e => e.Destroy());
        taskItemList.Clear();
    }

    public async ETTask Refresh()
    {
        RefreshPassLevelAndExp();
        RefreshTaskItemList();
    }

    private async ETTask InitTaskItemList()
    {
        // The item count comes from TaskConfigCount, but binding indexes taskConfigIdList by item
        // index. The id list therefore needs at least that many entries.
        for (int i = 0; i < EasterConfigHelper.TaskConfigCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIEasterTaskItem>(ui.ScrollArea.content
                .transform, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Task/UIEasterTaskItem.prefab");
            taskItemList.Add(item);
        }
    }

    private void RefreshPassLevelAndExp()
    {
        int allExp = GameEntity.Easter.GetAllExp();
        int currentLevel = GameEntity.Easter.GetCurrentLevel();
        var curLevelConfig = EasterConfigHelper.GetPassConfigById(currentLevel);
        // At level 1, total exp is shown against the level's ExpToNextLevel. For example, 40 exp
        // with a threshold of 100 shows 40/100 and a fill of 0.4.
        if (currentLevel == 1)
        {
            ui.Exp.SetText($"{allExp}/{curLevelConfig.ExpToNextLevel}");
            ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01(allExp / (float)curLevelConfig.ExpToNextLevel));
        }
        else if (currentLevel == EasterConfigHelper.GetPassMaxLevel())
        {
            // At max level the bar is full, and the last span appears on both sides. For example,
            // thresholds of 900 and 1200 show 300/300.
            var preLevel = EasterConfigHelper.GetPassConfigById(currentLevel-1);
            var combineExp = curLevelConfig.ExpToNextLevel - preLevel.ExpToNextLevel;
            ui.Exp.SetText($"{combineExp}/{combineExp}");
            ui.Filler.transform.SetLocalScaleX(1);
        }
        else
        {
            var preLevelConfig = EasterConfigHelper.GetPassConfigById(currentLevel-1);
            // Thresholds are treated as cumulative, so progress is measured from the previous
            // level's threshold. For example, with thresholds of 100 and 250 and 180 exp, the bar
            // shows 80/150 and a fill of about 0.53.
            var combineExp = allExp - preLevelConfig.ExpToNextLevel;
            var levelDifferenceExp = curLevelConfig.ExpToNextLevel - preLevelConfig.ExpToNextLevel;
            ui.Exp.SetText($"{combineExp}/{levelDifferenceExp}");
            // The float cast avoids integer division, and Clamp01 keeps the scale within 0..1.
            ui.Filler.transform.SetLocalScaleX(Mathf.Clamp01(combineExp / (float)levelDifferenceExp));
        }

        ui.Level.SetText($"{currentLevel}");
    }

    private void RefreshTaskItemList()
    {
        // Sort order: unclaimed before claimed (false sorts first), then complete before
        // incomplete, then system-unlocked before locked, then ascending id.
        taskConfigIdList.Sort((x, y) =>
        {
            int claimedComparison = GameEntity.Easter.HasClaimedTaskReward(x)
                .CompareTo(GameEntity.Easter.HasClaimedTaskReward(y));
            if (claimedComparison != 0)
            {
                return claimedComparison;
            }
            else
            {
                var taskX = EasterConfigHelper.GetTaskConfigById(x);
                var taskY = EasterConfigHelper.GetTaskConfigById(y);
                bool isCompleteX = taskX.GetProgress(TaskSystemEnum.EasterTask).isComplete;
                bool isCompleteY = taskY.GetProgress(TaskSystemEnum.EasterTask).isComplete;

                // Y is compared to X so that true (complete) sorts first.
                claimedComparison = isCompleteY.CompareTo(isCompleteX);

                if (claimedComparison != 0)
                {
                    return claimedComparison;
                }
                else
                {
                    bool isUnlockX = taskX.IsSystemUnlock();
                    bool isUnlockY = taskY.IsSystemUnlock();
                    claimedComparison = isUnlockY.CompareTo(isUnlockX);
                    return claimedComparison == 0 ? x.CompareTo(y) : claimedComparison;
                }
            }
        });

        for (int i = 0; i < taskItemList.Count; i++)
        {
            // Items get PlayFlyPointsIcon so they can fly the exp icon toward this panel's bar.
            taskItemList[i].Refresh(taskConfigIdList[i],PlayFlyPointsIcon);
        }
    }

    private void PlayFlyPointsIcon(Vector3 position)
    {
        // The pass exp icon flies from the given position to the bar's Icon.
        GameEntity.FlyAnim.PlayImgFly(EasterConfigHelper.Const.PassExpIcon, position, ui.Icon.rectTransform, 10, 1.0f);
    }

    [EventBinding("Easter_TaskStateChanged")]
    [EventBinding("Easter_TaskRewardChanged")]
    private void OnTaskUpdate(BaseEventArgs args)
    {
        RefreshTaskItemList();
    }
    [EventBinding("Easter_PassExpChanged")]
    [EventBinding("Easter_PassLevelChanged")]
    private void OnExpChange(BaseEventArgs args)
    {
        RefreshPassLevelAndExp();
    }
}
