/*
 * Runs a store purchase button that holds either a plain store product or an activity bundle. It
 * fires a show-tracking event once the button is visible with a product. On click it fires
 * tracking events, then buys through the store or the bundle system. Products set from code are
 * cleared when the button is disabled, so callers must set them again each time the button is
 * shown.
 */
using System;
using UnityEngine;
using Dortario.Framework;

public class PurchaseButton : ButtonPress
{
    [SerializeField] StoreProductEnum product;
    [SerializeField] PurchaseButtonType type;
    Dortario.PB.ActBundleSellData sellData;
    bool isSetProduct;
    StorePriceEnum overridePayType;
    /// <summary>
    /// Looked up from the current product on every read, so it follows product changes.
    /// </summary>
    string payTag => StoreCfgHelper.GetProductPaytagByEnum(product);
    protected override void Awake()
    {
        base.Awake();
        AddListener(OnClickBtn);
    }
    /// <summary>
    /// Sets the product.用于Store表之外的产品设置
    /// </summary>
    public void SetProduct(StoreProductEnum newProduct, StorePriceEnum overridePayType = StorePriceEnum.None)
    {
        isSetProduct = true;
        type = PurchaseButtonType.Normal;
        _SetProduct(newProduct, overridePayType);
    }
    void _SetProduct(StoreProductEnum newProduct, StorePriceEnum overridePayType = StorePriceEnum.None)
    {

        this.overridePayType = overridePayType;

        var oldProduct = product;
        product = newProduct;
        // The show report is scheduled only when the button goes from no product to a product, so
        // setting a different product on an already filled button does not report again.
        if (oldProduct == StoreProductEnum.none && newProduct != StoreProductEnum.none)
        {
            Invoke(nameof(ShowReport), 0);
        }
    }

    /// <summary>
    /// Sets the actbundle.用于活动礼包设置
    /// </summary>
    public void SetActBundle(Dortario.PB.ActBundleSellData sellData, StorePriceEnum overridePayType = StorePriceEnum.None)
    {
        isSetProduct = true;
        type = PurchaseButtonType.ActBundle;
        _SetActBundle(sellData, overridePayType);
    }
    void _SetActBundle(Dortario.PB.ActBundleSellData sellData, StorePriceEnum overridePayType = StorePriceEnum.None)
    {
        this.sellData = sellData;
        // The bundle is bought through its own system on click. Its mapped store product is still
        // stored here so that the none check and the tracking tags keep working.
        var storeProduct = ActBundleCfgHelper.GetBundleStoreProduct(sellData.BundleId);
        _SetProduct(storeProduct, overridePayType);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        if (!Application.isPlaying) return;
        //PopManager弹出界面时会禁用/启用一次按钮，log埋点会多次触发，故延后一帧埋点，避免多次触发
        Invoke(nameof(ShowReport), 0);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (!Application.isPlaying) return;
        // Only data set from code is cleared, so a product assigned in the Inspector survives
        // being disabled.
        if (isSetProduct)
        {
            ClearProductSetData();
        }
    }

    void ClearProductSetData()
    {
        isSetProduct = false;
        product = StoreProductEnum.none;
        sellData = null;
        overridePayType = StorePriceEnum.None;
    }

    void ShowReport()
    {
        if (product == StoreProductEnum.none) return;
        //UI回弹时会禁用再启用，会多次触发，此处规避
        if (!gameObject.activeInHierarchy) return;
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_PurchaseBtn_Show", payTag));
    }
    /// <summary>
    /// Overrides the listener.需要自行处理后续购买奖励的领取
    /// </summary>
    public void OverrideListener(Action newAction)
    {
        action = newAction;
    }

    public void OnClickBtn()
    {
        // A click with no product does nothing. For both button types, the tracking events fire
        // before the purchase call.
        if (product == StoreProductEnum.none) return;
        GameEntity.EventTrackCtrl.EventShare_Checkout(product);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_PurchaseBtn_Click", payTag));
        switch (type)
        {
            case PurchaseButtonType.Normal:
                GameEntity.Store.Buy(product, overridePayType, true);
                break;
            case PurchaseButtonType.ActBundle:
                if (sellData == null)
                {
                    Debug.LogError("PurchaseButton的sellData未初始化");
                    return;
                }
                GameEntity.ActBundle.BuyActBunlde(sellData);
                break;
            default:
                break;
        }
    }
}
