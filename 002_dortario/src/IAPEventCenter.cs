/*
 * Drives the purchase flow from game events. A start-trade event shows a loading tip and calls
 * IAPCtrl.Buy. A trade-success event persists the receipt on Android and starts server
 * verification. A verify-success event grants the reward, saves data, and reports the purchase for
 * tracking and attribution. curPurchasingProductId, isCashPurchase and isIAPRecoveryThisLogin are
 * state shared across handlers: OnTradeVerifySuccess sets isCashPurchase before it raises the
 * reward event, and OnPurchaseSuccessGetReward reads it to decide whether to record the purchase.
 * Trade and verification failures are only tracked.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPEventCenter : MonoEventBinder
{
    /// <summary>
    /// Holds the product the player most recently started buying. It is set in OnStartTrade and
    /// cleared once a current purchase is fully handled in OnTradeVerifySuccess.
    /// </summary>
    private string curPurchasingProductId = "";
    /// <summary>
    /// True when the last verified cash order was either the player's own current purchase or a
    /// replayed one. OnPurchaseSuccessGetReward records a cash purchase only when this is true.
    /// </summary>
    private bool isCashPurchase = false;
    [EventBinding(GameEventDefines.Event_OnIAPInitialized)]
    private void OnIAPInitialized(BaseEventArgs args)
    {
        //修复 恢复购买后，再购买可能data在RestorePurchase时序上后于购买，导致周卡状态重置
        GameEntity.Store.CheckAndSetWeeklyCardEndTime();
    }
    [EventBinding(GameEventDefines.Event_StartTrade)]
    private void OnStartTrade(BaseEventArgs args)
    {
        if (!(args is EventArgsOne<string> eventArgsOne))
        {
            Debug.LogError($"OnStartTrade：参数错误！！");
            return;
        }
        var productId = eventArgsOne.param1;
        curPurchasingProductId = productId;
        GameEntity.TipCtrl.TipLoading();
        GameEntity.IAPCtrl.Buy(productId);
    }

    [EventBinding(GameEventDefines.Event_OnTradeSuccess)]
    private void OnTradeSuccess(BaseEventArgs args)
    {
        if (!(args is EventArgsThree<string, string, bool> eventArgsThree))
        {
            Debug.LogError($"OnTradeSuccess：参数错误！！");
            return;
        }
        var productId = eventArgsThree.param1;
        var recepit = eventArgsThree.param2;
        var isSub = eventArgsThree.param3;
        Debug.LogFormat("内购成功:{0}", productId);

        // Only Android persists the receipt before verification, so an order interrupted
        // mid-verification is replayed by CheckPurchaseVerify on a later launch.
        if (GameEntity.Platform.IsAndroid)
        {
            GameEntity.IAPCtrl.AddVerifyInfo(productId, isSub, recepit);
        }
        // isReplenish is false here, which marks this as a purchase made in the current session.
        GameEntity.IAPCtrl.StartPurchaseVerify(productId, isSub, recepit, false);
    }

    [EventBinding(GameEventDefines.Event_OnTradeFail)]
    private void OnTradeFail(BaseEventArgs args)
    {
        if (!(args is EventArgsTwo<int, string> eventArgsTwo))
        {
            Debug.LogError($"OnTradeFail：参数错误！！");
            return;
        }
        // The first parameter carries the store's failure reason as an int.
        var failureReason= (PurchaseFailureReason)eventArgsTwo.param1;
        var productId = eventArgsTwo.param2;
        Debug.Log($"内购失败:{productId}, reason:{failureReason}");
        GameEntity.TipCtrl.HideTipLoading();
        // Tracking uses the configured dollar price, not the local store price.
        float price = StoreCfgHelper.GetProductBaseCfg(StoreCfgHelper.GetProductEnumByPaytag(productId)).buyPrice;
        GameEntity.EventTrackCtrl.Event(EventTrackType.purchase, "paytag", productId, "status", "false", "usprice", price);
    }

    [EventBinding(GameEventDefines.Event_OnTradeVerifySuccess)]
    private void OnTradeVerifySuccess(BaseEventArgs args)
    {
        if (!(args is EventArgsThree<string, string, bool> eventArgsThree))
        {
            Debug.LogError($"OnTradeVerifySuccess：参数错误！！");
            return;
        }
        var productId = eventArgsThree.param1;
        var recepit = eventArgsThree.param2;
        var isReplenish = eventArgsThree.param3;
        var isCurrentPurchase = !isReplenish;
        var productEnum = StoreCfgHelper.GetProductEnumByPaytag(productId);
        // An empty receipt ends handling before any reward or tracking.
        if (string.IsNullOrEmpty(recepit))
        {
            return;
        }
        // A current purchase counts as the player's own only if its id matches the product the
        // player started buying. If the player started ws_a and a delivery for ws_b arrives,
        // isCashPurchase stays false. Replayed orders always count.
        if (isCurrentPurchase)
        {
            if (productId == curPurchasingProductId)
            {
                isCashPurchase = true;
            }
            else
            {
                isCashPurchase = false;
            }
        }
        else
        {
            isCashPurchase = true;
        }
        //可能是测试人员卸载app，重进游戏后进行操作 
        var isRepeatPurchaseIAP = isCurrentPurchase && !isCashPurchase;
        // A mismatched order is rewarded only if no restore has been recorded yet, or if the first
        // restore was recorded during this login. Once a restore from an earlier login exists,
        // later mismatched orders return here with nothing granted.
        if (isRepeatPurchaseIAP)
        {
            if (!GameEntity.DataCtrl.StoreData.HasRestoredPurchase())
            { 
                isIAPRecoveryThisLogin = true;
                GameEntity.DataCtrl.StoreData.SetRestoredPurchase();
            }
            else
            {
                if (!isIAPRecoveryThisLogin)
                {
                    return;
                }
            }
        }
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2(GameEventDefines.Event_On_PurchaseSuccessGetReward, productId,StorePriceEnum.Cash));
        // The reward and this save both happen before any early return below, so a granted reward
        // is always saved.
        GameEntity.DataCtrl.SaveData(true, false);

        //同步数据之前不能return
        if (isRepeatPurchaseIAP)
        {
            return;
        }
        // Clearing the id means a later delivery of the same product, without a new start-trade
        // event, is treated as mismatched.
        curPurchasingProductId = "";
        //是否是沙盒环境开启购买
        if (GameEntity.IAPCtrl.IsSandBoxBuy)
        {
            // The sandbox flag is consumed here, so it affects only this one order: its tracking
            // and attribution report are skipped.
            GameEntity.IAPCtrl.IsSandBoxBuy = false;
            return;
        }
        float price = StoreCfgHelper.GetProductBaseCfg(productEnum).buyPrice;
        GameEntity.EventTrackCtrl.Event(EventTrackType.purchase, "paytag", productId, "status", "true", "usprice", price);
        if (isReplenish)
        {
            GameEntity.EventTrackCtrl.Event(EventTrackType.purchase_replenish, "paytag", productId,"receipt",recepit);
        }

        AdjustIAPReport(recepit, productEnum, productId);
    }

    /// <summary>
    /// Adjust上报
    /// Adjust 文档：https://unityadsstatic.unity3d.com/adjust/unity/Adjust%20e-commerce%20for%20Unity.pdf
    /// </summary>
    /// <param name="recepit"></param>
    /// <param name="productEnum"></param>
    /// <param name="productId"></param>
    private void AdjustIAPReport(string recepit, StoreProductEnum productEnum, string productId)
    {
        var productCfg = StoreCfgHelper.GetProductBaseCfg(productEnum);
        if (productCfg == null)
        {
            return;
        }
        var iAPClass = JsonUtility.FromJson<IAPClass>(recepit);

        var receiptId = "";
        var transactionId = "";
        
        var localPrice = GameEntity.IAPCtrl.GetLocalPriceNumberString(productEnum);
        var isoCurrencyCode = GameEntity.IAPCtrl.GetIsoCurrencyCode(productEnum);

        // 1 marks a subscription and 0 marks anything else.
        int purchaseType = productCfg.productType == ProductType.Subscription ? 1:0;
        if (GameEntity.Platform.IsAndroid)
        {
            // On Android, the receipt's Payload is itself JSON, and its json field holds a further
            // JSON string with the purchase token and order id. If that inner json is empty, both
            // ids stay empty.
            var playLoad = JsonUtility.FromJson<IAPClassAndroid>(iAPClass.Payload);
            if (!string.IsNullOrEmpty(playLoad.json))
            {
                var json = JsonUtility.FromJson<IAPJsonAndroid>(playLoad.json);
                receiptId = json.purchaseToken;
                transactionId = json.orderId;
            }
        }
        else if (GameEntity.Platform.IsIOS)
        {
            // On iOS, the whole Payload is sent as the receipt id.
            receiptId = iAPClass.Payload;
            transactionId = iAPClass.TransactionID;
        }
        // Platforms other than Android and iOS report empty receipt and transaction ids.
        GameEntity.NativeCtrl.EventAdjust(localPrice, isoCurrencyCode, receiptId, productId,purchaseType, transactionId);
    }

    /// <summary>
    /// Set when the first restore is recorded during this login, so later mismatched orders in the
    /// same session still get their rewards.
    /// </summary>
    private bool isIAPRecoveryThisLogin;  
    
    [EventBinding(GameEventDefines.Event_On_PurchaseSuccessGetReward)]
    public void OnPurchaseSuccessGetReward(BaseEventArgs args)
    {
        if (!(args is EventArgsTwo<string, StorePriceEnum> eventArgsTwo))
        {
            Debug.LogError($"OnPurchaseSuccessGetReward：参数错误！！");
            return;
        }
        var productId = eventArgsTwo.param1;
        var priceType= eventArgsTwo.param2;
        var productEnum = StoreCfgHelper.GetProductEnumByPaytag(productId);
        GameEntity.Store.GetReward(productId);
        // Non-cash purchases are always recorded. Cash purchases are recorded only when
        // OnTradeVerifySuccess set isCashPurchase, so mismatched deliveries grant rewards without
        // being recorded. The flag keeps its last value until the next verified order.
        if (priceType != StorePriceEnum.Cash || (priceType == StorePriceEnum.Cash && isCashPurchase))
        {
            GameEntity.Store.RecordPurchase(productEnum);
        }
        GameEntity.UICtrl.CloseWindow<UIChannelPay>();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Event_Store_Buy_Success, productId));
    }
    [EventBinding(GameEventDefines.Event_OnTradeVerifyFail)]
    private void OnTradeVerifyFail(BaseEventArgs args)
    {
        // Arguments of any other shape are ignored without logging.
        if (args is EventArgsThree<string, VerifyCode,string> eventArgsThree)
        {
            var productId = eventArgsThree.param1;
            var code = eventArgsThree.param2;
            var receipt = eventArgsThree.param3;
            GameEntity.EventTrackCtrl.Event(EventTrackType.purchase_verify_fail, "paytag", productId, "verify_code", code.ToString(), "receipt", receipt);
        }
    }

    [EventBinding(GameEventDefines.Event_Store_RepeatPurchase)]
    public void OnRepeatPurchase(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> eventArgsTwo)
        {
            GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get22, eventArgsTwo.param1);
        }
    }
}
