/*
 * Drives the push-pack window for the ws_sholveupgrade store product. On awake it routes purchase
 * clicks through OnBtnClick, wires the close button, and awaits a prop group element bound to a
 * child of the window. The EndLv text is recomputed from the product config and the current player
 * level whenever the language changes. Destroying the window destroys the elements it created.
 */
using ET;
using System;
using Dortario.PB;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    // Prefab_UI
    [UIWindowConfigBinding((int)UIWindowEnum.WindowID_SholveUpgradePushPack)]
    public sealed class UISholveUpgradePushPackWindow : UIWindow
    {
        [UIViewBinding]
        uiUISholveUpgradePushPackWindow ui;

        /// <summary>
        /// Created and awakened in Init during OnAwake; OnDestroy calls Destroy on it without a
        /// null check.
        /// </summary>
        private UIStorePropGroupItem propGroupItem;
        private List<UICommonEquipDropRateItem> rateItems = new List<UICommonEquipDropRateItem>();

        protected override async ETTask OnAwake()
        {
            // Clicks go to OnBtnClick, which decides whether the button's own OnClickBtn runs.
            ui.Btn_PurchaseButton.OverrideListener(OnBtnClick);
            ui.CloseBtn.AddListener(this.ToCloseWindow);

            // Awaited so propGroupItem is awakened before OnAwake completes.
            await Init();
        }

        protected override void OnDestroy()
        {
            rateItems.ForEach(d => d.Destroy());
            propGroupItem.Destroy();
        }

        protected override async ETTask OnAfterShow(object[] args)
        {
            RefreshUI();
        }

        private async ETTask Init()
        {
            propGroupItem = new UIStorePropGroupItem();
            // Awakened on the child object bound as UIStorePropGroupItem.
            await propGroupItem.Awake(ui.UIStorePropGroupItem.gameObject);
        }

        private void RefreshUI()
        {
            transform.SetActive(false);
        }

        private async ETTask RefreshRankAndRate()
        {
            var cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Sholve>(StoreProductEnum.ws_sholveupgrade);
            if (cfg == null) { return; }

            var data = GameEntity.DataCtrl.PlayerData;
            int buyCount = GameEntity.DataCtrl.StoreData.GetPurchasedCount(StoreProductEnum.ws_sholveupgrade, TimeCycle.None);
            int currLv = data.GetLv();
            int endLv = currLv + cfg.UpLevel[buyCount];

            int rank = data.GetRank();

            ui.CurrRank.SetText(string.Format("Rank {0}", currLv));
            ui.NextRank.SetText(string.Format("Rank {0}", endLv));

            Array values = Enum.GetValues(typeof(EquipQuality));
            List<EquipQuality> qualitys = new List<EquipQuality>();
            foreach (EquipQuality child in values)
            {
                if (child != EquipQuality.None)
                {
                    qualitys.Add(child);
                }
            }

            if (rateItems.Count == 0)
            {
                for (int i = 0; i < qualitys.Count; i++)
                {
                    UICommonEquipDropRateItem item = await GameEntity.UICtrl.CreateElement<UICommonEquipDropRateItem>(this.ui.Content.transform,
                        "Assets/ResBundles/Prefabs/UI/Common/UICommonEquipDropRateItem.prefab", null);
                    rateItems.Add(item);
                }
            }

            for (int i = 0; i < rateItems.Count; i++)
            {
                rateItems[i].RefreshUI(qualitys[i], rank, PlayerCfgHelper.GetRankByLv(endLv));
            }
        }

        private void RefreshEndLv()
        {
            var cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Sholve>(StoreProductEnum.ws_sholveupgrade);
            if (cfg == null) { return; }
            // The current pack stage indexes UpLevel, and the target level is the current level
            // plus that entry. Example: level 12 with UpLevel[stage] 5 shows 17, wrapped in a
            // color tag inside the localized StoreSonDesc_5 text.
            int buyCount = StoreCfgHelper.GetCurrSholveUpgradePackStage();
            int endLv = GameEntity.DataCtrl.PlayerData.GetLv() + cfg.UpLevel[buyCount];
            ui.EndLv.SetText(GameEntity.LanguageCtrl.GetById("StoreSonDesc_5", $"<color=#17AE17>{endLv}</color>"));
        }

        private void RefreshRewards()
        {
            var cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Sholve>(StoreProductEnum.ws_sholveupgrade);
            if (cfg == null) { return; }

            var buyCount = GameEntity.DataCtrl.StoreData.GetPurchasedCount(StoreProductEnum.ws_sholveupgrade);

            propGroupItem.RefreshUI(cfg.RewardsId, cfg.RewardsCount, "#C1AF8D", 136).Coroutine();
        }

        private void RefreshPrice()
        {
            ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_sholveupgrade));
        }

        private void OnBtnClick()
        {
            // When the product cannot be bought the click does nothing and the window stays open;
            // otherwise the purchase button's handler runs before the window closes.
            if (StoreCfgHelper.IsCanPurchaseStoreProduct(StoreProductEnum.ws_sholveupgrade))
            {
                ui.Btn_PurchaseButton.OnClickBtn();
                ToCloseWindow();
            }
        }
        
        /// <summary>
        /// The EndLv text comes from a language lookup, so it is rebuilt when the language changes.
        /// </summary>
        [EventBinding(nameof(GameEventDefines.Event_Change_Language))]
        private void OnLanguageChange(BaseEventArgs args)
        {
            RefreshEndLv();
        }
    }
}
