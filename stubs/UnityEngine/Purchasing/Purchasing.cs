// Stand-in for UnityEngine.Purchasing, the engine's purchasing library: products, listener and controller as the game calls them (the library can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }

    public enum PurchaseProcessingResult { Complete = 0, Pending = 1 }

    public enum InitializationFailureReason { PurchasingUnavailable = 0, NoProductsAvailable = 1, AppNotKnown = 2 }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable = 0,
        ExistingPurchasePending = 1,
        ProductUnavailable = 2,
        SignatureInvalid = 3,
        UserCancelled = 4,
        PaymentDeclined = 5,
        DuplicateTransaction = 6,
        Unknown = 7
    }

    public enum SamsungAppsMode { Production = 0, AlwaysSucceed = 1, AlwaysFail = 2 }

    public interface ISamsungAppsConfiguration : IStoreConfiguration
    {
        void SetMode(SamsungAppsMode mode);
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public ProductDefinition(string id, ProductType type) : this(id, id, type)
        {
        }

        public string id { get; private set; }

        public string storeSpecificId { get; private set; }

        public ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString;
            localizedTitle = title;
            localizedDescription = description;
            isoCurrencyCode = currencyCode;
            this.localizedPrice = localizedPrice;
        }

        public string localizedPriceString { get; internal set; }

        public string localizedTitle { get; internal set; }

        public string localizedDescription { get; internal set; }

        public string isoCurrencyCode { get; internal set; }

        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }

        public ProductMetadata metadata { get; internal set; }

        public bool availableToPurchase { get; internal set; } = true;

        public string transactionID { get; internal set; }

        public string receipt { get; internal set; }

        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    public class ProductCollection
    {
        private readonly Product[] products;

        internal ProductCollection(Product[] products)
        {
            this.products = products;
        }

        public Product[] all { get { return products; } }

        public Product WithID(string id)
        {
            return products.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product, string payload);

        void InitiatePurchase(string productId, string payload);

        void InitiatePurchase(Product product);

        void InitiatePurchase(string productId);

        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product i, PurchaseFailureReason p);

        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public class ConfigurationBuilder : IPurchasingBinder
    {
        private readonly HashSet<ProductDefinition> products = new HashSet<ProductDefinition>();
        private readonly Dictionary<Type, IStoreConfiguration> configurations = new Dictionary<Type, IStoreConfiguration>();

        private ConfigurationBuilder()
        {
        }

        internal HashSet<ProductDefinition> Products { get { return products; } }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            var builder = new ConfigurationBuilder();
            first.Configure(builder);
            foreach (var module in rest)
            {
                module.Configure(builder);
            }
            return builder;
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (products.All(p => p.id != id))
            {
                products.Add(new ProductDefinition(id, type));
            }
            return this;
        }

        public T Configure<T>() where T : IStoreConfiguration
        {
            IStoreConfiguration config;
            if (configurations.TryGetValue(typeof(T), out config))
            {
                return (T)config;
            }
            throw new ArgumentException("No binding for configuration type " + typeof(T));
        }

        /// <summary>
        /// Ignores both arguments, whereas Unity records the store so that initialization can work
        /// with it.
        /// </summary>
        public void RegisterStore(string name, IStore a)
        {
        }

        public void RegisterConfiguration<T>(T instance) where T : IStoreConfiguration
        {
            configurations[typeof(T)] = instance;
        }
    }

    public class StandardPurchasingModule : AbstractPurchasingModule
    {
        private sealed class SamsungConfiguration : ISamsungAppsConfiguration
        {
            public SamsungAppsMode mode;

            public void SetMode(SamsungAppsMode mode) { this.mode = mode; }
        }

        private static StandardPurchasingModule instance;

        public static StandardPurchasingModule Instance()
        {
            return instance ?? (instance = new StandardPurchasingModule());
        }

        public override void Configure()
        {
            // Registers only the Samsung configuration, and SetMode merely stores the mode,
            // whereas Unity's standard module also registers the store for the running platform.
            m_Binder.RegisterConfiguration<ISamsungAppsConfiguration>(new SamsungConfiguration());
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Answers at once and synchronously, with metadata fixed to empty strings, the product id
        /// as title and a price of zero, whereas Unity fetches product details from the store and
        /// calls back later.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.Products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var products = builder.Products.Select(d => new Product(d, new ProductMetadata(string.Empty, d.id, string.Empty, string.Empty, 0m))).ToArray();
            var store = new StoreStandIn(listener, new ProductCollection(products));
            listener.OnInitialized(store, store);
        }
    }

    public sealed class StoreStandIn : IStoreController, IExtensionProvider
    {
        public static bool Paid { get; set; }

        public static PurchaseFailureReason FailureReason { get; set; } = PurchaseFailureReason.PurchasingUnavailable;

        private readonly IStoreListener listener;
        private readonly HashSet<Product> pending = new HashSet<Product>();

        internal StoreStandIn(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public T GetExtension<T>() where T : IStoreExtension
        {
            // Always gives default(T), which is null for the extension interfaces, whereas Unity
            // returns the extension registered by the active store.
            return default(T);
        }

        /// <summary>
        /// The payload is ignored and no store is asked: the outcome comes from Paid and
        /// FailureReason, ProcessPurchase runs before this method returns, and the receipt's
        /// Payload is empty where Unity puts the store's own receipt.
        /// </summary>
        public void InitiatePurchase(Product product, string payload)
        {
            if (product == null || !product.availableToPurchase)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (pending.Contains(product))
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending);
                return;
            }
            if (!Paid)
            {
                listener.OnPurchaseFailed(product, FailureReason);
                return;
            }
            product.transactionID = Guid.NewGuid().ToString();
            product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
            pending.Add(product);
            if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete)
            {
                pending.Remove(product);
            }
        }

        public void InitiatePurchase(string productId, string payload)
        {
            InitiatePurchase(products.WithID(productId), payload);
        }

        public void InitiatePurchase(Product product)
        {
            InitiatePurchase(product, string.Empty);
        }

        public void InitiatePurchase(string productId)
        {
            InitiatePurchase(productId, string.Empty);
        }

        public void ConfirmPendingPurchase(Product product)
        {
            pending.Remove(product);
        }
    }
}
