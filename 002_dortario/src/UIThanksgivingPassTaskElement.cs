/*
 * Drives the pass task page by showing the current pass level with the experience gained inside
 * it, and listing every pass task as a pooled row sorted by claim and completion state. InitView
 * fills the bar first, then awaits the list build. Task update and reward events rebuild the list,
 * while experience and level events redraw only the bar. Each row gets PlayFlyPointsIcon as its
 * claim callback, so points fly from the row toward the bar.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIThanksgivingPassTaskElement:UIElement
{
    [UIViewBinding]
    uiUIThanksgivingPassTaskElement ui;

    /// <summary>
    /// Row pool whose length only grows; rows beyond the current task count are deactivated, not
    /// destroyed.
    /// </summary>
    List<UIThanksgivingPassTaskItem> itemList = new List<UIThanksgivingPassTaskItem>();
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
    /// Treats each level's LevelNeed as a cumulative threshold: level 1 counts from zero, and later
    /// levels subtract the previous level's threshold. For example, at level 3 with thresholds 100
    /// and 250 and 180 experience, it shows 80/150 and a slider of about 0.53.
    /// </summary>
    void UpdateExpNode()
    {
        var data = GameEntity.DataCtrl.Thanksgiving;
        int lv = data.CurrentLevel;
        int curExp = data.AllExp;
        var levelCfg = ThanksgivingCfgHelper.GetPassLevelCfg(lv);
        // With no config for the current level, the level text and the bar keep whatever they
        // showed before.
        if (levelCfg == null)
        {
            return;
        }
        ui.currentLvTxt.SetText(lv.ToString());
        if (lv == 1)
        {
            ui.sliderTxt.SetText($"{curExp}/{levelCfg.LevelNeed}");
            ui.slider.SetValue((float)curExp / levelCfg.LevelNeed);
        }
        else if (ThanksgivingCfgHelper.IsPassMaxLv(lv))
        {
            // At the max level the bar is drawn full, sized by the span between the two preceding
            // thresholds rather than by current experience.
            var preCfg = ThanksgivingCfgHelper.GetPassLevelCfg(lv - 1);
            var prevPreCfg = ThanksgivingCfgHelper.GetPassLevelCfg(lv - 2);
            int actualExp = preCfg.LevelNeed - prevPreCfg.LevelNeed;
            ui.sliderTxt.SetText($"{actualExp}/{actualExp}");
            ui.slider.SetValue(1);
        }
        else
        {
            var preCfg = ThanksgivingCfgHelper.GetPassLevelCfg(lv - 1);
            int actualExp = curExp - preCfg.LevelNeed;
            int totalExp = levelCfg.LevelNeed - preCfg.LevelNeed;
            ui.sliderTxt.SetText($"{actualExp}/{totalExp}");
            ui.slider.SetValue((float)actualExp / totalExp);
        }
    }

    async ETTask UpdateItemList()
    {
        var taskIdList = ThanksgivingCfgHelper.GetAllPassTaskIds();
        if (taskIdList == null)
        {
            return;
        }
        // Sorted so unclaimed tasks come before claimed ones, then completed before incomplete,
        // then unlocked before locked, with ties broken by ascending id.
        taskIdList.Sort(SortCfg);
        int c = taskIdList.Count;
        if (c > itemList.Count)
        {
            // Only the shortfall is created, and each new row is awaited in turn before the rows
            // are filled.
            int create = c - itemList.Count;
            await CreateItem(create);
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < c)
            {
                // Every shown row is re-initialised with its task id and the fly callback, so a
                // rebuild also recomputes each row's state.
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
    /// Returns a negative value to place x first; whenever both tasks share a flag, it falls back
    /// to x - y.
    /// </summary>
    private int SortCfg(int x, int y)
    {
        var taskCfgA = ThanksgivingCfgHelper.GetPassTaskCfg(x);
        var taskCfgB = ThanksgivingCfgHelper.GetPassTaskCfg(y);

        bool IsAGet = GameEntity.DataCtrl.Thanksgiving.IsTaskGetReward(x);
        bool IsBGet = GameEntity.DataCtrl.Thanksgiving.IsTaskGetReward(y);
        if (IsAGet && IsBGet)
        {
            return x - y;
        }
        if(IsAGet && !IsBGet)
        {
            // A claimed task sinks below an unclaimed one; completion and unlock are only compared
            // when neither is claimed.
            return 1;
        }
        if(!IsAGet && IsBGet)
        {
            return -1;
        }
        
        bool IsAComplete = taskCfgA.GetProgress(TaskSystemEnum.ThanksgivingPassTask).isComplete;
        bool IsBComplete = taskCfgB.GetProgress(TaskSystemEnum.ThanksgivingPassTask).isComplete;
        if (IsAComplete && IsBComplete)
        {
            return x - y;
        }
        if(IsAComplete && !IsBComplete)
        {
            return -1;
        }
        if(!IsAComplete && IsBComplete)
        {
            return 1;
        }

        bool IsAUnlock = taskCfgA.IsSystemUnlock();
        bool IsBUnlock= taskCfgB.IsSystemUnlock();
        if (IsAUnlock && IsBUnlock)
        {
            return x - y;
        }
        if(IsAUnlock && !IsBUnlock)
        {
            return -1;
        }
        if(!IsAUnlock && IsBUnlock)
        {
            return 1;
        }

        return x - y;
    }
    
    async ETTask CreateItem(int createCount)
    {
        for (int i = 0; i < createCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIThanksgivingPassTaskItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingTask/UIThanksgivingPassTaskItem.prefab");
            itemList.Add(item);
        }
    }

    void PlayFlyPointsIcon(Vector3 pos)
    {
        // Animates the pass experience image from the given world position, the row's claim
        // button, to flyNode.
        GameEntity.FlyAnim.PlayImgFly(ThanksgivingCfgHelper.Const.PassExpName, pos, ui.flyNode.rectTransform,10,1);
    }
    
    [EventBinding(GameEventDefines.Thanksgiving_PassTask_Update)]
    [EventBinding(GameEventDefines.Thanksgiving_PassTask_GetReward)]
    void OnUpdateTask(BaseEventArgs args)
    {
        // The rebuild runs detached so the handler returns at once; the experience bar is not
        // redrawn here.
        UpdateItemList().Coroutine();
    }   
    
    [EventBinding(GameEventDefines.Thanksgiving_PassExp_Change)]
    [EventBinding(GameEventDefines.Thanksgiving_PassLevel_Change)]
    void OnExpChange(BaseEventArgs args)
    {
        UpdateExpNode();
    }
}
