// Stand-in for the Bazaar store plugin's IABEventManager, the events its answers arrive on.
using System;
using System.Collections.Generic;

namespace BazaarPlugin
{
    public static class IABEventManager
    {
        public static event Action billingSupportedEvent;
        /// <summary>
        /// This stub never raises this event, nor querySkuDetailsFailedEvent or the purchase and
        /// consume success events; the real plugin raises them on those outcomes.
        /// </summary>
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<BazaarSkuInfo>> querySkuDetailsSucceededEvent;
        public static event Action<string> querySkuDetailsFailedEvent;
        public static event Action<BazaarPurchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<BazaarPurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported()
        {
            if (billingSupportedEvent != null)
                billingSupportedEvent();
        }

        internal static void SkuDetailsSucceeded(List<BazaarSkuInfo> skuInfos)
        {
            if (querySkuDetailsSucceededEvent != null)
                querySkuDetailsSucceededEvent(skuInfos);
        }

        internal static void PurchaseFailed(string error)
        {
            if (purchaseFailedEvent != null)
                purchaseFailedEvent(error);
        }

        internal static void ConsumeFailed(string error)
        {
            if (consumePurchaseFailedEvent != null)
                consumePurchaseFailedEvent(error);
        }
    }
}
