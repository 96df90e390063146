/*
 * Drives one row of the cumulative top-up reward list. Given a reward config, it works out whether
 * the reward is already claimed, claimable or still out of reach, then fills the description,
 * reward icons, progress text and buttons to match. The owning window calls InitView for a full
 * rebuild and UpdateProgressAndBtn when only the paid total changes. The state field set by
 * UpdateState is shared by UpdateBtn and OnClick, so it must be refreshed before either of them
 * runs.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

public class UICumulativePayRewardItem : UIElement
{
    private List<UIArenaSeasonRewardIconItem> rewardIconItems = new List<UIArenaSeasonRewardIconItem>();
    private readonly string STRING_FORMAT_NUMBER = "0.##";
    private readonly string Color_ProgressString_Red = "D73E3E";

    [UIViewBinding] private uiUICumulativePayRewardItem ui;
    /// <summary>
    /// Read once when the row is constructed, from one fixed store product, and used as the
    /// currency prefix of the description text.
    /// </summary>
    private readonly string CurrencyCode = GameEntity.IAPCtrl.GetIsoCurrencyCode(StoreProductEnum.ws_act_savingpot1);

    protected override async ETTask OnAwake()
    {
        // Both buttons share one handler, and the current state decides what a click does;
        // UpdateBtn shows only the button that fits that state.
        ui.btnGet.AddListener(OnClick);
        ui.btnJump.AddListener(OnClick);
    }

    protected override void OnDestroy()
    {
        rewardIconItems.ForEach(item =>
        {
            item.Destroy();
        });
        rewardIconItems.Clear();
    }

    private Data_CumulativePay_Reward cfg;
    private ItemState state = ItemState.NotEnough;
    
    public void InitView(Data_CumulativePay_Reward cfg)
    {
        // A null config leaves the row unchanged, including any config it held before.
        if(cfg == null) return;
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
        // The claimed check runs first, so a claimed reward shows as got whatever the claimable
        // check would say.
        if (GameEntity.DataCtrl.CumulativePay.IsRewardClaimed(cfg.ID))
        {
            state = ItemState.RewardGot;
            return;
        }

        var canGet = CumulativePayCfgHelper.IsRewardCanGet(cfg.ActivityID, cfg.ID);
        if (canGet)
        {
            state = ItemState.CanGet;
            return;
        }

        state = ItemState.NotEnough;
    }

    private void UpdateDesc()
    {
        var price = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        // Amounts of 1000 and up use the shared dynamic formatter; smaller ones use "0.##", so 20
        // gives "20" and 4.5 gives "4.5".
        var priceString = price >= 1000 ? UnitUtils.ConvertCurrencyFormatDynamic(price) : price.ToString(STRING_FORMAT_NUMBER);
        ui.descTxt.SetTextID("Topup_3",CurrencyCode + priceString);
    }

    private void UpdateRewards()
    {
        // Started without awaiting, so the icons may appear a frame or more after InitView
        // returns.
        UpdateRewardsAsync().Coroutine();
    }

    private async ETTask UpdateRewardsAsync()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(cfg.RewardIDs, cfg.RewardNums);

        // 补齐Icon
        var needAddCount = rewards.Length - rewardIconItems.Count;
        // Only missing icons are created, one frame later. For example, 3 rewards with 1 existing
        // icon creates 2 icons, while 2 rewards with 4 icons creates none and hides the last 2
        // below.
        if (needAddCount > 0)
        {
            await Awaiters.NextFrame;
            for (int i = 0; i < needAddCount; i++)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIArenaSeasonRewardIconItem>(ui.content.transform,
                    "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab");
                rewardIconItems.Add(item);
            }
        }

        for (var i = 0; i < rewardIconItems.Count; i++)
        {
            var item = rewardIconItems[i];
            if (i < rewards.Length)
            {
                item.SetActivatedState(true);
                item.InitView(rewards[i], 1f);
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
        var cfgPay = GameEntity.IAPCtrl.DollarsToLocalPrice(cfg.PayDollars);
        var currentPay = GameEntity.DataCtrl.CumulativePay.CumulativePay;
        var cfgPayString = cfgPay >= 1000 ? UnitUtils.ConvertCurrencyFormatDynamic(cfgPay) : cfgPay.ToString(STRING_FORMAT_NUMBER);
        var currentPayString = currentPay >= 1000 ? UnitUtils.ConvertCurrencyFormatDynamic(currentPay) : currentPay.ToString(STRING_FORMAT_NUMBER);
        // Progress under the target is drawn red. For example, 30 paid of 50 shows the 30 inside
        // the red color tag followed by "/50", while reaching the target shows the amount plain.
        var content = currentPay >= cfgPay ? currentPayString : $"<color=#{Color_ProgressString_Red}>{currentPayString}</color>";
        ui.txtProgress.SetText($"{content}/{cfgPayString}");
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
