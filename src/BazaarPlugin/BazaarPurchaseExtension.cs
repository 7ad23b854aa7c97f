/*
 * Extension method that copies a purchase's fields into a SimpleJSON object under camelCase keys;
 * the store adapter turns that object into the receipt string it hands to Unity IAP.
 */
using SimpleJSON;

namespace BazaarPlugin
{
    /// <summary>
    /// Converts a purchase made of in-app product to JSON
    /// </summary>
    public static class BazaarPurchaseExtension
    {
        public static JSONClass toJson(this BazaarPurchase purchase){
               JSONClass jsonPurchase = new JSONClass ();
                jsonPurchase ["packageName"] = purchase.PackageName;
                jsonPurchase ["orderId"] = purchase.OrderId;
                jsonPurchase ["productId"] = purchase.ProductId;
                jsonPurchase ["developerPayload"] = purchase.DeveloperPayload;
                jsonPurchase ["type"] = purchase.Type;
                // Time and state are stored as strings, and the state enum is written as its
                // integer value, so a state whose value is 1 becomes "1" rather than its name.
                jsonPurchase ["purchaseTime"] = purchase.PurchaseTime.ToString ();
                jsonPurchase ["purchaseState"] = ((int)purchase.PurchaseState).ToString();
                jsonPurchase ["purchaseToken"] = purchase.PurchaseToken;
                jsonPurchase ["signature"] = purchase.Signature;
                jsonPurchase ["originalJson"] = purchase.OriginalJson;
            return jsonPurchase;
        }
    }
}
