/*
 * Shows the military helmet pack, whose reward changes with the current pack stage from
 * StoreCfgHelper. OnAwake wires four buttons and then creates the nested prop group element.
 * RefreshUI hides the item when the product cannot be bought. Otherwise it fills the product icon
 * and price, then the equipment name, icon, level and prop rewards, all read with the same stage
 * index. The equipment button opens a tip for that stage's equipment. Bg and the detail button
 * open the push pack window, and Btn starts the purchase.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class UIStoreHelmentPackItem : UIElement
{
    [UIViewBindingAttribute]
    private uiUIStoreHelmentPackItem ui;

    /// <summary>
    /// Created in Init during OnAwake. RefreshRewards and OnDestroy dereference it, so they depend
    /// on awake having run.
    /// </summary>
    private UIStorePropGroupItem propGroupItem;
    protected override async ETTask OnAwake()
    {
        this.ui.Bg.AddListener(this.OnDetailBtnClick);
        this.ui.DetailBtn.AddListener(this.OnDetailBtnClick);
        this.ui.EquipDetailBtn.AddListener(this.OnEquipDetailBtnClick);
        this.ui.Btn.AddListener(this.OnBtnClick);

        // Awaiting here means OnAwake finishes only once the prop group element has finished its
        // own Awake.
        await Init();
    }

    protected override void OnDestroy()
    {
        propGroupItem.Destroy();
    }

    private async ETTask Init()
    {
        propGroupItem = new UIStorePropGroupItem();
        await propGroupItem.Awake(ui.UIStorePropGroupItem.gameObject);
    }

    public void RefreshUI()
    {
        bool isShowStore = StoreCfgHelper.IsCanPurchaseStoreProduct(StoreProductEnum.ws_militaryhelment);
        this.ui.gameObject.SetActive(isShowStore);
        if (!isShowStore)
            return;

        RefreshBaseInfo();
        RefreshRewards();
    }

    private void RefreshBaseInfo()
    {
        Data_StoreCombination_Helment cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        if (cfg == null)
            return;
        // A negative stage means there is no current stage. The method then returns and leaves the
        // icon and price as they were.
        int stage = StoreCfgHelper.GetCurrHelmentPackStage();
        if (stage < 0)
            return;

        this.ui.ProductIcon.SetSpritePath(BaseEquipCfgHelper.GetEquipIconPath(cfg.RewardEquipId[stage]));
        this.ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_militaryhelment));
    }

    private void RefreshRewards()
    {
        Data_StoreCombination_Helment cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        if (cfg == null)
            return;

        int count = GameEntity.DataCtrl.StoreData.GetPurchasedCount(StoreProductEnum.ws_militaryhelment, TimeCycle.None);

        int playerLv = GameEntity.DataCtrl.PlayerData.GetLv();

        int stage = StoreCfgHelper.GetCurrHelmentPackStage();
        if (stage < 0)
            return;

        // RewardEquipId, RewardEquipLv, RewardsId and RewardsCount are all indexed by the same
        // stage, so each needs an entry for every valid stage.
        int equipId = cfg.RewardEquipId[stage];

        this.ui.Title_MyText.SetText(BaseEquipCfgHelper.GetEquipName(equipId));
        this.ui.EquipIcon.SetSpritePath(BaseEquipCfgHelper.GetEquipIconPath(equipId));
        ui.lvText.SetText($"Lv{cfg.RewardEquipLv[stage]}");

        // The prop group refresh is started with Coroutine() and not awaited, so this method
        // returns before the reward icons finish updating. The colour string and 128 are passed
        // through unchanged.
        this.propGroupItem.RefreshUI(cfg.RewardsId[stage], cfg.RewardsCount[stage], "#D9A571", 128).Coroutine();
    }

    private void OnDetailBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIHelmentPushPackWindow>();
    }

    private void OnEquipDetailBtnClick()
    {
        Data_StoreCombination_Helment cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Helment>(StoreProductEnum.ws_militaryhelment);
        if (cfg == null)
            return;

        int stage = StoreCfgHelper.GetCurrHelmentPackStage();
        if (stage < 0)
            return;

        int equipId = cfg.RewardEquipId[stage];
        int level = cfg.RewardEquipLv[stage];

        // The tip uses the equipment id together with the stage's level, and is positioned from
        // the EquipIcon transform.
        EquipInfo equipInfo = BaseEquipCfgHelper.GetEquipInfo(equipId, level);

        GameEntity.UICtrl.OpenWindow<UIEquipTipWindow>(win =>
        {
            win.RefreshUI(equipInfo, ui.EquipIcon.transform);
        });
    }

    private void OnBtnClick()
    {
        GameEntity.Store.Buy(StoreProductEnum.ws_militaryhelment);
    }
}
