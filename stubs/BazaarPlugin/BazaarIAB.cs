// Stand-in for the Bazaar store plugin's BazaarIAB: billing works, but no purchase is ever paid.
using System.Collections.Generic;

namespace BazaarPlugin
{
    public static class BazaarIAB
    {
        public static void enableLogging(bool shouldEnable)
        {
        }

        public static void init(string publicKey)
        {
            IABEventManager.BillingSupported();
        }

        public static void querySkuDetails(string[] skus)
        {
            var infos = new List<BazaarSkuInfo>();
            foreach (var sku in skus)
                infos.Add(new BazaarSkuInfo { ProductId = sku, Price = string.Empty, Title = string.Empty, Description = string.Empty });
            IABEventManager.SkuDetailsSucceeded(infos);
        }

        /// <summary>
        /// Always fails at once, unlike the real plugin, which opens the store's purchase flow.
        /// </summary>
        public static void purchaseProduct(string sku, string developerPayload)
        {
            IABEventManager.PurchaseFailed("Purchase not paid");
        }

        public static void consumeProducts(string[] skus)
        {
            IABEventManager.ConsumeFailed("Nothing was bought");
        }
    }
}
