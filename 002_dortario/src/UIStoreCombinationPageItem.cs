/*
 * Builds and refreshes a store page made of a free-energy claim block and six pack sub-elements.
 * OnAwake awaits Init, which creates each pack element and awakes it on its bound child object in
 * a fixed order; only then is the claim button wired and the page hidden. RefreshUI can scroll the
 * list back to the top, then redraws the free-energy block and every pack. Store, language and
 * countdown events redraw the page or only its parts, keeping the scroll position.
 */
using System;
using ET;
using Dortario.PB;
using Dortario.Framework;
using OPS.Obfuscator.Attribute;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreCombinationPageItem : UIElement
{
    [UIViewBinding]
    private uiUIStoreCombinationPageItem ui;
    private UIStoreHelmentPackItem helmentPackItem;
    private UIStoreArenaPackItem arenaPackItem;
    private UIStorePetPackItem petPackItem;
    private UIStoreFlagPackItem flagPackItem;
    private UIStoreSholveUpgradePackItem sholveUpgradeItem;
    private UIStoreNewPlayerPackItem newPlayerPackItem;

    protected override async ETTask OnAwake()
    {
        await Init();
        ui.ReceiveFreeEnergeBtn.onClick.AddListener(OnReceiveFreeEnergyBtnClick);
        // Hidden only after all six pack elements have finished awaking, so they exist before any
        // later RefreshUI call reaches them.
        ui.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        // Each pack element is destroyed here, so all fields are expected to have been set by
        // Init.
        helmentPackItem.Destroy();
        arenaPackItem.Destroy();
        petPackItem.Destroy();
        flagPackItem.Destroy();
        sholveUpgradeItem.Destroy();
        newPlayerPackItem.Destroy();
    }

    private async ETTask Init()
    {
        helmentPackItem = new UIStoreHelmentPackItem();
        await helmentPackItem.Awake(ui.UIStoreHelmentPackItem.gameObject);
        arenaPackItem = new UIStoreArenaPackItem();
        await arenaPackItem.Awake(ui.UIStoreArenaPackItem.gameObject);
        petPackItem = new UIStorePetPackItem();
        await petPackItem.Awake(ui.UIStorePetPackItem.gameObject);
        flagPackItem = new UIStoreFlagPackItem();
        await flagPackItem.Awake(ui.UIStoreFlagPackItem.gameObject);
        sholveUpgradeItem = new UIStoreSholveUpgradePackItem();
        await sholveUpgradeItem.Awake(ui.UIStoreSholveUpgradePackItem.gameObject);
        newPlayerPackItem = new UIStoreNewPlayerPackItem();
        await newPlayerPackItem.Awake(ui.UIStoreNewPlayerPackItem.gameObject);
    }

    /// <summary>
    /// isReset true moves the list content to y = 0, the top; event handlers pass false so the
    /// reader's scroll position stays.
    /// </summary>
    public void RefreshUI(bool isReset = true)
    {
        if (isReset)
        {
            (ui.Content.transform as RectTransform).SetAnchoredPosY(0);
        }
        RefreshFreeEnergy();
        helmentPackItem.RefreshUI();
        arenaPackItem.RefreshUI();
        petPackItem.RefreshUI();
        flagPackItem.RefreshUI();
        sholveUpgradeItem.RefreshUI();
        newPlayerPackItem.RefreshUI();
    }

    private void RefreshFreeEnergy()
    {
        // The whole free-energy block is shown only when this system is unlocked; when locked, the
        // method returns early and leaves the count, buttons and countdown as they were.
        var isShow = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageFreeSholve);
        ui.FreeEnerge.gameObject.SetActive(isShow);
        if (!isShow) return;
        
        var freeProductCfg = StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(StoreProductEnum.ws_sholve_free);
        var isEnergyReceivable = GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_sholve_free);
        ui.EnergyCount.SetCurrencyCountText(freeProductCfg.PropCount);
        // The claim button and the received marker are exclusive: exactly one of them is active.
        ui.ReceiveFreeEnergeBtn.gameObject.SetActive(isEnergyReceivable);
        ui.ReceivedReceiveFreeEnerge.gameObject.SetActive(!isEnergyReceivable);
        UpdateFreeEnergyRecoverTime();
    }

    private void UpdateFreeEnergyRecoverTime()
    {
        var ts = GameEntity.DataCtrl.StoreData.GetFreeProductRecoverCountDownTime(StoreProductEnum.ws_sholve_free);
        ui.CountDown.SetText(TimeFormatUtils.ToString(ts.TotalSeconds));
    }

    private void OnReceiveFreeEnergyBtnClick()
    {
        // Receivability is checked again at click time, so a click after the free product has
        // become unavailable does nothing.
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_sholve_free))
        {
            GameEntity.Store.Buy(StoreProductEnum.ws_sholve_free, StorePriceEnum.None);
        }
    }

    /// <summary>
    /// A countdown tick redraws only the timer text, not the buttons.
    /// </summary>
    [EventBinding("Event_Store_FreeSholveCountDown_Update")]
    private void OnFreeDiamondRecoverTimeUpdate(BaseEventArgs args)
    {
        UpdateFreeEnergyRecoverTime();
    }

    /// <summary>
    /// Both events rerun the whole block, so the claim button and received marker switch when the
    /// product recovers or is claimed.
    /// </summary>
    [EventBinding("Event_Store_FreeSholve_Recoverd")]
    [EventBinding("Event_Store_NonePurchaseProduct_Receive_Succ")]
    private void OnFreeRoleTicketStateChange(BaseEventArgs args)
    {
        RefreshFreeEnergy();
    }
    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args)
    {
        RefreshUI(false);
    }
    [EventBinding("Event_Store_Buy_Success")]
    private void OnPurchasePackSucc(BaseEventArgs args)
    {
        // Ignored while the page is not active in the hierarchy.
        if (!gameObject.activeInHierarchy) return;
        RefreshUI(false); 
    }
}
