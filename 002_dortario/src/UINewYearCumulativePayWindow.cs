/*
 * Runs the cumulative top-up activity window. On awake it binds the close button, attaches the
 * daily diamond icon to an existing node and starts filling the preview rewards. Before each show
 * it waits for the server refresh, then updates the daily reward marker and rebuilds the sorted
 * tier list. It owns the tier rows, preview icons and daily icon, and destroys them on close.
 * Events keep the window current: a claim change re-sorts and re-initialises every tier, a pay
 * change only refreshes progress and buttons, a timer tick rewrites the countdown, and any state
 * other than Open closes the window.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(238)]
public class UINewYearCumulativePayWindow : UIWindow
{
    #region Inspector属性

    [UIViewBinding] private uiUINewYearCumulativePayWindow ui;

    #endregion

    #region 成员变量

    /// <summary>
    /// 累充奖励项
    /// </summary>
    private List<UINewYearCumulativePayRewardItem> rewardItems = new List<UINewYearCumulativePayRewardItem>();

    /// <summary>
    /// 奖励预览Item
    /// </summary>
    private List<UIArenaSeasonRewardIconItem> previewRewardItems = new List<UIArenaSeasonRewardIconItem>();

    /// <summary>
    /// 每日领取Item
    /// </summary>
    private UIArenaSeasonRewardIconItem dailyRewardItem = new UIArenaSeasonRewardIconItem();
    /// <summary>
    /// Built once when the field is initialised and reused on every show. Its amount is the
    /// configured daily diamond count.
    /// </summary>
    private BaseRewardItem dailyRewardItemReward = BaseRewardItem.CreateByRewardId(2, CumulativePayCfgHelper.Const.DailyDiamondRewardNum);
    #endregion

    #region 生命周期

    /// <summary>
    /// 初始化
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);

        // 每日领取物品
        dailyRewardItem.SetOnClickAction(OnDailyRewardItemClick);
        // The daily icon wraps a node that already exists in the window instead of being
        // instantiated. Awake attaches it to that node before InitView fills it.
        await dailyRewardItem.Awake(ui.DailyRewardItem.gameObject);
        dailyRewardItem.InitView(dailyRewardItemReward);

        // Preview rewards are filled once at awake, not on each show, so they use the activity id
        // current at that moment.
        UpdatePreviewRewards();
    }

    /// Window重写OnDestroy
    protected override void OnDestroy()
    {
        // 奖励列表
        rewardItems.ForEach(item => item.Destroy());
        rewardItems.Clear();

        // 奖励预览Item
        previewRewardItems.ForEach(item => item.Destroy());
        previewRewardItems.Clear();

        // 每日领取Item Destroy
        dailyRewardItem.Destroy();
        dailyRewardItem = null;
        dailyRewardItemReward = null;
    }

    /// Window重写OnShow
    protected override async ETTask OnBeforeShow(object[] args)
    {
        //从服务器拉活动信息
        await GameEntity.CumulativePay.RefreshCumulativePayFromServer();
        // Runs only after the server refresh completes, so the claim flags and totals the rows
        // read are current.
        InitView();
    }

    #endregion

    #region 动态函数

    /// 初始化界面
    private void InitView()
    {
        UpdateDailyRewardItem();
        UpdateRewards();
    }
    

    /// 更新奖励项
    private void UpdateRewards()
    {
        UpdateRewardsAsync().Coroutine();
    }

    private async ETTask UpdateRewardsAsync()
    {
        var cfgs = CumulativePayCfgHelper.GetAllRewardCfgs(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // With no tiers, existing rows stay as they were. The countdown is not refreshed either,
        // because UpdateTime runs only at the end.
        if (cfgs == null || cfgs.Length == 0) return;

        // 把已领取的排后面
        System.Array.Sort(cfgs, (a, b) =>
        {
            // Unclaimed tiers sort first, and each group is ordered by ascending ID. For example,
            // IDs 1 (claimed), 2 and 3 sort as 2, 3, 1.
            if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID) == GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(b.ID))
            {
                return a.ID - b.ID;
            }

            return GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID) ? 1 : -1;
        });

        // 创建档位物品
        int needAddItemCount = cfgs.Length - rewardItems.Count;
        // Rows are only ever added for the shortfall. After a claim event, the same rows are
        // re-initialised with the newly ordered configs.
        if (needAddItemCount > 0)
        {
            await Awaiters.NextFrame;

            for (int i = 0; i < needAddItemCount; i++)
            {
                // New rows are parented under the scroll view's content, in the order they are
                // created.
                var item = await GameEntity.UICtrl.CreateElement<UINewYearCumulativePayRewardItem>(
                    ui.SV.content.transform,
                    "Assets/ResBundles/Prefabs/UI/ActCumulativePay/NewYear/UINewYearCumulativePayRewardItem.prefab");
                rewardItems.Add(item);
            }
        }
        // 刷新所有物品
        for (int i = 0; i < rewardItems.Count; i++)
        {
            var item = rewardItems[i];
            if (i < cfgs.Length)
            {
                item.SetActivatedState(true);
                item.InitView(cfgs[i]);
            }
            else //隐藏
            {
                // Surplus rows are hidden rather than destroyed, so they remain available if the
                // tier count grows.
                item.SetActivatedState(false);
            }
        }

        // 刷新倒计时
        UpdateTime();
    }

    /// 更新时间
    private void UpdateTime()
    {
        var endTime = GameEntity.CumulativePay.ActivityEndTime;
        // Formats the time remaining until the activity end and inserts it into the localized
        // template. The timer tick event re-runs this.
        string txtTime = GameEntity.DateTimeServer.GetRemainingTimeString(endTime);
        ui.txtTime.SetTextID("SevenDay_2", txtTime);
    }

    private void UpdatePreviewRewards()
    {
        UpdatePreviewRewardsAsync().Coroutine();
    }

    private async ETTask UpdatePreviewRewardsAsync()
    {
        var rewards = CumulativePayCfgHelper.GetPreviewRewards(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // Without preview rewards, existing preview icons are left untouched.
        if (rewards == null || rewards.Length == 0)
        {
            return;
        }
        // 创建档位物品
        int needCreateCount = rewards.Length - previewRewardItems.Count;
        if (needCreateCount > 0)
        {
            // Unlike the tier rows, preview icons are created without waiting a frame. They go
            // under the object carrying the content size fitter.
            for (int i = 0; i < needCreateCount; i++)
            {
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(
                    ui.RewardContent_ContentSizeFitter.transform,
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                previewRewardItems.Add(rewardItem);
            }
        }

        // 刷新所有物品
        for (var i = 0; i < rewards.Length; i++)
        {
            var item = previewRewardItems[i];
            if (i < previewRewardItems.Count)
            {
                item.SetActivatedState(true);
                item.InitView(rewards[i]);
            }
            else //隐藏
            {
                item.SetActivatedState(false);
            }
        }
    }

    private void UpdateDailyRewardItem()
    {
        // A claimed daily diamond shows the mask and hides the red dot; an unclaimed one shows the
        // red dot without the mask.
        bool isDiamondClaimed = GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond;
        ui.DailyRewardMask.SetActive(isDiamondClaimed);
        ui.dailyRewardRedDot.SetActive(!isDiamondClaimed);
        
    }

    #endregion

    #region 响应函数

    /// 点击每日领取
    private void OnDailyRewardItemClick()
    {
        // The result is not applied here; the daily-reward event later calls
        // UpdateDailyRewardItem.
        GameEntity.CumulativePay.GetDailyReward();
    }

    /// 显示状态改变
    [EventBinding("CumulativePay_State_Change")]
    private void OnStateChange(BaseEventArgs args)
    {
        // Any state other than Open closes the window, not just a closed state.
        if (GameEntity.CumulativePay.State != CumulativePayActivityState.Open)
        {
            ToCloseWindow();
        }
    }

    /// 每日钻石领取状态改变
    [EventBinding("CumulativePay_DailyRewardGet_Change")]
    private void OnDailyRewardGet(BaseEventArgs args)
    {
        UpdateDailyRewardItem();
    }

    /// 时间变化
    [EventBinding("CumulativePay_TimerTick")]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    /// 奖励领取状态改变
    [EventBinding("CumulativePay_RewardGet_Change")]
    private void OnRewardClaimed(BaseEventArgs args)
    {
        // Rebuilds every tier row, re-sorting so newly claimed tiers move to the end.
        UpdateRewards();
    }

    /// 累充值改变
    [EventBinding("CumulativePay_Pay_Change")]
    private void OnCumulativePayChange(BaseEventArgs args)
    {
        // Lighter than a claim change: order, descriptions and reward icons are kept, while each
        // row recomputes its state, progress text and buttons.
        foreach (var item in rewardItems)
        {
            item.UpdateProgressAndBtn();
        }
    }

    #endregion
}
