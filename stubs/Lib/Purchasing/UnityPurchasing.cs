// Stand-in for Unity IAP (UnityEngine.Purchasing): a store with the products it is given, where every purchase goes unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreExtension { }
    public interface IStoreConfiguration { }
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum Result { True, False, Unsupported }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
        public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public decimal localizedPrice { get; internal set; }
        // The store's region is this machine's: its prices are in dollars.
        public string isoCurrencyCode { get; internal set; } = "USD";
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>The store's proof of payment; null while the product is not paid for.</summary>
        public string receipt { get; internal set; }
        internal Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        readonly List<Product> m_All;
        internal ProductCollection(List<Product> all) { m_All = all; }
        public Product[] all => m_All.ToArray();
        public Product WithID(string id) => m_All.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class PurchaseFailureDescription
    {
        public string productId { get; }
        public PurchaseFailureReason reason { get; }
        public string message { get; }
        public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message) { this.productId = productId; this.reason = reason; this.message = message; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnInitializeFailed(InitializationFailureReason error, string message);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IDetailedStoreListener : IStoreListener
    {
        void OnPurchaseFailed(Product product, PurchaseFailureDescription failureDescription);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool, string> callback);
        Dictionary<string, string> GetIntroductoryPriceDictionary();
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool, string> callback);
        bool IsPurchasedProductDeferred(Product product);
    }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetDeferredPurchaseListener(Action<Product> action);
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    /// <summary>Store-specific ids of one product.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> m_ByStore = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) m_ByStore[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => m_ByStore.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> m_Products = new List<Product>();
        internal readonly LocalStore m_Store = new LocalStore();
        ConfigurationBuilder() { }

        /// <summary>
        /// The module is ignored.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        public T Configure<T>() where T : IStoreConfiguration => (T)(object)m_Store;

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // storeIDs is ignored, so storeSpecificId is always the plain id, whereas Unity IAP
            // takes the id listed for the current store.
            m_Products.Add(new Product(new ProductDefinition(id, id, type)));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Test hook: a test's own call may pay a purchase by returning a receipt for it. Left null, every purchase
        /// goes unpaid and fails.
        /// </summary>
        public static Func<Product, string> TestPayment;

        /// <summary>The store's price list (the prices its console holds, in dollars) by product id; the host sets it.
        /// Left null, no price is known.</summary>
        public static Func<string, decimal> Prices;

        /// <summary>The store answers on the next frame, as a real store answers asynchronously, with each product's
        /// price.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = builder.m_Store;
            store.m_Listener = listener;
            store.products = new ProductCollection(builder.m_Products);
            // Initialization always succeeds; OnInitializeFailed is never called. With Prices
            // null, every product keeps price 0 and a null price string.
            EngineLoop.Post(() =>
            {
                if (Prices != null)
                    foreach (var p in store.products.all)
                    {
                        p.metadata.localizedPrice = Prices(p.definition.id);
                        p.metadata.localizedPriceString = "$" + p.metadata.localizedPrice.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                    }
                listener.OnInitialized(store, store);
            });
        }
    }

    /// <summary>The store on this machine: it lists products and takes no payment.</summary>
    internal sealed class LocalStore : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions, IGooglePlayConfiguration
    {
        internal IStoreListener m_Listener;
        public ProductCollection products { get; internal set; }

        public void InitiatePurchase(Product product)
        {
            if (product == null) return;
            var receipt = UnityPurchasing.TestPayment?.Invoke(product);
            // The store's payment sheet answers a second later, as a player's answer would.
            float answerAt = Time.unscaledTime + 1f;
            Action answer = null;
            answer = () =>
            {
                if (Time.unscaledTime < answerAt) { EngineLoop.Post(answer); return; }
                if (receipt != null)
                {
                    product.receipt = receipt;
                    // The returned PurchaseProcessingResult is ignored, so Pending changes
                    // nothing, unlike Unity IAP, which keeps the purchase pending until it is
                    // confirmed.
                    m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
                    return;
                }
                const string message = "No payment was taken: this machine has no store.";
                if (m_Listener is IDetailedStoreListener detailed)
                    detailed.OnPurchaseFailed(product, new PurchaseFailureDescription(product.definition.id, PurchaseFailureReason.PurchasingUnavailable, message));
                else
                    m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
            };
            EngineLoop.Post(answer);
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
        /// <summary>
        /// Always reports failure; nothing is ever restored.
        /// </summary>
        public void RestoreTransactions(Action<bool, string> callback) => EngineLoop.Post(() => callback(false, "No store on this machine to restore from."));
        public Dictionary<string, string> GetIntroductoryPriceDictionary() => new Dictionary<string, string>();
        public bool IsPurchasedProductDeferred(Product product) => false;
        /// <summary>
        /// The action is dropped, and IsPurchasedProductDeferred is always false, so no purchase is
        /// ever deferred.
        /// </summary>
        public void SetDeferredPurchaseListener(Action<Product> action) { }
    }

    /// <summary>Reads a subscription from a product's receipt.</summary>
    public class SubscriptionManager
    {
        readonly Product m_Product;
        /// <summary>
        /// introJson is ignored and the receipt is never parsed: any non-null receipt counts as an
        /// active subscription.
        /// </summary>
        public SubscriptionManager(Product product, string introJson) { m_Product = product; }
        public SubscriptionInfo getSubscriptionInfo() => new SubscriptionInfo(m_Product.definition.id, m_Product.receipt != null);
    }

    public class SubscriptionInfo
    {
        readonly string m_ProductId;
        readonly bool m_Paid;
        internal SubscriptionInfo(string productId, bool paid) { m_ProductId = productId; m_Paid = paid; }
        public string getProductId() => m_ProductId;
        public Result isSubscribed() => m_Paid ? Result.True : Result.False;
        public Result isExpired() => m_Paid ? Result.False : Result.True;
        /// <summary>
        /// A paid subscription never expires here.
        /// </summary>
        public DateTime getExpireDate() => m_Paid ? DateTime.MaxValue : DateTime.MinValue;
    }
}
