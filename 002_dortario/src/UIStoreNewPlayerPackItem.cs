/*
 * Shows the new player pack only while three conditions hold: its sub-page is enabled, the pack
 * has not been bought, and the sell window is open. RefreshUI sets the activation state and, when
 * the pack is shown, fills the countdown, value ratio, price and prop rewards. Events for the sell
 * window starting, the sell window ending, and a successful purchase re-run RefreshUI. The timer
 * event only rewrites the countdown text.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class UIStoreNewPlayerPackItem : UIElement
{
    [UIViewBindingAttribute]
    private uiUIStoreNewPlayerPackItem ui;
    private UIStorePropGroupItem propGroupItem;

    protected override async ETTask OnAwake()
    {
        this.ui.Btn.AddListener(this.OnBtnClick);

        // The prop group element is built here during awake, and RefreshUI depends on it.
        propGroupItem = new UIStorePropGroupItem();
        await propGroupItem.Awake(this.ui.UIStorePropGroupItem.gameObject);
    }

    protected override void OnDestroy()
    {

    }

    public void RefreshUI()
    {
        bool isPurchasedNewPlayerPack = GameEntity.DataCtrl.StoreData.IsPurchaseNewPlayerPack;
        bool isInNewPlayerPackSellTime = GameEntity.Store.IsInNewPlayerPackSellTime();
        bool isCanShow = StoreCfgHelper.IsStoreSubPageShow(StoreSubPageEnum.NewPlayerPack) && !isPurchasedNewPlayerPack && isInNewPlayerPackSellTime;

        this.SetActivatedState(isCanShow);

        if (isCanShow)
        {
            this.updateCountDown();

            Data_StoreCombination_NewPlayer data = StoreCfgHelper.GetProductCfg<Data_StoreCombination_NewPlayer>(StoreProductEnum.ws_newplayerpack);

            // The ratio gets a percent sign appended, so a value of 300 shows as "300%".
            this.ui.ValueRatio.SetText($"{data.ValueRatio}%");

            this.ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_newplayerpack));

            // Not awaited, so the reward icons may finish updating after RefreshUI returns.
            this.propGroupItem.RefreshUI(data.RewardsId, data.RewardsCount, "#9F96C3", 116).Coroutine();
        }
    }

    private void updateCountDown()
    {
        // Remaining time is the end time minus now. For example, an end of 10:00:00 and a now of
        // 09:58:30 give 90 seconds.
        double seconds = (GameEntity.Store.NewPlayerPackEndTime - GameEntity.DateTime.Now).TotalSeconds;
        string time = TimeFormatUtils.ToString(seconds);
        this.ui.txtCountDown.SetTextID("BattlePass_2", time);
    }

    private void OnBtnClick()
    {
        GameEntity.Store.Buy(StoreProductEnum.ws_newplayerpack);
    }

    [EventBindingAttribute("Event_Store_NewPlayerPackTimerUpdate")]
    private void onNewPlayerPackTimerUpdate(BaseEventArgs args)
    {
        // The tick only updates the text. Hiding the item once the window closes is left to the
        // BuyTimeEnd handler.
        this.updateCountDown();
    }

    [EventBindingAttribute("Event_Store_NewPlayerPackBuyTimeStart")]
    [EventBindingAttribute("Event_Store_NewPlayerPackBuyTimeEnd")]
    [EventBindingAttribute("Event_Store_NewPlayerPackBuySuccess")]
    private void OnNewPlayerPackBuyTimeEnd(BaseEventArgs args)
    {
        this.RefreshUI();
    }
}
