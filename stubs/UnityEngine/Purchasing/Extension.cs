// Stand-in for UnityEngine.Purchasing.Extension, the store-writer side of the engine's purchasing library (the library can't be had here).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreConfiguration
    {
    }

    public interface IPurchasingModule
    {
        void Configure(IPurchasingBinder binder);
    }

    public interface IPurchasingBinder
    {
        void RegisterStore(string name, IStore a);

        void RegisterConfiguration<T>(T instance) where T : IStoreConfiguration;
    }

    public interface IStore
    {
        void Initialize(IStoreCallback callback);

        void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products);

        void Purchase(ProductDefinition product, string developerPayload);

        void FinishTransaction(ProductDefinition product, string transactionId);
    }

    public interface IStoreCallback
    {
        void OnSetupFailed(InitializationFailureReason reason);

        void OnProductsRetrieved(List<ProductDescription> products);

        void OnPurchaseSucceeded(string storeSpecificId, string receipt, string transactionIdentifier);

        void OnPurchaseFailed(PurchaseFailureDescription desc);
    }

    public class ProductDescription
    {
        public ProductDescription(string id, ProductMetadata metadata)
        {
            storeSpecificId = id;
            this.metadata = metadata;
        }

        public string storeSpecificId { get; set; }

        public ProductMetadata metadata { get; private set; }
    }

    public class PurchaseFailureDescription
    {
        public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message)
        {
            this.productId = productId;
            this.reason = reason;
            this.message = message;
        }

        public string productId { get; private set; }

        public PurchaseFailureReason reason { get; private set; }

        public string message { get; private set; }
    }

    public abstract class AbstractPurchasingModule : IPurchasingModule
    {
        protected IPurchasingBinder m_Binder;

        public void Configure(IPurchasingBinder binder)
        {
            m_Binder = binder;
            Configure();
        }

        public abstract void Configure();
    }
}
