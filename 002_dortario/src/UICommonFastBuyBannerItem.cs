/*
 * Shows a quick-buy banner for one store product. InitView stores the product and fills the icon,
 * count and local price from its consumables config. Both buttons act on the stored product, so
 * InitView must run before either is clicked.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UICommonFastBuyBannerItem : UIElement
{
    [UIViewBinding]
    private uiUICommonFastBuyBannerItem ui;
    private StoreProductEnum m_productEnum;
    protected override async ETTask OnAwake()
    {
        ui.btnJump.AddListener(onClickJump);
        ui.btnBuy.AddListener(onClickBuy);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(StoreProductEnum productEnum )
    {
        m_productEnum = productEnum;
        // The product's config must be of type Data_StoreConsumables for IconPath and PropCount to
        // be read.
        var cfg = StoreCfgHelper.GetProductCfg<Data_StoreConsumables>(productEnum);
        ui.imgIcon.SetSpritePath  (cfg.IconPath); 
        ui.txtCount.SetText(cfg.PropCount.ToString());

        // 直接显示价格
        ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
    }

    void onClickJump()
    {
        GameEntity.Store.JumpToShop(m_productEnum);
    }

    private void onClickBuy()
    {
        GameEntity.Store.Buy(m_productEnum, StorePriceEnum.None,true);
    }
}
