/*
 * Shows the pet pack offer. OnAwake wraps the existing prop row in a UIStorePropGroupItem,
 * RefreshUI fills the ratio, local price and rewards, and a click buys ws_petpack. RefreshUI
 * relies on propGroupItem, so it must follow a completed OnAwake.
 */
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public partial class UIStorePetPackItem : UIElement
    {
        [UIViewBinding]
        uiUIStorePetPackItem ui;
        UIStorePropGroupItem propGroupItem;
        protected override async ETTask OnAwake()
        {
            ui.Btn.AddListener(OnBtnClick);
            await Init();
        }

        protected override void OnDestroy()
        {
            propGroupItem.Destroy();
        }

        async ETTask Init()
        {
            propGroupItem = new UIStorePropGroupItem();
            await propGroupItem.Awake(ui.UIStorePropGroupItem.gameObject);
        }

        public void RefreshUI()
        {
            var isShow = StoreCfgHelper.IsStoreSubPageShow(StoreSubPageEnum.PetPack);
            ui.gameObject.SetActive(isShow);
            // When the pet pack sub page is not shown, the whole entry is hidden and nothing else
            // is loaded.
            if (!isShow) { return; }
            var cfg = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Pet>(StoreProductEnum.ws_petpack);
            ui.ValueRatio.SetText($"{cfg.ValueRatio}%");
            ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_petpack));
            propGroupItem.RefreshUI(cfg.RewardsId, cfg.RewardsCount, "#9F96C3", 116).Coroutine();
        }

        void OnBtnClick()
        {
            GameEntity.Store.Buy(StoreProductEnum.ws_petpack);
        }
    }
}
