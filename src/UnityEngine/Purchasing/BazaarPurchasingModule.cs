/*
 * Registers an IStore under the name "Bazaar" that bridges Unity IAP to the Bazaar native plugin
 * on Android. The adapter subscribes to IABEventManager events in its constructor. The handlers
 * that report use the callback stored by Initialize, so Initialize must run before those events
 * arrive. RetrieveProducts queries SKU details by product id, and the answer comes back through
 * OnQuerySuccess or OnQueryFailed. Purchase remembers the product so that a failure can name it,
 * the success and failure handlers clear it, and FinishTransaction consumes the product.
 */
namespace UnityEngine.Purchasing
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using BazaarPlugin;
    using SimpleJSON;
    using UnityEngine;
    using UnityEngine.Purchasing;
    using UnityEngine.Purchasing.Extension;
    using BazaarUnity = BazaarPlugin.BazaarIAB;
    using BazaarPurchase = BazaarPlugin.BazaarPurchase;
    using IPurchasingModule = Purchasing.Extension.IPurchasingModule;
    using IPurchasingBinder = Purchasing.Extension.IPurchasingBinder;
    using IStore = Purchasing.Extension.IStore;
    using IStoreCallback = Purchasing.Extension.IStoreCallback;
    using ProductDescription = Purchasing.Extension.ProductDescription;
    using PurchaseFailureDescription = Purchasing.Extension.PurchaseFailureDescription;



    public class BazaarPurchasingModule : IPurchasingModule
    {

        public void Configure(IPurchasingBinder binder)
        {
            IStore store = null;

            // On other platforms the store registered under this name is null.
            if (Application.platform == RuntimePlatform.Android) {
                store = new BazaarStoreAdapter();
            }
           
            binder.RegisterStore("Bazaar", store);
        }
    }

    /// <summary>
    /// Interface between Bazaar native plugin and IAPs
    /// </summary>
    public class BazaarStoreAdapter : IStore
    {
        /// <summary>
        /// Set by Initialize and used by the event handlers to report results.
        /// </summary>
        private IStoreCallback callback;
        /// <summary>
        /// Product of the purchase in flight, used only to name the product on failure; null when
        /// no purchase is pending.
        /// </summary>
        private ProductDefinition currentPurchasingProduct;

        public BazaarStoreAdapter()
        {
            // Billing support and consume results are subscribed with empty handlers, so they
            // cause no callback.
            IABEventManager.billingSupportedEvent += delegate {
            };
            IABEventManager.billingNotSupportedEvent += delegate(string str) {
                callback.OnSetupFailed(InitializationFailureReason.PurchasingUnavailable);
            };
            IABEventManager.querySkuDetailsSucceededEvent += OnQuerySuccess;
            IABEventManager.querySkuDetailsFailedEvent += OnQueryFailed;
            IABEventManager.purchaseSucceededEvent += OnPurchaseSuccess;
            IABEventManager.purchaseFailedEvent += OnPurchaseFailed;
            IABEventManager.consumePurchaseFailedEvent += delegate(string s) {
            };
            IABEventManager.consumePurchaseSucceededEvent+=delegate(BazaarPurchase purchase) {
            };
        }

        public void Initialize(IStoreCallback callback)
        {
            this.callback = callback;
            // Logging is enabled only in debug builds.
            BazaarUnity.enableLogging (UnityEngine.Debug.isDebugBuild);
            BazaarIAB.init("YOUR_BAZAAR_RSA_PUBLIC_KEY");
        }

        public void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
        {
            // Only the product ids are sent; the result arrives asynchronously through the query
            // events.
            BazaarUnity.querySkuDetails(products.Select(p => p.id).ToArray());
        }

        public void Purchase(ProductDefinition product, string developerPayload)
        {
            // Stored before the native call so that OnPurchaseFailed can report which product
            // failed.
            currentPurchasingProduct = product;   
            BazaarUnity.purchaseProduct(product.id, developerPayload);
              
        }

        public void FinishTransaction(ProductDefinition product, string transactionId)
        {
            // Consumes the product by its id; the transactionId argument is not used.
            BazaarIAB.consumeProducts(new string[]{product.id});
        }

        private string ToReceipt(BazaarPurchase purchase)
        {
            JSONClass jsonRecipe = purchase.toJson();

            return jsonRecipe.ToString();
        }

        private void OnPurchaseFailed(string s)
        {
            var failureReason = PurchaseFailureReason.Unknown;

            // Case-sensitive substring match on the error message: a message containing "User" or
            // "canceled" maps to UserCancelled, and any other message maps to Unknown.
            if (s.Contains("User") || s.Contains("canceled"))
            {
                failureReason = PurchaseFailureReason.UserCancelled;
            }
            
            // Falls back to an empty id when no purchase is pending.
            var productId = currentPurchasingProduct != null ? currentPurchasingProduct.id : string.Empty;

            callback.OnPurchaseFailed(new PurchaseFailureDescription(productId, 
                failureReason, 
                s));
            currentPurchasingProduct = null;
        }

        private void OnPurchaseSuccess(BazaarPurchase bazaarPurchase)
        {
            var receipt = ToReceipt(bazaarPurchase);
            // The order id is reported as the transaction id.
            callback.OnPurchaseSucceeded(bazaarPurchase.ProductId, receipt, bazaarPurchase.OrderId);
            currentPurchasingProduct = null;
        }

        private void OnQueryFailed(string s)
        {
            // Any query failure is reported as a setup failure with no products available.
            callback.OnSetupFailed(InitializationFailureReason.NoProductsAvailable);
        }

        private void OnQuerySuccess(List<BazaarSkuInfo> bazaarSkuInfos)
        {
            var productList = new List<ProductDescription>(bazaarSkuInfos.Count);
            foreach (var skuInfo in bazaarSkuInfos)
            {
                var price = new decimal(0);

                // The price string, title and description are passed through FixPersian, and the
                // currency code is left empty.
                var metaData = new ProductMetadata(
                    RTLStringProcessor.FixPersian(skuInfo.Price),
                    RTLStringProcessor.FixPersian(skuInfo.Title),
                    RTLStringProcessor.FixPersian(skuInfo.Description),
                    string.Empty,
                    price);

                var product = new ProductDescription(skuInfo.ProductId, metaData);
                
                productList.Add(product);
            }

            // Products are reported in the order the plugin returned them.
            callback.OnProductsRetrieved(productList);
        }
    }
}
