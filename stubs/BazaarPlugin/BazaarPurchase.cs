// Stand-in for the Bazaar store plugin's BazaarPurchase, a purchase read back from its JSON.
using SimpleJSON;

namespace BazaarPlugin
{
    public class BazaarPurchase
    {
        public enum BazaarPurchaseState
        {
            Purchased,
            Canceled,
            Refunded
        }

        public string PackageName { get; private set; }

        public string OrderId { get; private set; }

        public string ProductId { get; private set; }

        public string DeveloperPayload { get; private set; }

        public string Type { get; private set; }

        public long PurchaseTime { get; private set; }

        public BazaarPurchaseState PurchaseState { get; private set; }

        public string PurchaseToken { get; private set; }

        public string Signature { get; private set; }

        public string OriginalJson { get; private set; }

        public void fromJson(JSONClass json)
        {
            PackageName = json["packageName"];
            OrderId = json["orderId"];
            ProductId = json["productId"];
            DeveloperPayload = json["developerPayload"];
            Type = json["type"];
            long time;
            long.TryParse(json["purchaseTime"], out time);
            PurchaseTime = time;
            int state;
            int.TryParse(json["purchaseState"], out state);
            PurchaseState = (BazaarPurchaseState)state;
            PurchaseToken = json["purchaseToken"];
            Signature = json["signature"];
            OriginalJson = json["originalJson"];
        }
    }
}
