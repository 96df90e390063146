/*
 * Shows one tier of a cumulative-pay reward list. It displays the pay threshold in local currency,
 * the tier's reward icons, the paid total against that threshold, and one of three controls chosen
 * by the tier's state. InitView stores the config row, derives the state and redraws everything.
 * UpdateProgressAndBtn is the lighter refresh for when only the paid total or the claim status has
 * changed. The button layout and the click handler both read the derived state, so it must be
 * recomputed before either is used.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIEasterCumulativePayRewardItem : UIElement
{
    [UIViewBinding] private uiUIEasterCumulativePayRewardItem ui;
    /// <summary>
    /// Format for amounts below 1000: up to two decimals with trailing zeros dropped, so 12.5 shows
    /// as "12.5" and 12.0 as "12".
    /// </summary>
    private readonly string STRING_FORMAT_NUMBER = "0.##";

    private readonly string Color_ProgressString_Red = "D73E3E";

    //阈值
    private Data_CumulativePay_Reward cfg;
    private ItemState state;
    /// <summary>
    /// Currency prefix for the description, read once per instance from the store product's ISO
    /// currency code and placed directly before the number.
    /// </summary>
    private readonly string CurrencyCode = GameEntity.IAPCtrl.GetIsoCurrencyCode(StoreProductEnum.ws_act_savingpot1);

    protected override async ETTask OnAwake()
    {
        ui.BtnGet.AddListener(OnClick);
        // Both buttons share one handler, and OnClick picks the action from the current state, not
        // from which button was pressed.
        ui.BtnJump.AddListener(OnClick);
    }

    /// <summary>
    /// Icon pool reused across InitView calls. It only grows; surplus entries are hidden rather
    /// than destroyed until OnDestroy.
    /// </summary>
    List<UIArenaSeasonRewardIconItem> rewardIconItems = new List<UIArenaSeasonRewardIconItem>();

    protected override void OnDestroy()
    {
        rewardIconItems.ForEach(item => { item.Destroy(); });
        rewardIconItems.Clear();
    }

    public void InitView(Data_CumulativePay_Reward cfg)
    {
        if (cfg == null)
        {
            return;
        }

        this.cfg = cfg;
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
        // Claimed is checked first, so a tier that is both claimed and reachable counts as
        // RewardGot.
        if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(cfg.ID))
        {
            state = ItemState.RewardGot;
        }
        else if (CumulativePayCfgHelper.IsRewardCanGet(cfg.ActivityID, cfg.ID))
        {
            state = ItemState.CanGet;
        }
        else
        {
            state = ItemState.NotEnough;
        }
    }

    private void UpdateDesc()
    {
        var price = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        var priceStr = price >= 1000
            ? UnitUtils.ConvertCurrencyFormatDynamic(price, false, false)
            : price.ToString(STRING_FORMAT_NUMBER);
        ui.descTxt.SetTextID("Topup_3", CurrencyCode + priceStr);
    }

    private void UpdateRewards()
    {
        UpdateRewardsAsync().Coroutine();
    }

    private async ETTask UpdateRewardsAsync()
    {
        var rewardItems = BaseRewardItem.CreateByRewardIds(cfg.RewardIDs, cfg.RewardNums);
        // Example: 3 rewards with 5 pooled icons gives -2, so nothing is created and icons 3 and 4
        // are hidden below.
        var num = rewardItems.Length - rewardIconItems.Count;
        if (num > 0)
        {
            await Awaiters.NextFrame;
            for (var i = 0; i < num; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.Content.transform,
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                rewardIconItems.Add(item);
            }
        }

        for (int i = 0; i < rewardIconItems.Count; i++)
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
        // Skips the description and reward icons, which come from the config row, and redraws only
        // what the paid total and claim status change.
        UpdateState();
        UpdateProgress();
        UpdateBtn();
    }

    private void UpdateBtn()
    {
        // Exactly one of the claimed marker, the claim button and the shop-jump button stays
        // visible.
        switch (state)
        {
            case ItemState.RewardGot:
                ui.GetNode.SetActive(true);
                ui.BtnGet.SetActive(false);
                ui.BtnJump.SetActive(false);
                break;
            case ItemState.CanGet:
                ui.GetNode.SetActive(false);
                ui.BtnGet.SetActive(true);
                ui.BtnJump.SetActive(false);
                break;
            case ItemState.NotEnough:
                ui.GetNode.SetActive(false);
                ui.BtnGet.SetActive(false);
                ui.BtnJump.SetActive(true);
                break;
        }
    }

    private void UpdateProgress()
    {
        var needValue = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        var curValue = (double)GameEntity.DataCtrl.CumulativePay.CumulativePay;

        // Values of 1000 or more go through the dynamic currency formatter, and smaller ones
        // through STRING_FORMAT_NUMBER, the same rule as the description.
        var needStr = needValue >= 1000
            ? UnitUtils.ConvertCurrencyFormatDynamic(needValue, false, false)
            : needValue.ToString(STRING_FORMAT_NUMBER);
        var curStr = curValue >= 1000
            ? UnitUtils.ConvertCurrencyFormatDynamic(curValue, false, false)
            : curValue.ToString(STRING_FORMAT_NUMBER);
        // Example: a need of 50 and a current value of 20 gives "<color=#D73E3E>20</color>/50";
        // once the current value reaches 50, the color tag is dropped.
        var curShowStr = curValue >= needValue
            ? curStr
            : "<color=#" + Color_ProgressString_Red + ">" + curStr + "</color>";
        ui.TextProgress.SetText(curShowStr + "/" + needStr);
    }

    private void OnClick()
    {
        switch (state)
        {
            case ItemState.RewardGot:
                break;
            case ItemState.CanGet:
                GameEntity.CumulativePay.GetReward(cfg.ID);
                break;
            case ItemState.NotEnough:
                // Below the threshold, a click opens the shop's weekly-card page under special
                // offers.
                GameEntity.Store.JumpToShop(StorePageEnum.SpecialOffer, StoreSubPageEnum.WeeklyCard);
                break;
        }
    }

    private enum ItemState
    {
        NotEnough,
        CanGet,
        RewardGot
    }
}
