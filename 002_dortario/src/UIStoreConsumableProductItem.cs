/*
 * Shows one store product cell and routes its clicks. RefreshUI stores the product config and
 * subpage, then UpdateUI redraws everything from them. The config's price type picks the visible
 * button: exchange for Diamond, purchase for Cash, free for Free. The four activity subpages
 * (chest, upgrade, coin, token) read their prop data from Data_ActivityStoreChild and activity
 * helpers, and every other subpage reads it from Data_StoreConsumables. On the ActivityCoin
 * subpage, a cell with no auto device ids is greyed out and its clicks open a tip box instead of a
 * detail window. A purchase of this cell's payTag or a diamond change triggers a redraw.
 */
using ET;
using Dortario.Framework;
using OPS.Obfuscator.Attribute;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreConsumableProductItem : UIElement
{
    [UIViewBinding]
    private uiUIStoreConsumableProductItem ui;

    private Button btn;
    private StoreProductCfg productCfg;
    private StoreSubPageEnum subPageEnum;
    
    private Text2DOutline costCountOutline;

    protected override async ETTask OnAwake()
    {
        // The Button sits on the cell root, so tapping anywhere on the cell calls OnBtnClick.
        btn = ui.GetComponent<Button>();
        costCountOutline = ui.CostCount.GetComponent<Text2DOutline>();
        
        btn.onClick.AddListener(OnBtnClick);
        ui.DetailBtn.onClick.AddListener(OnDetailBtnClick);
        // Exchange and purchase share one handler; OnBuyProduct decides between a detail window
        // and a purchase.
        ui.ExchangeBtn.onClick.AddListener(OnBuyProduct);
        ui.PurchaseBtn.onClick.AddListener(OnBuyProduct);
        ui.FreeBtn.onClick.AddListener(OnFreeGetProduct);
    }

    protected override void OnDestroy()
    {
    }

    public void RefreshUI(StoreProductCfg productCfg, StoreSubPageEnum subPageEnum)
    {
        this.productCfg = productCfg;
        this.subPageEnum = subPageEnum;

        UpdateUI();
    }

    private void UpdateUI()
    {
        // Only decides whether the detail button shows.
        var hasDetailWindow = StoreCfgHelper.IsHaveDetailWindow(productCfg.ProductKey);
        ui.Name.SetTextID(GetName());
        ui.Count.SetCurrencyCountText(GetPropResult());
        ui.Icon.SetSpritePath(GetIconPath());
        ui.DetailBtn.gameObject.SetActive(hasDetailWindow);
        ui.ExchangeBtn.gameObject.SetActive(productCfg.Base.PriceType == StorePriceEnum.Diamond);
        ui.PurchaseBtn.gameObject.SetActive(productCfg.Base.PriceType == StorePriceEnum.Cash);
        // The free button also shows for ws_consumable_1 during the Store guide, whatever its
        // price type, so it can appear next to the exchange or purchase button.
        ui.FreeBtn.gameObject.SetActive(productCfg.Base.PriceType == StorePriceEnum.Free || (productCfg.ProductKey == StoreProductEnum.ws_consumable_1 && GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.Store)));

        if (productCfg.Base.PriceType == StorePriceEnum.Diamond)
        {
            // Compares owned diamonds with buyPrice; the result picks both the cost text colour
            // and the button state.
            var isDiamondEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, productCfg.Base.buyPrice);
            ColorUtility.TryParseHtmlString(isDiamondEnough ? normalColor : notEnoughColor, out var costColor);
            ui.CostCount.SetCurrencyCountText(productCfg.Base.buyPrice);
            ui.CostCount.color = costColor;

            if (isDiamondEnough)
            {
                // On ActivityCoin, enough diamonds is not enough: at least one auto device id must
                // also exist, or the button turns gray. In that case the cost outline is not
                // darkened.
                if (subPageEnum == StoreSubPageEnum.ActivityCoin)
                {
                    var unlockTurrets = GameEntity.Device.GetAutoDeviceIds();
                    if (unlockTurrets != null && unlockTurrets.Length > 0)
                    {
                        // 资源足够
                        UIHelper.ResetBtnAndText2DOutline(ui.ExchangeBtn,new [] {costCountOutline});
                    }
                    else
                    {
                        // 资源不足
                        UIHelper.SetBtnToColor(ui.ExchangeBtn, ButtonColor.Gray);
                    }
                }
                else
                {
                    UIHelper.ResetBtnAndText2DOutline(ui.ExchangeBtn, new[] { costCountOutline });
                }
            }
            else
            {
                // Too few diamonds: gray button plus dark red outline on the cost text, whatever
                // the subpage.
                UIHelper.SetBtnToColor(ui.ExchangeBtn , ButtonColor.Gray);
                UIHelper.SetText2DOutlineColorDarkRed(costCountOutline);
            }
        }
        if (productCfg.Base.PriceType == StorePriceEnum.Cash)
        {
            // Cash prices come as a local price string from IAPCtrl, not from buyPrice.
            ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(productCfg.ProductKey));
        }

        // Runs last so that, on ActivityCoin, the gray materials are applied after all colour
        // changes above.
        CheckGray();
    }

    /// <summary>
    /// HTML colour strings parsed on every Diamond-priced update.
    /// </summary>
    private string normalColor = "#FFFFFF";
    private string notEnoughColor = "#D73E3E";

    private void OnBtnClick()
    {
        // Uses the config's own SubPageBelongs, not the subpage passed to RefreshUI. Consumables
        // and PurchaseCurrency cells open a prop info bubble anchored at the icon and stop there.
        if (productCfg.Base.SubPageBelongs == StoreSubPageEnum.Consumables
            ||
            productCfg.Base.SubPageBelongs == StoreSubPageEnum.PurchaseCurrency)
        {
            GameEntity.UICtrl.OpenWindow<UICommonPropInfoBubbleWindow>((win =>
            {
                win.InitView(GetPropId(), ui.Icon.transform);
            }));
            return;
        }
        
        // 检查是否需要跳转
        if (subPageEnum == StoreSubPageEnum.ActivityChest)
        {
            StoreCfgHelper.ShowStoreProductDetailWindow(productCfg.ProductKey);
            return;
        }
        // On any subpage other than the three handled here, a cell tap does nothing.
        if (subPageEnum == StoreSubPageEnum.ActivityCoin)
        {
            var unlockTurrets = GameEntity.Device.GetAutoDeviceIds();
            if (unlockTurrets == null || unlockTurrets.Length == 0)
            {
                GameEntity.TipCtrl.CommonTipBox(
                    GameEntity.LanguageCtrl.GetById("UISkipWindow_1"),
                    GameEntity.LanguageCtrl.GetById("UISkipWindow_2"),
                    GameEntity.LanguageCtrl.GetById("UISkipWindow_3"));
                return;
            }    
            StoreCfgHelper.ShowStoreProductDetailWindow(productCfg.ProductKey);
        }
    }

    private void OnDetailBtnClick()
    {
        StoreCfgHelper.ShowStoreProductDetailWindow(productCfg.ProductKey);
    }

    /// <summary>
    /// ActivityChest and ActivityCoin never buy from here: they open the detail window, or the tip
    /// box when no auto device exists. Every other subpage buys with StorePriceEnum.None, unlike
    /// OnFreeGetProduct, which passes Free.
    /// </summary>
    private void OnBuyProduct()
    {
        if (subPageEnum == StoreSubPageEnum.ActivityChest)
        {
            StoreCfgHelper.ShowStoreProductDetailWindow(productCfg.ProductKey);
            return;
        }
        if (subPageEnum == StoreSubPageEnum.ActivityCoin)
        {
            var unlockTurrets = GameEntity.Device.GetAutoDeviceIds();
            if (unlockTurrets == null || unlockTurrets.Length == 0)
            {
                GameEntity.TipCtrl.CommonTipBox(
                    GameEntity.LanguageCtrl.GetById("UISkipWindow_1"),
                    GameEntity.LanguageCtrl.GetById("UISkipWindow_2"),
                    GameEntity.LanguageCtrl.GetById("UISkipWindow_3"));
                return;
            }    
            StoreCfgHelper.ShowStoreProductDetailWindow(productCfg.ProductKey);
            return;
        }
        GameEntity.Store.Buy(productCfg.ProductKey, StorePriceEnum.None);
    }

    private void OnFreeGetProduct()
    {
        GameEntity.Store.Buy(productCfg.ProductKey, StorePriceEnum.Free);
    }

    /// <summary>
    /// The config must be Data_ActivityStoreChild on the four activity subpages and
    /// Data_StoreConsumables otherwise. The as-cast gives null on a mismatch, and reading PropId
    /// from null throws.
    /// </summary>
    private int GetPropId()
    {
        var propId = 0;
        if (subPageEnum == StoreSubPageEnum.ActivityChest ||
            subPageEnum == StoreSubPageEnum.ActivityUpgrade ||
            subPageEnum == StoreSubPageEnum.ActivityCoin ||
            subPageEnum == StoreSubPageEnum.ActivityToken)
        {
            propId = (productCfg as Data_ActivityStoreChild).PropId; 
        }
        else
        {
            propId = (productCfg as Data_StoreConsumables).PropId;
        }
        return propId;
    }

    private double GetPropCount()
    {
        double count = 0;
        if (subPageEnum == StoreSubPageEnum.ActivityChest ||
            subPageEnum == StoreSubPageEnum.ActivityUpgrade ||
            subPageEnum == StoreSubPageEnum.ActivityCoin ||
            subPageEnum == StoreSubPageEnum.ActivityToken)
        {
            // Activity counts come from the activity helper keyed by product, not from a config
            // field.
            count = ActivityTerrainCfgHelper.GetPropCountByPaytag(productCfg.ProductKey);
        }
        else
        {
            count = (productCfg as Data_StoreConsumables).PropCount;
        }
        return count;
    }

    private string GetIconPath()
    {
        var iconPath = "";
        if (subPageEnum == StoreSubPageEnum.ActivityChest ||
            subPageEnum == StoreSubPageEnum.ActivityUpgrade ||
            subPageEnum == StoreSubPageEnum.ActivityCoin ||
            subPageEnum == StoreSubPageEnum.ActivityToken)
        {
            iconPath = ActivityTerrainCfgHelper.GetIconPathByPaytag(productCfg.ProductKey);
        }
        else
        {
            iconPath = (productCfg as Data_StoreConsumables).IconPath;
        }
        return iconPath;
    }

    private string GetName()
    {
        string title;
        // The three activity coin products use the base config title; all others use the prop's
        // name. The result is passed to SetTextID.
        if (productCfg.ProductKey == StoreProductEnum.ws_activity_coin1 ||
            productCfg.ProductKey == StoreProductEnum.ws_activity_coin2 ||
            productCfg.ProductKey == StoreProductEnum.ws_activity_coin3)
        {
            title = StoreCfgHelper.GetProductBaseCfg(productCfg.ProductKey).title;
        }
        else
        {
            title = GamePropCfgHelper.GetPropName(GetPropId());
        }
        return title;
    }

    private void CheckGray()
    {
        // Only ActivityCoin cells change materials. A null material restores the default, so a
        // cell turns back to normal colours once a device exists.
        if (subPageEnum == StoreSubPageEnum.ActivityCoin)
        {
            var grayMaterial = UIHelper.GetUIGray();
            var unlockTurrets = GameEntity.Device.GetAutoDeviceIds();
            var isUnlock = unlockTurrets != null && unlockTurrets.Length > 0;
            
            ui.Name.material = isUnlock ? null : grayMaterial;
            ui.Icon.material = isUnlock ? null : grayMaterial;
            ui.Count.material = isUnlock ? null : grayMaterial;
            // The first child of Count holds an Image that is grayed along with the text.
            ui.Count.transform.GetChild(0).GetComponent<Image>().material = isUnlock ? null : grayMaterial;
            ui.ExchangeBtn.image.material = isUnlock ? null : grayMaterial;
        }
    }

    private double GetPropResult()
    {
        // For ActivityCoin, the shown amount is the count multiplied by the summed auto profit per
        // minute; for example, 30 × 12 gives 360. Other subpages pass the prop id and count to
        // GetAwardPropCount.
        if (subPageEnum == StoreSubPageEnum.ActivityCoin)
        {
            return GetPropCount() * GameEntity.Device.GetAutoProfitPerMinuteSum();
        }
        return GamePropCfgHelper.GetAwardPropCount(GetPropId(), GetPropCount());
    }

    [EventBinding("Event_Store_Buy_Success")]
    private void OnPurchaseSuccess(BaseEventArgs args)
    {
        // Cells that were never given a config ignore the event.
        if (productCfg == null) return;
        // Reacts only when the event's string parameter equals this cell's payTag.
        if (args is EventArgsOne<string> arg && arg.param1.Equals(productCfg.payTag))
        {
            // 改为延迟 0.1s 刷新 优化在某些情况下先刷新页面再刷新引起的道具数量变化
            GameEntity.TimerCtrl.Delay(0.1f, () =>
            {
                // Skips the redraw when the element's transform is gone by the time the 0.1 s
                // timer fires.
                if (transform == null) return;
                UpdateUI();
            });
        }
    }
    
    [EventBinding("Event_Diamond_Change")]
    private void OnDiamondCountChange(BaseEventArgs args)
    {
        // The null-conditional keeps this silent until RefreshUI has set a config; only
        // Diamond-priced cells redraw.
        if (productCfg?.Base.PriceType == StorePriceEnum.Diamond)
        {
            UpdateUI();
        }
    }
}
