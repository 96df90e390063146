/*
 * Window for a coin purchase. InitView stores the product config and shows its title, icon, a coin
 * amount scaled by current auto profit, and the buy price. The buy button buys that product and
 * closes. OnClickBuy reads productCfg, so InitView has to run before the button is pressed.
 */
using ET;
using Google.Protobuf;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    [Dortario.Framework.UIWindowConfigBinding(128)]
    public class UIStoreActivityCoinWindow : Dortario.Framework.UIWindow
    {
        [Dortario.Framework.UIViewBinding] private uiUIStoreActivityCoinWindow ui;

        #region 业务参数

        private StoreProductCfg productCfg;

        #endregion


        #region 生命周期回调

        protected override async ETTask OnAwake()
        {
            ui.buyBtn.onClick.AddListener(OnClickBuy);
            ui.btnClose.AddListener(ToCloseWindow);
        }

        protected override void OnDestroy()
        {
        }

        #endregion

        #region 公开方法

        public void InitView(Data_ActivityStoreChild productCfg)
        {
            // The parameter is stored as a StoreProductCfg, and its ProductKey is later used by
            // OnClickBuy.
            this.productCfg = productCfg;
            ui.desc.SetTextID(StoreCfgHelper.GetProductBaseCfg(productCfg.ProductKey).title);
            var cfg = productCfg;
            ui.Icon.SetSpritePath(cfg.IconPath);
            // The shown amount is PropCount times the summed per-minute auto profit; for example,
            // PropCount 30 with 1,000 per minute displays 30,000.
            double showCost = cfg.PropCount * GameEntity.Device.GetAutoProfitPerMinuteSum();
            ui.count_MyText.SetCurrencyCountText(showCost, "");
            ui.costCount.SetCurrencyCountText(productCfg.Base.buyPrice, "");
        }

        #endregion


        #region 私有方法
        #endregion


        #region 点击事件

        private void OnClickBuy()
        {
            //购买成功弹窗
            GameEntity.Store.Buy(productCfg.ProductKey);
            ToCloseWindow();
        }

        #endregion
    }
}
