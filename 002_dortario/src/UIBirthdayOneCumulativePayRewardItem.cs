/*
 * Drives one row of a cumulative-pay reward list. InitView stores a reward config, derives the
 * row's state from the claim record and the reach check, then draws the description, reward icons,
 * progress and buttons. That state decides which of the claimed marker, get button or jump button
 * shows, and what a click does. UpdateProgressAndBtn recomputes the state and redraws only the
 * progress and buttons, leaving the description and icons as they are. Reward icons are created
 * asynchronously, kept for reuse and destroyed with the row.
 */
using ET;
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public class UIBirthdayOneCumulativePayRewardItem : UIElement
{
    [UIViewBinding]
    private uiUIBirthdayOneCumulativePayRewardItem ui;

    private Data_CumulativePay_Reward cfg;

    /// <summary>
    /// "0.##" keeps at most two decimals and drops trailing zeros, e.g. 4.50 gives "4.5" and 10
    /// gives "10".
    /// </summary>
    private readonly string STRING_FORMAT_NUMBER = "0.##";
    private readonly string Color_ProgressString_Red = "D73E3E";
    /// <summary>
    /// This is read once when the row is constructed, so every row's currency prefix comes from
    /// this one store product, whatever its config says.
    /// </summary>
    private readonly string CurrencyCode = GameEntity.IAPCtrl.GetIsoCurrencyCode(StoreProductEnum.ws_act_savingpot1);

    /// <summary>
    /// This is a pool of icon elements that grows when a config needs more and never shrinks;
    /// surplus icons are hidden instead.
    /// </summary>
    private List<UIArenaSeasonRewardIconItem> rewardIconItems = new List<UIArenaSeasonRewardIconItem>();

    private ItemState state;
    
    protected override async ETTask OnAwake()
    {
        // Both buttons share OnClick; the current state decides whether a press claims the reward
        // or opens the shop.
        ui.btnGet.AddListener(OnClick);
        ui.btnJump.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        rewardIconItems.ForEach(item => item.Destroy());
        rewardIconItems.Clear();
    }
    
    public void InitView(Data_CumulativePay_Reward cfg)
    {
        // With a null config, the row keeps showing whatever it last showed.
        if (cfg == null)
        {
            return;
        }

        this.cfg = cfg;

        // The state must be set before UpdateView, because UpdateBtn reads it.
        UpdateState();
        UpdateView();
    }

    private void UpdateView()
    {
        UpdateDesc();
        UpdateRewards();
        UpdateProgress();
        UpdateBtn();
    }

    private void UpdateState()
    {
        // Claimed is checked first, so a reward already taken never shows as CanGet even though
        // its target is still met.
        if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(cfg.ID))
        {
            state = ItemState.RewardGot;
            return;
        }

        if (CumulativePayCfgHelper.IsRewardCanGet(cfg.ActivityID, cfg.ID))
        {
            state = ItemState.CanGet;
            return;
        }

        state = ItemState.NotEnough;
    }

    private void UpdateDesc()
    {
        var target = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        // Amounts of 1000 or more use the compact currency formatter; smaller ones use "0.##",
        // e.g. 99.9 gives "99.9".
        var temp = target >= 1000 ? UnitUtils.ConvertCurrencyFormatDynamic(target, false, false) : target.ToString(STRING_FORMAT_NUMBER);
        ui.descTxt.SetTextID("Topup_3", CurrencyCode + temp);
    }

    private void UpdateRewards()
    {
        UpdateRewardsAsync().Coroutine();
    }

    private async ETTask UpdateRewardsAsync()
    {
        var rewardItems = BaseRewardItem.CreateByRewardIds(cfg.RewardIDs, cfg.RewardNums);
        
        // Only the shortfall is created. For example, 3 rewards with 1 pooled icon creates 2,
        // while 2 rewards with 4 pooled creates none and hides the last 2.
        var needCreateNum = rewardItems.Length - rewardIconItems.Count;
        if (needCreateNum > 0)
        {
            // Icon creation starts a frame later, so the icons appear some time after InitView has
            // already returned.
            await Awaiters.NextFrame;

            for (var i = 0; i < needCreateNum; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                rewardIconItems.Add(item);
            }
        }
        
        for (var i = 0; i < rewardIconItems.Count; i++)
        {
            var item = rewardIconItems[i];
            if (i < rewardItems.Length)
            {
                item.SetActivatedState(true);
                item.InitView(rewardItems[i]);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
    }

    public void UpdateProgressAndBtn()
    {
        UpdateState();
        UpdateProgress();
        UpdateBtn();
    }

    private void UpdateBtn()
    {
        switch (state)
        {
            case ItemState.RewardGot:
                ui.getNode.SetActive(true);
                ui.btnGet.SetActive(false);
                ui.btnJump.SetActive(false);
                break;
            case ItemState.CanGet:
                ui.getNode.SetActive(false);
                ui.btnGet.SetActive(true);
                ui.btnJump.SetActive(false);
                break;
            case ItemState.NotEnough:
            default:
                ui.getNode.SetActive(false);
                ui.btnGet.SetActive(false);
                ui.btnJump.SetActive(true);
                break;
        }
    }

    private void UpdateProgress()
    {
        var target = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        var current = GameEntity.DataCtrl.CumulativePay.CumulativePay;
        
        var targetStr = target >= 1000 ? UnitUtils.ConvertCurrencyFormatDynamic(target, false, false) : target.ToString(STRING_FORMAT_NUMBER);
        var currentStr = current >= 1000 ? UnitUtils.ConvertCurrencyFormatDynamic(current, false, false) : current.ToString(STRING_FORMAT_NUMBER);
        
        // The paid amount is tinted red until it reaches the target, e.g. 30 of 50 shows a red
        // "30" in "30/50", while 50 of 50 is plain.
        var current2 = current >= target ? currentStr : $"<color=#{Color_ProgressString_Red}>{currentStr}</color>";
        ui.txtProgress.SetText(current2 + "/" + targetStr);
    }

    /// <summary>
    /// A press after a claim still sees the old state until InitView or UpdateProgressAndBtn runs
    /// UpdateState again.
    /// </summary>
    private void OnClick()
    {
        switch (state)
        {
            case ItemState.CanGet:
                GameEntity.CumulativePay.GetReward(cfg.ID);
                break;
            case ItemState.NotEnough:
                // When the target is unmet, the press sends the player to the weekly card page of
                // the special offer store.
                GameEntity.Store.JumpToShop(StorePageEnum.SpecialOffer, StoreSubPageEnum.WeeklyCard);
                break;
            case ItemState.RewardGot:
            default:
                break;
        }
    }

    private enum ItemState
    {
        NotEnough,
        CanGet,
        RewardGot,
    }
}
