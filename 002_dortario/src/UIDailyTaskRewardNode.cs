/*
 * Shows the points total, a progress slider and a row of reward items for either the daily or the
 * weekly points track, chosen once by InitView. InitView sets the mode and writes the score, then
 * asynchronously creates or reuses reward items and sets the slider once their layout is rebuilt.
 * Items are pooled in itemList: the list only grows, and surplus items are deactivated rather than
 * destroyed. Points and reward events rerun the item, score and slider refresh for the matching
 * mode.
 */
using System.Collections.Generic;
using Coffee.UIEffects;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIDailyTaskRewardNode : UIElement
{
    [UIViewBinding]
    private uiUIDailyTaskRewardNode ui;

    /// <summary>
    /// Set by InitView; selects the config lists, the score source and which reward event triggers
    /// a refresh.
    /// </summary>
    private NodeType nodeType;
    /// <summary>
    /// Reward item pool, index-aligned with the config list of the current mode; entries past the
    /// config count stay inactive.
    /// </summary>
    private List<DailyTaskRewardItem> itemList = new List<DailyTaskRewardItem>();

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        itemList.ForEach(x => x.Destroy());
        itemList = null;
    }

    public void InitView(NodeType nodeType)
    {
        this.nodeType = nodeType;
        // The score is written at once, while items and slider follow when the async creation
        // finishes, so the slider is never set before its items exist.
        UpdateScore();
        InitRewardItem().Coroutine();
    }

    public void OnHide()
    {
        itemList.ForEach(x => x.OnHide());
    }

    private async ETTask InitRewardItem()
    {
        if (nodeType == NodeType.Daily)
        {
            await CheckCreateDailyItems();
            UpdateDailySlider();
        }
        else
        {
            await CheckCreateWeelyItems();
            UpdateWeeklySlider();
        }
    }

    private void UpdateScore()
    {
        var score = 0;
        if (nodeType == NodeType.Daily)
            score = GameEntity.DataCtrl.DailyTask.GetDailyPointsCount();
        else score = GameEntity.DataCtrl.DailyTask.GetWeeklyPointsCount();
        ui.dailyScoreTxt.SetText(UnitUtils.ConvertCurrencyFormat(score));
    }

    /// <summary>
    /// At or beyond the last tier the slider is full. Otherwise index is the first tier not yet
    /// reached (0 if none), and the value is the score's fraction of that tier's points times that
    /// item's x position over 680, each clamped to 0..1. Example: tiers 20/40/60 and score 30 give
    /// index 1 and 30/40 = 0.75; an item at x 340 gives 0.5, so the value is 0.375.
    /// </summary>
    private void UpdateDailySlider()
    {
        var score = GameEntity.DataCtrl.DailyTask.GetDailyPointsCount();
        var cfgList = DailyTaskCfgHelper.GetAllDailyRewardCfgs();
        var cfgCount = cfgList.Count;
        if (score >= cfgList[cfgCount - 1].NeedPoints)
        {
            ui.slider.value = 1;
            return;
        }
        var index = 0;
        for (int i = cfgCount - 1; i >= 0; i--)
        {
            if (score >= cfgList[i].NeedPoints)
            {
                index = i + 1;
                break;
            }
        }

        // Leaves the slider unchanged when no item exists yet for this index, such as while item
        // creation is still pending.
        if (index >= itemList.Count)
            return;
        var item = itemList[index];
        if (item == null)
            return;
        var itemPos = ((RectTransform)item.transform).anchoredPosition;
        var totalLen = 680f;
        var progress1 = (float)score / cfgList[index].NeedPoints;
        progress1 = Mathf.Clamp01(progress1);
        var progress2 = itemPos.x / totalLen;
        progress2 = Mathf.Clamp01(progress2);
        ui.slider.value = progress1 * progress2;
    }

    /// <summary>
    /// Same calculation as UpdateDailySlider, using weekly points and weekly reward configs.
    /// </summary>
    private void UpdateWeeklySlider()
    {
        var score = GameEntity.DataCtrl.DailyTask.GetWeeklyPointsCount();
        var cfgList = DailyTaskCfgHelper.GetAllWeeklyRewardCfgs();
        var cfgCount = cfgList.Count;
        if (score >= cfgList[cfgCount - 1].NeedPoints)
        {
            ui.slider.value = 1;
            return;
        }
        var index = 0;
        for (int i = cfgCount - 1; i >= 0; i--)
        {
            if (score >= cfgList[i].NeedPoints)
            {
                index = i + 1;
                break;
            }
        }

        if (index >= itemList.Count)
            return;
        var item = itemList[index];
        if (item == null)
            return;
        var itemPos = ((RectTransform)item.transform).anchoredPosition;
        var totalLen = 680f;
        var progress1 = (float)score / cfgList[index].NeedPoints;
        progress1 = Mathf.Clamp01(progress1);
        var progress2 = itemPos.x / totalLen;
        progress2 = Mathf.Clamp01(progress2);
        ui.slider.value = progress1 * progress2;
    }

    private async ETTask CheckCreateDailyItems()
    {
        var cfgList = DailyTaskCfgHelper.GetAllDailyRewardCfgs();
        var cfgCount = cfgList.Count;
        // Only the shortfall is created, so reinitialising reuses the items already in the pool.
        if (cfgCount > itemList.Count)
        {
            var needCount = cfgCount - itemList.Count;
            await CreateRewardItems(needCount);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < cfgCount)
            {
                item.InitDailyView(cfgList[i]);
                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
        // Forces layout now so the item anchoredPosition values read by the slider update match
        // the new item set.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.rewardNode.transform as RectTransform);
    }

    private async ETTask CheckCreateWeelyItems()
    {
        var cfgList = DailyTaskCfgHelper.GetAllWeeklyRewardCfgs();
        var cfgCount = cfgList.Count;
        if (cfgCount > itemList.Count)
        {
            var needCount = cfgCount - itemList.Count;
            await CreateRewardItems(needCount);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            if (i < cfgCount)
            {
                item.InitWeeklyView(cfgList[i]);
                item.SetActivatedState(true);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.rewardNode.transform as RectTransform);
    }

    /// <summary>
    /// Items are created one at a time, each awaited, and appended under rewardNode in config
    /// order.
    /// </summary>
    private async ETTask CreateRewardItems(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<DailyTaskRewardItem>(ui.rewardNode.transform, "Assets/ResBundles/Prefabs/UI/DailyTask/DailyTaskRewardItem.prefab");
            itemList.Add(item);
        }
    }
    
    /// <summary>
    /// Target rect for the points flight animation played by the window.
    /// </summary>
    public RectTransform GetFlyRectTransform() { return ui.dailyPointIcon.rectTransform; }

    /// <summary>
    /// Refreshes every pooled item, the score text and the slider of the current mode; the reward
    /// handlers pass null, which is fine because args is not read.
    /// </summary>
    [EventBinding("Event_OnGet_DailyTaskPoints")]
    private void OnTaskPointChange(BaseEventArgs args)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            item.Update();
        }
        UpdateScore();
        if (nodeType == NodeType.Daily)
            UpdateDailySlider();
        else
        {
            UpdateWeeklySlider();
        }
    }

    [EventBinding("Event_OnGet_DailyReward")]
    private void OnGetDailyReward(BaseEventArgs args)
    {
        // Only the daily node reacts to daily reward claims; the weekly handler mirrors this.
        if (nodeType == NodeType.Daily)
        {
            OnTaskPointChange(null);
        }
    }

    [EventBinding("Event_OnGet_WeeklyReward")]

    private void OnGetWeeklyReward(BaseEventArgs args)
    {
        if (nodeType == NodeType.Weekly)
        {
            OnTaskPointChange(null);
        }
    }


    public enum NodeType
    {
        Daily,
        Weekly,
    }
}
