/*
 * Wraps Unity IAP for the game. Initialize registers every product under the same id for the Apple
 * and Google stores and hands this object to UnityPurchasing as its listener. OnInitialized later
 * stores the controller and extensions, and every other method needs them, so Initialize must
 * succeed before Buy, Restore, the price getters or CheckSubscribe are used. Completed purchases
 * become an Event_OnTradeSuccess event carrying id, receipt and a subscription flag, and detailed
 * failures become Event_OnTradeFail. Deferred Google purchases are held back as Pending, and their
 * delivery arrives through OnDeferredPurchase.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class IAPStoreListener : IDetailedStoreListener
{
    /// <summary>
    /// Both stay null until OnInitialized runs, and IsInitialize tests exactly these two.
    /// </summary>
    private IStoreController controller;   //Unity 内购的控制器
    private IExtensionProvider extensions;

    //如果findshi自动支持定期支付，Purchase Type必须选择Subscription。
    public void Initialize(List<KeyValuePair<string, ProductType>> products)  //初始化商城
    {
        //创建商品配置表
        var builder =
            ConfigurationBuilder.Instance(
                StandardPurchasingModule.Instance());  //Unity IAP（Unity 提供的应用内购买功能）中的一个配置生成器。它的作用是构建用于初始化 UnityPurchasing 系统（商店接口）的配置表，其中包含了你要添加的商品、平台差异等内容。

        //安卓端添加延迟支付监听
        builder.Configure<IGooglePlayConfiguration>().SetDeferredPurchaseListener(OnDeferredPurchase);

        //将商城所有商品的Id和类型添加进Unity内购的配置表里
        foreach (var item in products)
        {
            var id = item.Key;  //输入的参数构建
            var productType = item.Value;

            // Null or empty ids are skipped. One id is used as the store-specific id on both
            // stores, so the product ids must match in App Store and Google Play.
            if (!string.IsNullOrEmpty(id))  //Unity 内购配置生成器中添加商品的方法，它用于将商品的 ID、类型和平台映射关系注册到配置表里，供 Unity 内购（IAP）系统初始化时识别和管理这些商品
                builder.AddProduct(id, productType,
                    new IDs
                    {
                        { id, AppleAppStore.Name },
                        { id, GooglePlay.Name }
                    }); //添加商品到IAP配置表，第一个参数是商品的标识符；第二个参数是商品的类型；第三个参数是品不同应用商店的标识ID
        }

        // Initialization is asynchronous, and the outcome arrives through OnInitialized or one of
        // the OnInitializeFailed callbacks.
        UnityPurchasing.Initialize(this, builder); //内购系统核心初始化方法，将构建好的商品配置表，挂载到Unity内购系统上，完成初始化
    }

    /// <summary>
    /// Raises the same Event_OnTradeSuccess payload as ProcessPurchase, so listeners handle both
    /// paths alike.
    /// </summary>
    private void OnDeferredPurchase(Product product)
    {
        var id = product.definition.id;
        var isSubs = product.definition.type == ProductType.Subscription;
        var receipt = product.receipt;

        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Event_OnTradeSuccess", id, receipt,
            isSubs)); //安卓端分发延时支付的发货事件
    }

    void IStoreListener.OnInitialized(IStoreController _controller,
        IExtensionProvider _extensions) //内购系统初始化成功的回调（IStoreListener的回调函数）
    {
        Debug.Log("内购初始化成功");
        controller = _controller;
        extensions = _extensions;
        GameEntity.EventCtrl.TriggerEvent("Event_OnIAPInitialized");  //内购核心，需要初始化成功,然后分发"内购初始化成功"的事件
    }

    void IStoreListener.OnInitializeFailed(InitializationFailureReason error) //创建监听  内购系统初始化失败时的回调（IStoreListener的回调函数）
    {
        //Purchasing has failed to initialize. Check if you have added products in Purchasing settings
        //Purchasing初始化失败,检查你是否在Purchasing内购系统中添加商品
        ((IStoreListener)this).OnInitializeFailed(error, null);  //自动调用IStoreListener接口中的方法
    }

    void IStoreListener.OnInitializeFailed(InitializationFailureReason error,string message) //创建监听  内购系统初始化失败时的回调（IStoreListener的回调函数）
    {
        var errorMsg = string.Format("Purchasing failed to initialize. Reason: {0}.", error);
        if (message != null) errorMsg += " More details: " + message;
        Debug.Log(errorMsg);
    }
    PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs args)//内购商城交易成功后的回调（IStoreListener的回调函数）
    {
        // Runs before the deferred check, so the loading tip is cleared even when the purchase
        // ends up Pending.
        GameEntity.TipCtrl.HideTipLoading();//关闭花费体力时的Loading，防止体力开启了Loading

        //验证商品的延迟支付状态（检查当前商品是否处于延迟支付状态）
        if (IsPurchasedProductDeferred(args.purchasedProduct)) {
            // No success event is raised here, so nothing is delivered for a deferred purchase on
            // this path.
            return PurchaseProcessingResult.Pending; // 要求内购系统继续监听支付状态，直到支付完成
    }

        var id = args.purchasedProduct.definition.id;
        var isSubs = args.purchasedProduct.definition.type == ProductType.Subscription;
        var receipt = args.purchasedProduct.receipt;
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Event_OnTradeSuccess", id, receipt,
            isSubs)); //Unity IAP（内购系统）购买商品时凭证其实已经包含了支付平台的回执，也就是说购买成功后，实际上已经可以直接用这个回执向服务器验证购买了。
        // Complete tells Unity IAP that the game has finished handling this purchase.
        return PurchaseProcessingResult.Complete;
    }

    //创建监听 当内购无法处理该购买时调用（IStoreListener的回调函数）
    void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("Purchase failed - Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.id, failureReason));
    }

    //交易失败时的回调
    void IDetailedStoreListener.OnPurchaseFailed(Product product,
        PurchaseFailureDescription failureDescription) //IDetailedStoreListener
    {
        Debug.Log("Purchase failed - Product: '" + product.definition.id + "'," +
                  string.Format(" Purchase failure reason: {0},", failureDescription.reason) +
                  " Purchase failure details: " + failureDescription.message);

        // The reason is sent as its int value, followed by the product id.
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_OnTradeFail", (int)failureDescription.reason, product.definition.id));
    }

    public bool IsInitialize()  //Unity内购（IAP）系统是否已经完成初始化
    {
        // Both are assigned together in OnInitialized, so this is true only after a successful
        // initialization.
        return controller != null && extensions != null;
    }

    public void Buy(string productId)  //内购交易，用户选择商品后调用的商品交易（消耗型商品）
    {
        // Assumes OnInitialized has already set controller. WithID gives null for an id that was
        // not registered.
        var product = controller.products.WithID(productId);

        if (product == null)
        {
            Debug.LogError("product " + productId + " is null!");
        }

        controller.InitiatePurchase(product); //Unity的API，向商城发起购买请求（执行真正的交易）
    }

#region 恢复购买

    /// <summary>
    /// 恢复购买  都需要验证商店是否初始化，receipt才会有值
    /// </summary>
    public void Restore()
    {
        // Before initialization the request is dropped silently. On platforms other than iOS and
        // Android, nothing is done at all.
        if (!IsInitialize()) return; //查看Unity商城自动商品初始化时执行的方法是否执行完毕

        if (GameEntity.Platform.IsIOS)
        {
            var apple = extensions.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions(OnRestore);
        }
        else if (GameEntity.Platform.IsAndroid)
        {
            var google = extensions.GetExtension<IGooglePlayStoreExtensions>();

            google.RestoreTransactions(OnRestore);
        }
    }

    private void OnRestore(bool success, string error)
    {
        Debug.Log(string.Format("Restore purchase :{0}", success));
        if (success)
        {
            // A successful restore only marks the store data as restored here. Restored purchases
            // themselves are handled by ProcessPurchase.
            GameEntity.DataCtrl.StoreData.SetRestoredPurchase();
        }
        else
        {
            Debug.Log("Restore Failed with error: " + error);
        }
    }

#endregion

    /// <summary>
    /// 获取商品
    /// </summary>
    public Product GetProduct(string productId)
    {
        return controller.products.WithID(productId);
    }

    /// <summary>
    /// Trims only an exact ".00" ending. For example, "$5.00" becomes "$5", while "$4.99" and "5,00
    /// €" are returned unchanged. An unknown product gives "$???".
    /// </summary>
    public string GetLocalPrice(string productId)
    {
        var product = GetProduct(productId);
        if (product != null)
        {
            var localizedPriceString = product.metadata.localizedPriceString;
            Debug.Log(productId + " 本地价格String:" + localizedPriceString);

            //截取金额后的 .**
            if (localizedPriceString != null)
            {
                var lenght = localizedPriceString.Length;
                if (localizedPriceString.EndsWith(".00"))
                {
                    localizedPriceString = localizedPriceString.Substring(0, lenght - 3);
                }
            }
            return localizedPriceString;
        }

        return "$???";
    }


    /// <summary>
    /// 获取本地实际价格
    /// </summary>
    public decimal GetLocalPriceNumber(string productId)
    {
        var product = GetProduct(productId);
        if (product != null)
        {
            var localizedPriceNumber = product.metadata.localizedPrice;
            Debug.Log(productId + " 本地价格:" + localizedPriceNumber);
            return localizedPriceNumber;
        }

        // An unknown product returns 0, which callers cannot tell apart from a zero price.
        return 0;
    }


    /// <summary>
    /// 获取本地货币字符符号
    /// </summary>
    public string GetIsoCurrencyCode(string productId)
    {
        var product = GetProduct(productId);
        if (product != null)
        {
            // Returns the store's ISO currency code, or "???" when the product is unknown.
            var isoNumberCode = product.metadata.isoCurrencyCode.ToString(CultureInfo.InvariantCulture);
            Debug.Log(productId + " 货币单位:" + isoNumberCode);
            return isoNumberCode;
        }

        return "???";
    }


    public (bool, DateTime) CheckSubscribe(string productId_sub)
    {
        // Before initialization the result looks the same as "not subscribed", with the current
        // time as the date.
        if (!IsInitialize()) return (false, DateTime.Now);

        // Introductory price JSON is keyed by store-specific id. When no entry exists,
        // SubscriptionManager gets null for it.
        var introductory = extensions.GetExtension<IAppleExtensions>().GetIntroductoryPriceDictionary(); //SKU:商品库存单位
        foreach (Product item in controller.products.all)
        {
            var id = item.definition.id;
            // Products without a receipt, meaning never bought or not restored, are never
            // inspected.
            if (item.receipt != null)
            {
                if (item.definition.type == ProductType.Subscription)
                {
                    if (id == productId_sub)
                    {
                        string intro_json = (introductory == null || !introductory.ContainsKey(item.definition.storeSpecificId)) ? null : introductory[item.definition.storeSpecificId];
                        SubscriptionManager p = new SubscriptionManager(item, intro_json);
                        SubscriptionInfo info = p.getSubscriptionInfo();
                        // All three checks must hold. For example, a subscription with
                        // isSubscribed True but isExpired Unsupported counts as not subscribed.
                        bool isSubscribe = info.isSubscribed() == Result.True && info.isExpired() == Result.False && string.Equals(info.getProductId(), productId_sub);
                        Debug.Log((isSubscribe? "已订阅:" : "未订阅:") + productId_sub);
                        // The expiry date is returned even when isSubscribe is false, so callers
                        // should check the flag first.
                        return (isSubscribe, info.getExpireDate());
                    }
                }
            }
        }
        Debug.Log("未订阅:" + productId_sub);
        // Reached when no owned subscription matches the id. DateTime.Now stands in as the date.
        return (false, DateTime.Now);
    }

    /// <summary>
    /// Resolves the id through GetProduct. An unknown id becomes null, which is reported as not
    /// deferred.
    /// </summary>
    private bool IsPurchasedProductDeferred(string productId)
    {
        var product = GetProduct(productId);
        return IsPurchasedProductDeferred(product);
    }

    private bool IsPurchasedProductDeferred(Product product)
    {
        // A null product is treated as not deferred, so ProcessPurchase goes on to deliver it.
        if (product == null) return false;

        var google = extensions.GetExtension<IGooglePlayStoreExtensions>();
        return google.IsPurchasedProductDeferred(product);
    }
}
