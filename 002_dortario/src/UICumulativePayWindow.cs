/*
 * Runs the cumulative top-up window. On awake it wires the close button, wraps the prefab's daily
 * reward icon and starts filling the preview strip. Before each show it awaits a server refresh of
 * the pay data, then builds the daily reward state and the reward rows. After that it reacts only
 * to bound game events: it closes on an activity state change and otherwise refreshes the daily
 * icon, the countdown, the full row list or the row progress as each event fires. Rows and icons
 * are kept in lists and reused across refreshes.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UICumulativePayWindow)]
public class UICumulativePayWindow : UIWindow
{
    private List<UICumulativePayRewardItem> rewardItems = new();
    private List<UIArenaSeasonRewardIconItem> previewRewardItems = new();
    
    [UIViewBinding] private uiUICumulativePayWindow ui;
    private UIArenaSeasonRewardIconItem dailyRewardItem = new UIArenaSeasonRewardIconItem();
    /// <summary>
    /// Built once at construction with the configured daily diamond count, and shown by the daily
    /// icon.
    /// </summary>
    private BaseRewardItem dailyRewardItemReward =
        BaseRewardItem.CreateByRewardId(2, CumulativePayCfgHelper.Const.DailyDiamondRewardNum);

    protected override async ETTask OnAwake()
    {
        ui.BtnClose.AddListener(ToCloseWindow);
        dailyRewardItem.SetOnClickAction(OnDailyRewardItemClick);
        // The daily icon wraps the existing DailyRewardItem object rather than a loaded prefab
        // copy.
        await dailyRewardItem.Awake(ui.DailyRewardItem.gameObject);
        dailyRewardItem.InitView(dailyRewardItemReward);
        UpdatePreviewRewards();
    }
    
    protected override void OnDestroy()
    {
        rewardItems.ForEach(item => item.Destroy());
        rewardItems.Clear();
        previewRewardItems.ForEach(item => item.Destroy());
        previewRewardItems.Clear();
        
        dailyRewardItem.Destroy();
        dailyRewardItem = null;
        dailyRewardItemReward = null;
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // The server refresh is awaited first so that the rows and the daily state are built from
        // current pay and claim data.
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
        var rewardDatas = CumulativePayCfgHelper.GetAllRewardCfgs(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // Unclaimed rewards come first, with each group in ascending ID order; for example, IDs 1
        // (claimed), 2 and 3 sort to 2, 3, 1.
        Array.Sort(rewardDatas, (a,b) =>
        {
            if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID) ==
                GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(b.ID))
            {
                return a.ID - b.ID;
            }
            
            if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(a.ID))
            {
                return 1;
            }
            
            return -1;
        });
        
        var needAddRewardItemCount = rewardDatas.Length - rewardItems.Count;        
        // Rows are created only for the shortfall, after one frame, and reused otherwise; rows
        // past the end of the sorted list are destroyed below.
        if (needAddRewardItemCount > 0)
        {
            await Awaiters.NextFrame;
            for (int i = 0; i < needAddRewardItemCount; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UICumulativePayRewardItem>(ui.Content.transform,
                    "Assets/ResBundles/Prefabs/UI/CumulativePay/UICumulativePayRewardItem.prefab");
                rewardItems.Add(item);
            }
        }

        for (var i = 0; i < rewardItems.Count; i++)
        {
            var item = rewardItems[i];
            if (i < rewardDatas.Length)
            {
                item.InitView(rewardDatas[i]);
            }
            else
            {
                item.Destroy();
            }
        }
        
    }

    private void UpdateTime()
    {
        // The countdown text is only set here, on each timer tick event, not when the window
        // opens.
        var timeString = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.CumulativePay.ActivityEndTime);
        ui.txtTime.SetTextID("SevenDay_2",timeString);
    }

    private void UpdatePreviewRewards()
    {
        UpdatePreviewRewardsAsync().Coroutine();
    }

    private async ETTask UpdatePreviewRewardsAsync()
    {
        var previewRewardDatas = CumulativePayCfgHelper.GetPreviewRewards(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        
        // A null or empty preview list returns without touching existing icons.
        if(previewRewardDatas is not {Length:>0})
            return;

        var needAddRewardItemCount = previewRewardDatas.Length - previewRewardItems.Count;        
        if (needAddRewardItemCount > 0)
        {
            for (int i = 0; i < needAddRewardItemCount; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.RewardContent_ContentSizeFitter.transform,
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                previewRewardItems.Add(item);
            }
        }

        for (var i = 0; i < previewRewardDatas.Length; i++)
        {
            var item = previewRewardItems[i];
            if (i < previewRewardItems.Count)
            {
                item.SetActivatedState(true);
                item.InitView(previewRewardDatas[i], 1f);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }
    
    private void UpdateDailyRewardItem()
    {
        // The mask and the red dot are always opposite: a claimed reward shows the mask, an
        // unclaimed one shows the dot.
        var isClaimed = GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond;
        ui.DailyRewardMask.SetActive(isClaimed);
        ui.dailyRewardRedDot.SetActive(!isClaimed);
    }

    private void OnDailyRewardItemClick()
    {
        // The request is sent whatever the claim state; the icon is redrawn when the daily reward
        // event fires.
        GameEntity.CumulativePay.GetDailyReward();
    }

    [EventBinding(GameEventDefines.CumulativePay_State_Change)]
    private void OnStateChange(BaseEventArgs args)
    {
        if (GameEntity.CumulativePay.State != CumulativePayActivityState.Open)
        {
            ToCloseWindow();
        }
    }

    [EventBinding(GameEventDefines.CumulativePay_DailyRewardGet_Change)]
    private void OnDailyRewardGet(BaseEventArgs args)
    {
        UpdateDailyRewardItem();
    }

    [EventBinding(GameEventDefines.CumulativePay_TimerTick)]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }
    [EventBinding(GameEventDefines.CumulativePay_RewardGet_Change)]
    private void OnRewardClaimed(BaseEventArgs args)
    {
        // A claim rebuilds the whole list and re-sorts it, so the claimed row moves after the
        // unclaimed ones.
        UpdateRewards();
    }
    
    [EventBinding(GameEventDefines.CumulativePay_Pay_Change)]
    private void OnCumulativePayChange(BaseEventArgs args)
    {
        // A pay change only refreshes the state, progress and buttons of existing rows; their
        // order and reward icons stay as they are.
        foreach (var item in rewardItems)
        {
            item.UpdateProgressAndBtn();
        }
    }
}
