/*
 * Drives the first birthday cumulative-pay popup. On awake it wires the close button, builds the
 * daily diamond icon and fills the preview reward strip. Before each show it awaits a server
 * refresh of cumulative-pay data, then redraws the daily-reward mask and the claimable reward
 * list. Reward rows and preview icons are kept in lists that only grow, are reused on each redraw
 * and are destroyed in OnDestroy. Event handlers keep the view in step: state leaving Open closes
 * the window, timer ticks redraw the countdown, and claim or pay changes redraw the rows or their
 * progress.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBirthdayOneCumulativePayWindow)]
public class UIBirthdayOneCumulativePayWindow : UIWindow
{
    [UIViewBinding] private uiUIBirthdayOneCumulativePayWindow ui;

    private readonly List<UIBirthdayOneCumulativePayRewardItem> rewardItems = new();
    private readonly List<UIArenaSeasonRewardIconItem> previewRewardItems = new();
    private UIArenaSeasonRewardIconItem dailyRewardItem = new UIArenaSeasonRewardIconItem();
    /// <summary>
    /// A fixed diamond amount from the config constant, built once with the window object and shown
    /// at scale 1 in OnAwake.
    /// </summary>
    private BaseRewardItem dailyRewardItemReward = BaseRewardItem.CreateByRewardId((int)PropsIdEnum.Diamond, CumulativePayCfgHelper.Const.DailyDiamondRewardNum);

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
        dailyRewardItem.SetOnClickAction(OnDailyRewardItemClick);
        // Awake is awaited before InitView so the icon is bound to the DailyRewardItem node before
        // it is filled.
        await dailyRewardItem.Awake(ui.DailyRewardItem.gameObject, this);
        dailyRewardItem.InitView(dailyRewardItemReward, 1f);
        UpdatePreviewRewards();
    }

    protected override void OnDestroy()
    {
        // Pooled elements are destroyed before the lists are cleared, so none outlive the window.
        rewardItems.ForEach(item => item.Destroy());
        rewardItems.Clear();
        previewRewardItems.ForEach(item => item.Destroy());
        previewRewardItems.Clear();
        dailyRewardItem.Destroy();
        dailyRewardItem = null;
        dailyRewardItemReward = null;
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // Awaited so the claim flags and the activity id that InitView reads come from the fresh
        // server data.
        await GameEntity.CumulativePay.RefreshCumulativePayFromServer();
        InitView();
    }

    private void InitView()
    {
        UpdateDailyRewardItem();
        UpdateRewards();
    }

    private void UpdateRewards()
    {
        // The caller does not wait for the rows to be created.
        UpdateRewardsAsync().Coroutine();
    }

    private async ETTask UpdateRewardsAsync()
    {
        var rewards = CumulativePayCfgHelper.GetAllRewardCfgs(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // Unclaimed rewards come before claimed ones, each group by ascending ID; for example, ID
        // 1 claimed with 2 and 3 unclaimed gives 2, 3, 1.
        Array.Sort(rewards, (a, b) =>
        {
            if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID) != GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(b.ID))
            {
                return GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID) ? 1 : -1;
            }

            return a.ID - b.ID;
        });
        // Creates only the shortfall: with 5 configs and 3 pooled rows, i runs 2 then 1 and adds
        // two rows; if the pool is large enough, nothing is created.
        for (var i = rewards.Length - rewardItems.Count; i > 0; i--)
        {
            rewardItems.Add(await GameEntity.UICtrl.CreateElement<UIBirthdayOneCumulativePayRewardItem>(ui.Content.transform, UIWindowPath.UIBirthdayOneCumulativePayRewardItem));
        }

        // Rows are matched to the sorted configs by position, so a row may show a different reward
        // after a claim reorders them.
        for (var index = 0; index < rewards.Length; index++)
        {
            var item = rewardItems[index];
            item.SetActivatedState(true);
            item.InitView(rewards[index]);
        }
    }

    private void UpdateTime()
    {
        var countTime = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.CumulativePay.ActivityEndTime);
        ui.txtTime.SetTextID(LangTb.SevenDay_2, countTime);
    }

    private void UpdatePreviewRewards()
    {
        UpdatePreviewRewardsAsync().Coroutine();
    }

    private async ETTask UpdatePreviewRewardsAsync()
    {
        var rewards = CumulativePayCfgHelper.GetPreviewRewards(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // With no preview configs, the strip is left as it is.
        if (rewards == null || rewards.Length == 0)
        {
            return;
        }

        for (var i = rewards.Length - previewRewardItems.Count; i > 0; i--)
        {
            previewRewardItems.Add(await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.RewardContent_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab"));
        }

        for (var index = 0; index < rewards.Length; index++)
        {
            var item = previewRewardItems[index];
            if (index < previewRewardItems.Count)
            {
                item.SetActivatedState(true);
                item.InitView(rewards[index], 1f);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    private void UpdateDailyRewardItem()
    {
        // Claimed shows the mask and hides the red dot; unclaimed does the reverse.
        var isClaimed = GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond;
        ui.DailyRewardMask.SetActive(isClaimed);
        ui.dailyRewardRedDot.SetActive(!isClaimed);
    }

    private void OnDailyRewardItemClick()
    {
        // The view is not touched here; the mask updates when CumulativePay_DailyRewardGet_Change
        // reaches OnDailyRewardGet.
        GameEntity.CumulativePay.GetDailyReward();
    }

    [EventBinding("CumulativePay_State_Change")]
    private void OnStateChange(BaseEventArgs args)
    {
        if (GameEntity.CumulativePay.State != CumulativePayActivityState.Open)
        {
            ToCloseWindow();
        }
    }

    [EventBinding("CumulativePay_DailyRewardGet_Change")]
    private void OnDailyRewardGet(BaseEventArgs args)
    {
        UpdateDailyRewardItem();
    }

    [EventBinding("CumulativePay_TimerTick")]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    [EventBinding("CumulativePay_RewardGet_Change")]
    private void OnRewardClaimed(BaseEventArgs args)
    {
        UpdateRewards();
    }

    [EventBinding("CumulativePay_Pay_Change")]
    private void OnCumulativePayChange(BaseEventArgs args)
    {
        // Only progress and buttons change here; order and configs stay until a claim event
        // rebuilds the rows.
        foreach (var item in rewardItems)
        {
            item.UpdateProgressAndBtn();
        }
    }
}
