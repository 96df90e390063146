/*
 * Fronts the in-app store for the rest of the game. It initializes the store listener with every
 * cash product from the store config, starts purchases, answers price, currency and subscription
 * queries, and runs server verification of receipts. Price queries use live store data only on a
 * device once the listener is initialized; otherwise they fall back to configured prices.
 * Verification results become Event_OnTradeVerifySuccess or Event_OnTradeVerifyFail game events.
 * Pending receipts are persisted through IAPPurchaseVerify so CheckPurchaseVerify can replay them
 * on a later launch. InitCtrl must run before Buy or the price queries can use store data.
 */
using System;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;
using System.Globalization;

public class IAPCtrl : BaseCtrl
{
    /// <summary>
    /// With a limit of 2, a network or server error gets exactly one retry: the first failure
    /// raises the count to 1 and resends, and the second raises it to 2 and reports failure.
    /// </summary>
    private const int VerfyMaxRetryTimes = 2;
    /// <summary>
    /// Shared by every verification this controller starts, and reset to 0 at the start of each
    /// one.
    /// </summary>
    private int VerifyRetryTimes;
    /// <summary>
    /// Set when the server reports a sandbox receipt. IAPEventCenter reads it after granting the
    /// reward and resets it to false, which skips purchase tracking for that order.
    /// </summary>
    public bool IsSandBoxBuy;

    /// <summary>
    /// Holds receipts awaiting verification and sends them to the verification server.
    /// </summary>
    private IAPPurchaseVerify m_purchaseVerify = new IAPPurchaseVerify();
    private IAPStoreListener m_iapListener = new IAPStoreListener();
    private InitializeGamingServices m_initializeGamingServices = new InitializeGamingServices();

    public override void InitCtrl()
    {
        InitIAPListener();
    }
    private void InitIAPListener()
    {
        var productIdList = StoreCfgHelper.GetAllCashProductsPayTagAndProductType();
        // Until the listener reports it is initialized, Buy does nothing and every price query
        // uses configured values.
        m_iapListener.Initialize(productIdList);
    }
    public void Buy(string productId)
    {
        Debug.Log("请求购买:" + productId);
        // A purchase requested before store initialization is dropped without any callback or
        // event, so callers never receive a trade-fail notification for it.
        if (!m_iapListener.IsInitialize())
        {
            return;
        }
        m_iapListener.Buy(productId);
    }

    /// <summary>
    /// 获取本地价格
    /// </summary>
    /// <param name="productEnum"></param>
    /// <returns></returns>
    public string GetLocalPrice(StoreProductEnum productEnum)
    {
        var productPaytag = StoreCfgHelper.GetProductPaytagByEnum(productEnum);
        // Live store text is used only on a device with an initialized listener. In the editor a
        // cash product shows its configured price with a dollar prefix, so a configured 4.99 shows
        // as $4.99; anything else shows $???.
        if (!Application.isEditor && m_iapListener.IsInitialize())
        {
            return m_iapListener.GetLocalPrice(productPaytag);
        }
        else if (StoreCfgHelper.IsCashProduct(productEnum))
        {
            return $"${StoreCfgHelper.GetBuyPrice(productEnum)}";
        }
        else
        {
            return $"$???";
        }
    }
    /// <summary>
    /// 获取本地价格数字的字符串
    /// </summary>
    /// <param name="productEnum"></param>
    /// <returns></returns>
    public string GetLocalPriceNumberString(StoreProductEnum productEnum)
    {
        var productPaytag = StoreCfgHelper.GetProductPaytagByEnum(productEnum);
        if (!Application.isEditor && m_iapListener.IsInitialize())
        {
            // Invariant culture keeps the decimal point a dot whatever the device locale, so 4.99
            // is never written as 4,99 in the purchase report that IAPEventCenter builds from this
            // string.
            return m_iapListener.GetLocalPriceNumber(productPaytag).ToString(CultureInfo.InvariantCulture);
        }
        else if (StoreCfgHelper.IsCashProduct(productEnum))
        {
            return $"{StoreCfgHelper.GetBuyPrice(productEnum)}";
        }
        else
        {
            return $"???";
        }
    }

    /// <summary>
    /// 获取本地价格数字
    /// </summary>
    /// <param name="productEnum"></param>
    /// <returns></returns>
    public double GetLocalPriceNumber(StoreProductEnum productEnum)
    {
        var productPaytag = StoreCfgHelper.GetProductPaytagByEnum(productEnum);
        if (!Application.isEditor && m_iapListener.IsInitialize())
        {
            return (double)m_iapListener.GetLocalPriceNumber(productPaytag);
        }
        else if (StoreCfgHelper.IsCashProduct(productEnum))
        {
            return StoreCfgHelper.GetBuyPrice(productEnum);
        }
        else
        {
            // A non-cash product without store data yields 0.
            return 0;
        }
    }
    /// <summary>
    /// 获取货币代码
    /// </summary>
    /// <param name="productEnum"></param>
    /// <returns></returns>
    public string GetIsoCurrencyCode(StoreProductEnum productEnum)
    {
        var productPaytag = StoreCfgHelper.GetProductPaytagByEnum(productEnum);
        if (!Application.isEditor && m_iapListener.IsInitialize())
        {
            return m_iapListener.GetIsoCurrencyCode(productPaytag);
        }
        else if (StoreCfgHelper.IsCashProduct(productEnum))
        {
            // Without store data, every cash product reports the symbol $ in place of an ISO code.
            return "$";
        }
        else
        {
            return "???";
        }
    }

    /// <summary>
    /// 美元转成地区代表性的商品的服务器价格，用以转换各种原价保底，比如把100会转成12（在地区性内购的中最便宜的内购：主要用以原价转折扣）
    /// </summary>
    /// <param name="dollars"></param>
    /// <returns></returns>
    public double DollarsToLocalPrice(double dollars)
    {
        //米国的时候是0.99
        var localPrice = GameEntity.IAPCtrl.GetLocalPriceNumber(StoreProductEnum.ws_everydaypack_8);
        // The ratio compares the reference pack's local price with its dollar price of 0.99. If
        // the pack costs 1.98 locally, the ratio is 2, so 5 dollars becomes 10. When the reference
        // price comes from config and equals 0.99, the ratio is 1 and amounts pass through
        // unchanged.
        double ratio = localPrice / 0.99;
        return dollars * ratio;
    }

    /// <summary>
    /// 检查订阅状态
    /// </summary>
    /// <param name="productEnum"></param>
    /// <returns></returns>
    public (bool, DateTime) CheckSubscribe(StoreProductEnum productEnum)
    {
        var productPaytag = StoreCfgHelper.GetProductPaytagByEnum(productEnum);
        if (!Application.isEditor && m_iapListener.IsInitialize())
        {
            return m_iapListener.CheckSubscribe(productPaytag);
        }
        else
        {
            Debug.LogError("未处理的订阅数据!");
            // In the editor, or before the store is initialized, the product is reported as not
            // subscribed, with DateTime.MinValue.
            return (false, DateTime.MinValue);
        }
    }

    /// <summary>
    /// 检查余留购买验证订单
    /// </summary>
    public void CheckPurchaseVerify()
    {
        // Awake reloads the pending list from PlayerPrefs, replacing the in-memory list before the
        // replay.
        m_purchaseVerify.Awake();
        if (m_purchaseVerify.IsNeedPurchaseVerify())
        {
            // VerifyData returns a copy of the list, so records deleted by verification callbacks
            // do not break this loop. Each replay passes isReplenish as true.
            foreach (var verify in m_purchaseVerify.VerifyData)
            {
                StartPurchaseVerify(verify.productId, verify.isSub, verify.recipt, true);
            }
        }
    }

    public void RestorePurchase()
    {
        m_iapListener.Restore();
    }
    /// <summary>
    /// 开始购买验证
    /// </summary>
    public void StartPurchaseVerify(string productId, bool isSubscription, string recepit, bool isReplenish)
    {
        Debug.Log($"StartPurchaseVerify [{productId}],[{isSubscription}], [{recepit}]");
        // Each new verification starts with a fresh retry budget.
        VerifyRetryTimes = 0;
        // The delegate is declared first and assigned afterwards so the lambda can pass itself
        // back to the verifier when it retries.
        Action<VerifyCode, string> onVerifyProgress = null;
        onVerifyProgress = (code, errInfo) =>
        {
            Debug.Log($"PurchaseVerifyProgress code: [{code}], err: [{errInfo}]");
            switch (code)
            {
                case VerifyCode.Success://服务器验证成功：正式服
                    PurchaseVerifySuccess(productId, recepit, isReplenish);
                    break;
                case VerifyCode.Success_Sandbox://testflight、其他沙盒环境验证成功：
                    IsSandBoxBuy = true;
                    PurchaseVerifySuccess(productId, recepit, isReplenish);
                    break;
                case VerifyCode.InvalidToken:
                    // Only an invalid-token result deletes the persisted record. Every other
                    // failure keeps the record for replay by CheckPurchaseVerify.
                    PurchaseVerifyFail(true, code, errInfo, productId, isSubscription, recepit);
                    break;
                case VerifyCode.NetworkError:
                case VerifyCode.ServerError:
                    // Network and server errors count toward the retry limit; every other code
                    // ends verification on its first report.
                    VerifyRetryTimes++;
                    //网络原因导致的验证结果为错误时，多验证几次
                    if (VerifyRetryTimes >= VerfyMaxRetryTimes)
                    {
                        PurchaseVerifyFail(false, code, errInfo, productId, isSubscription, recepit);
                    }
                    else//重试
                    {
                        // The retry resends the same lowercased product id and receipt with this
                        // same callback, so its result re-enters this switch.
                        m_purchaseVerify.StartPurchaseVerify(productId.ToLower(), isSubscription, recepit, onVerifyProgress);
                    }
                    break;
                case VerifyCode.ClientError:
                    PurchaseVerifyFail(false, code, errInfo, productId, isSubscription, recepit);
                    break;
                default:
                    PurchaseVerifyFail(false, code, errInfo, productId, isSubscription, recepit);
                    Debug.LogError("Error: 未处理的错误码：" + code);
                    break;
            }
        };
        // The product id is lowercased only for the server. The callbacks above still use the
        // original id for events and record deletion.
        m_purchaseVerify.StartPurchaseVerify(productId.ToLower(), isSubscription, recepit, onVerifyProgress);
    }
    /// <summary>
    /// 购买验证成功
    /// </summary>
    /// <param name="productId"></param>
    private void PurchaseVerifySuccess(string productId, string recepit, bool isReplenish)
    {
        Debug.Log("PurchaseVerifySuccess  productId:" + productId);
        var productEnum = StoreCfgHelper.GetProductEnumByPaytag(productId);
        // The id must map to a configured cash product. Otherwise no event fires and any persisted
        // record stays.
        if (productEnum != StoreProductEnum.none && StoreCfgHelper.IsCashProduct(productEnum))
        {
            // Only Android stores pending records (see IAPEventCenter.OnTradeSuccess), so only
            // there is one removed after success.
            if (GameEntity.Platform.IsAndroid)
            {
                DeleteVerifyInfo(productId, recepit);
            }
            // The receipt and the isReplenish flag travel with the event so IAPEventCenter can
            // tell a replayed order from the current purchase.
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3(GameEventDefines.Event_OnTradeVerifySuccess, productId, recepit, isReplenish));
        }
        else
        {
            Debug.LogError("内购 productId 不包含:" + productId);
        }
    }
    /// <summary>
    /// 购买验证失败
    /// </summary>
    /// <param name="productId"></param>
    private void PurchaseVerifyFail(bool clearFlag, VerifyCode code, string errInfo, string productId, bool isSubscription, string receipt)
    {
        Debug.Log($"PurchaseVerifyFail productId:{productId},VerifyCode:{code},errInfo:{errInfo} ");
        if (clearFlag)
        {
            DeleteVerifyInfo(productId, receipt);
            //服务器这边报错了要清除本地数据库重试无效订单
        }
        // The fail event is raised whether or not the record was cleared, and it carries the
        // receipt rather than the error text.
        GameEntity.EventCtrl.TriggerEvent(EventArgsThree<string, VerifyCode, string>.Create(GameEventDefines.Event_OnTradeVerifyFail, productId, code, receipt));
    }
    public void AddVerifyInfo(string productId, bool isSubscription, string receipt)
    {
        // IAPPurchaseVerify rejects duplicate receipts, so calling this twice for one order stores
        // it only once.
        m_purchaseVerify.AddVerifyInfo(productId, isSubscription, receipt);
    }
    public void DeleteVerifyInfo(string productId, string receipt)
    {
        m_purchaseVerify.DeleteVerifyInfo(productId, receipt);
    }
}
