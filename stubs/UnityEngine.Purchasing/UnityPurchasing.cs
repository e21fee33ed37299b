// Stand-in for the Unity IAP store (not its code). It holds the products the builder was given and
// always answers unpaid: InitiatePurchase reports PaymentDeclined. Only a test's own call to
// PayForStandIn makes the store complete a purchase; no start, setting or scene calls it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule { }
    public interface IStoreConfiguration { }
    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> storeIds = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var store in stores) storeIds[store] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return storeIds.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedTitle = "";
        public string localizedDescription = "";
        public string isoCurrencyCode = "";
        public decimal localizedPrice;
        public string localizedPriceString = "";
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        readonly List<Product> products;
        public ProductCollection(List<Product> products) { this.products = products; }
        public Product[] all { get { return products.ToArray(); } }
        public Product WithID(string id) { return products.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class ConfigurationBuilder : IGooglePlayConfiguration
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public T Configure<T>() where T : IStoreConfiguration { return (T)(object)this; }

        public void SetPublicKey(string key) { }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // storeIDs is ignored here, so storeSpecificId always equals id; Unity IAP takes each
            // product's store-specific ID from it.
            definitions.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static StandInStore store;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Here OnInitialized is called before Initialize returns, with each title and
            // description set to the product id and no price; Unity IAP initializes asynchronously
            // and fills metadata from the store.
            var products = builder.definitions.ConvertAll(d => new Product { definition = d, metadata = new ProductMetadata { localizedTitle = d.id, localizedDescription = d.id }, availableToPurchase = true });
            store = new StandInStore(listener, new ProductCollection(products));
            listener.OnInitialized(store, store);
        }

        /// <summary>For tests only: the store completes a payment for the product and hands it to the listener.</summary>
        public static PurchaseProcessingResult PayForStandIn(string productId)
        {
            return store.listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = store.products.WithID(productId) });
        }

        class StandInStore : IStoreController, IExtensionProvider
        {
            internal readonly IStoreListener listener;
            public ProductCollection products { get; private set; }

            public StandInStore(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

            public void InitiatePurchase(Product product) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); }

            /// <summary>
            /// Every extension is null in this stub, so calling RestoreTransactions through
            /// IAppleExtensions throws NullReferenceException; Unity IAP returns the store's own
            /// extension object.
            /// </summary>
            public T GetExtension<T>() where T : IStoreExtension { return default(T); }
        }
    }
}
