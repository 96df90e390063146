/*
 * Store card for the arena pack. OnAwake wires the background and the detail button to open the
 * arena pack window, wires the buy button to purchase, then builds a prop group over the bound
 * layout. RefreshUI hides the card when the arena sub-page is closed; otherwise it fills the value
 * percentage, local price and reward icons from the arena config. OnDestroy destroys the prop
 * group that Init creates during OnAwake.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class UIStoreArenaPackItem : UIElement
    {
        [UIViewBinding] private uiUIStoreArenaPackItem ui;

        #region 业务参数

        UIStorePropGroupItem propGroupItem;

        #endregion

        #region 生命周期回调

        protected override async ETTask OnAwake()
        {
            ui.Bg.AddListener(OnDetailBtnClick);
            ui.DetailBtn.AddListener(OnDetailBtnClick);
            ui.Btn.AddListener(OnBtnClick);
            await Init();
        }

        protected override void OnDestroy()
        {
            propGroupItem.Destroy();
        }

        #endregion

        #region 公开方法

        private async ETTask Init()
        {
            propGroupItem = new UIStorePropGroupItem();
            // The group is woken on the layout object already in the card instead of a newly
            // loaded prefab.
            await propGroupItem.Awake(ui.UIStorePropGroupItem.gameObject);
        }

        public void RefreshUI()
        {
            bool isOpen = StoreCfgHelper.IsStoreSubPageShow(StoreSubPageEnum.ArenaPack);
            ui.gameObject.SetActive(isOpen);

            // A hidden card returns before the config lookup, so nothing else on it is refreshed.
            if (!isOpen) return;

            var cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Arena>(StoreProductEnum.ws_arenapack);
            ui.ValueRatio.SetText($"{cfg.valuePercent}%");
            ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_arenapack));
            // Not awaited, so RefreshUI returns before the reward icons are filled.
            propGroupItem.RefreshUI(cfg.RewardsId, cfg.RewardsCount, "#9F96C3", 116).Coroutine();
        }

        #endregion

        #region 私有方法
        #endregion

        #region 点击事件

        void OnDetailBtnClick()
        {
            GameEntity.UICtrl.OpenWindow<UIArenaPushPackWindow>();
        }

        void OnBtnClick()
        {
            GameEntity.Store.Buy(StoreProductEnum.ws_arenapack);
        }

        #endregion
    }
}
