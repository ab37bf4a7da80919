// 替身：Unity 內購（UnityEngine.Purchasing）的計費替身，不是真的商店，永遠回答「未付款」。
// Initialize 回報 OnInitialized，商品未擁有；它自己從不呼叫 ProcessPurchase，只有測試自己的呼叫會。
using System;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController { }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(IPurchasingModule first) { return new ConfigurationBuilder(); }
        /// <summary>
        /// Ignores id and type; nothing is registered.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type) { return this; }
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
        public ProductDefinition(string id) { this.id = storeSpecificId = id; }
    }

    public class Product
    {
        public ProductDefinition definition;
        public Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store();
            // Reports success at once, synchronously; Unity IAP initializes asynchronously and may
            // call OnInitializeFailed.
            listener.OnInitialized(store, store);
        }

        /// 沒有任何已付款的商品：還原時什麼也找不到
        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
            /// <summary>
            /// Restores nothing and reports true immediately; the real store calls ProcessPurchase
            /// for each restored product.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) { callback(true); }
        }
    }
}
