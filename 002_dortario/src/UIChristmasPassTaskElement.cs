/*
 * Shows the Christmas pass task panel: an experience bar for progress inside the current level,
 * and a list of task rows in a fixed priority order. InitView fills the bar first and then the
 * list. Event bindings refresh the list when tasks update or rewards are claimed, and refresh the
 * bar when experience or level changes. Rows are kept in a pool that only grows: missing rows are
 * created from the prefab under content, and surplus rows are hidden rather than destroyed.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIChristmasPassTaskElement : UIElement
{
    [UIViewBinding]
    private uiUIChristmasPassTaskElement ui;

    /// <summary>
    /// Pooled task rows in display order. Creation appends to this list, and the list is never
    /// shrunk, so its count is the largest number of tasks shown so far.
    /// </summary>
    private List<UIChristmasPassTaskItem> itemList=new List<UIChristmasPassTaskItem>();
    
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public async ETTask InitView()
    {
        UpdateExpNode();
        await UpdateItemList();
    }

    /// <summary>
    /// Treats LevelNeed as a cumulative experience total and shows experience earned since the
    /// previous level's threshold. For example, at level 3 with a previous need of 100, a current
    /// need of 250 and 160 total experience, the bar reads 60/150 with a value of 0.4.
    /// </summary>
    private void UpdateExpNode()
    {
        var data = GameEntity.DataCtrl.Christmas;
        int currentLevel = data.CurrentLevel;
        int allExp = data.AllExp;
        var curLevelCfg = ChristmasCfgHelper.GetPassLevelCfg(currentLevel);
        // An unknown level leaves the level text and bar at whatever they last showed.
        if (curLevelCfg==null)
        {
            return;
        }

        ui.currentLvTxt.SetText(currentLevel.ToString());

        // Level 1 has no previous threshold to subtract, so raw total experience is compared with
        // the level's own need.
        if (currentLevel == 1)
        {
            ui.sliderTxt.SetText($"{allExp}/{curLevelCfg.LevelNeed}");
            ui.slider.SetValue((float)allExp/curLevelCfg.LevelNeed);
            return;
        }

        if (ChristmasCfgHelper.IsPassMaxLv(currentLevel))
        {
            //满级
            var maxCfg = ChristmasCfgHelper.GetPassLevelCfg(currentLevel - 1);
            var nextCfg = ChristmasCfgHelper.GetPassLevelCfg(currentLevel - 2);
            // At max level the bar is drawn full, with the span between the two preceding
            // configured thresholds as both numbers.
            int need = maxCfg.LevelNeed - nextCfg.LevelNeed;
            ui.sliderTxt.SetText($"{need}/{need}");
            ui.slider.SetValue(1f);
            return;
        }
        
        var lastCfg = ChristmasCfgHelper.GetPassLevelCfg(currentLevel - 1);
        var curNeed = allExp - lastCfg.LevelNeed;
        var maxNeed = curLevelCfg.LevelNeed - lastCfg.LevelNeed;
        ui.sliderTxt.SetText($"{curNeed}/{maxNeed}");
        ui.slider.SetValue((float)curNeed/maxNeed);
    }

    /// <summary>
    /// Sorts a fresh id list from the config helper and fits the row pool to its length, so each
    /// call rebinds every visible row.
    /// </summary>
    private async ETTask UpdateItemList()
    {
        var taskIdList = ChristmasCfgHelper.GetAllPassTaskIds();
        if (taskIdList==null)
        {
            return;
        }

        taskIdList.Sort(SortCfg);

        var showCount = taskIdList.Count;
        if (showCount > itemList.Count)
        {
            int createCount = showCount - itemList.Count;
            // Awaited so every index below showCount has a row before the binding loop runs.
            await CreateItem(createCount);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < showCount)
            {
                item.InitView(taskIdList[i],PlayFlyPointsIcon);
                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    /// <summary>
    /// Comparison for List.Sort. Unclaimed tasks come before claimed ones. Among unclaimed tasks,
    /// completed come first, then unlocked, then the rest. Any tie falls back to ascending id.
    /// </summary>
    private int SortCfg(int x,int y)
    {
        var taskX = ChristmasCfgHelper.GetPassTaskCfg(x);
        var taskY = ChristmasCfgHelper.GetPassTaskCfg(y);
        bool isGetX = GameEntity.DataCtrl.Christmas.IsTaskGetReward(x);
        bool isGetY = GameEntity.DataCtrl.Christmas.IsTaskGetReward(y);

        // Claimed tasks are ordered only by id; their completion and unlock state are not
        // consulted.
        if (isGetX&&isGetY)
        {
            return x - y;
        }

        if (isGetX && !isGetY)
        {
            return 1;
        }

        if (!isGetX && isGetY)
        {
            return -1;
        }
        
        bool isCompleteX = taskX.GetProgress(TaskSystemEnum.ChristmasPassTask).isComplete;
        bool isCompleteY = taskY.GetProgress(TaskSystemEnum.ChristmasPassTask).isComplete;
        
        if (isCompleteX&&isCompleteY)
        {
            return x - y;
        }

        if (isCompleteX && !isCompleteY)
        {
            return -1;
        }

        if (!isCompleteX && isCompleteY)
        {
            return 1;
        }
        
        bool isUnLockX = taskX.IsSystemUnlock();
        bool isUnLockY = taskY.IsSystemUnlock();
        
        if (isUnLockX&&isUnLockY)
        {
            return x - y;
        }

        if (isUnLockX && !isUnLockY)
        {
            return -1;
        }

        if (!isUnLockX && isUnLockY)
        {
            return 1;
        }
        return x - y;
    }

    private async ETTask CreateItem(int createCount)
    {
        for (int i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIChristmasPassTaskItem>(ui.content.transform,
                "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTask/UIChristmasPassTaskItem.prefab");
            itemList.Add(item);
        }
    }

    /// <summary>
    /// Given to each row and called with the claim button's world position, so the experience icon
    /// animation starts at the button and ends at flyNode.
    /// </summary>
    private void PlayFlyPointsIcon(Vector3 pos)
    {
        GameEntity.FlyAnim.PlayImgFly(ChristmasCfgHelper.Const.PassExpIcon, pos, ui.flyNode.rectTransform, 10);
    }

    [EventBinding("Christmas_PassTask_Update")]
    [EventBinding("Christmas_PassTask_GetReward")]
    private void OnUpdateTask(BaseEventArgs args)
    {
        // Event handlers are synchronous, so the rebuild is started without awaiting it.
        UpdateItemList().Coroutine();
    }

    [EventBinding("Christmas_PassExp_Change")]
    [EventBinding("Christmas_PassLevel_Change")]
    private void OnExpChange(BaseEventArgs args)
    {
        UpdateExpNode();
    }
}
