/*
 * Window listing every reward tier of the current cumulative-pay activity, plus a preview strip of
 * rewards and a daily diamond claim. Before each show it awaits a server refresh of the pay data,
 * then sets the daily item's state and fills the tier rows. Game events keep parts of the window
 * current afterwards: claims re-sort the rows, while pay changes only refresh each row's progress
 * and button. Rows and preview icons are pooled in lists that only grow and are destroyed with the
 * window.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.EasterCumulativePay)]
public class UIEasterCumulativePayWindow : UIWindow
{
    [UIViewBinding] private uiUIEasterCumulativePayWindow ui;

    private List<UIEasterCumulativePayRewardItem> rewardItems = new List<UIEasterCumulativePayRewardItem>();

    private List<UIArenaSeasonRewardIconItem> previewRewardItems = new List<UIArenaSeasonRewardIconItem>();

    /// <summary>
    /// Constructed directly, then bound in OnAwake to an existing object in the window's hierarchy
    /// rather than spawned from a prefab.
    /// </summary>
    private UIArenaSeasonRewardIconItem dailyRewardItem = new UIArenaSeasonRewardIconItem();

    /// <summary>
    /// The daily claim is shown as reward ID 2 with the configured daily diamond count.
    /// </summary>
    private BaseRewardItem dailyRewardItemReward =
        BaseRewardItem.CreateByRewardId(2, CumulativePayCfgHelper.Const.DailyDiamondRewardNum);

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
        dailyRewardItem.SetOnClickAction(OnDailyRewardItemClick);
        await dailyRewardItem.Awake(ui.DailyRewardItem.gameObject);
        dailyRewardItem.InitView(dailyRewardItemReward);
        // Preview rewards are built once here, not on each show.
        UpdatePreviewRewards();
    }

    protected override void OnDestroy()
    {
        rewardItems.ForEach(item => { item.Destroy(); });
        rewardItems.Clear();
        previewRewardItems.ForEach(item => { item.Destroy(); });
        previewRewardItems.Clear();
        dailyRewardItem.Destroy();
        dailyRewardItem = null;
        dailyRewardItemReward = null;
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // Awaited so that claim flags and the paid total are fresh before the rows read them.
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
        UpdateRewardsAsync().Coroutine();
    }

    private async ETTask UpdateRewardsAsync()
    {
        var rewards = CumulativePayCfgHelper.GetAllRewardCfgs(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // Unclaimed tiers come first, and each group is in ascending ID order; for example, IDs 1
        // (claimed), 2 and 3 sort to 2, 3, 1.
        Array.Sort(rewards, (a, b) =>
        {
            if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID) ==
                GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(b.ID))
            {
                return a.ID - b.ID;
            }

            return GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID) ? 1 : -1;
        });
        // Rows are reused by position, so after a re-sort row i may be re-initialized with a
        // different tier's config.
        var rewardNum = rewards.Length - rewardItems.Count;
        if (rewardNum > 0)
        {
            await Awaiters.NextFrame;
            for (var i = 0; i < rewardNum; i++)
            {
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIEasterCumulativePayRewardItem>(
                    ui.Content.transform, PathDefine.UI_Prefab_Root + "Activity/EasterCumulativePay/UIEasterCumulativePay_ItemNode.prefab");
                rewardItems.Add(rewardItem);
            }
        }

        for (int i = 0; i < rewardItems.Count; i++)
        {
            if (i < rewards.Length)
            {
                rewardItems[i].SetActivatedState(true);
                rewardItems[i].InitView(rewards[i]);
            }
            else
            {
                // Surplus rows left over from an earlier, longer list are hidden, not destroyed.
                rewardItems[i].SetActivatedState(false);
            }
        }
    }

    void UpdateTime()
    {
        // Called only from the timer-tick event, so the countdown text is set only when that event
        // fires.
        var showTime = GameEntity.DateTimeServer.GetRemainingTimeString(
            GameEntity.CumulativePay.ActivityEndTime, Language.Default);
        ui.txtTime.SetTextID("SevenDay_2", showTime);
    }

    void UpdatePreviewRewards()
    {
        UpdatePreviewRewardsAsync().Coroutine();
    }

    async ETTask UpdatePreviewRewardsAsync()
    {
        var rewards = CumulativePayCfgHelper.GetPreviewRewards(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // A null or empty preview list leaves the strip unchanged.
        if (rewards != null && rewards.Length > 0)
        {
            var num = rewards.Length - previewRewardItems.Count;
            if (num > 0)
            {
                // Unlike the tier rows, missing preview icons are created without first waiting a
                // frame.
                for (int i = 0; i < num; i++)
                {
                    var item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(
                        ui.RewardContent_ContentSizeFitter.transform,
                        "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                    previewRewardItems.Add(item);
                }
            }

            for (int i = 0; i < rewards.Length; i++)
            {
                var item = previewRewardItems[i];
                if (i < previewRewardItems.Count)
                {
                    item.SetActivatedState(true);
                    item.InitView(rewards[i]);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }
        }
    }

    void UpdateDailyRewardItem()
    {
        var isClaimed = GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond;
        // Mask and red dot are always opposite: a claimed reward shows the mask, an unclaimed one
        // shows the red dot.
        ui.DailyRewardMask.SetActive(isClaimed);
        ui.dailyRewardRedDot.SetActive(!isClaimed);
    }

    void OnDailyRewardItemClick()
    {
        GameEntity.CumulativePay.GetDailyReward();
    }

    [EventBinding(GameEventDefines.CumulativePay_State_Change)]
    void OnStateChange(BaseEventArgs args)
    {
        if (GameEntity.CumulativePay.State != CumulativePayActivityState.Open)
        {
            ToCloseWindow();
        }
    }

    [EventBinding(GameEventDefines.CumulativePay_DailyRewardGet_Change)]
    void OnDailyRewardGet(BaseEventArgs args)
    {
        UpdateDailyRewardItem();
    }

    [EventBinding(GameEventDefines.CumulativePay_TimerTick)]
    void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    [EventBinding(GameEventDefines.CumulativePay_RewardGet_Change)]
    void OnRewardClaimed(BaseEventArgs args)
    {
        // A claim re-runs the full row update, so the sort moves the claimed tier behind the
        // unclaimed ones.
        UpdateRewards();
    }

    [EventBinding(GameEventDefines.CumulativePay_Pay_Change)]
    void OnCumulativePayChange(BaseEventArgs args)
    {
        // Pay changes refresh only each row's progress and button, without re-sorting, because the
        // sort order depends only on claim status.
        foreach (var item in rewardItems)
        {
            item.UpdateProgressAndBtn();
        }
    }
}
