/*
 * Turns a Unity IAP product receipt into Bazaar purchase data. The receipt JSON gives Store,
 * TransactionID and a Payload string. That payload is parsed as a JSON object into a
 * BazaarPurchase, and the purchase's developer payload string is in turn parsed into a
 * DeveloperPayLoad.
 */
using BazaarPlugin;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Purchasing;

namespace NNO.Purchasing
{
    internal class BazaarReceipt
    {
        public string Store;

        public string TransactionID;

        public BazaarPurchase Purchase;

        public DeveloperPayLoad Payload;

        public BazaarReceipt()
        {
        }

        public static BazaarReceipt Parse(Product unityProduct)
        {
            // Returns null when the product has no receipt or its payload is not a JSON object,
            // and callers treat null as an unusable receipt.
            if (!unityProduct.hasReceipt)
            {
                return null;
            }
            BazaarReceipt item = new BazaarReceipt();
            NNO.Purchasing.Receipt fromJson = JsonUtility.FromJson<NNO.Purchasing.Receipt>(unityProduct.receipt);
            item.Store = fromJson.Store;
            item.TransactionID = fromJson.TransactionID;
            JSONClass asObject = JSON.Parse(fromJson.Payload).AsObject;
            if (asObject == null)
            {
                return null;
            }
            item.Purchase = new BazaarPurchase();
            item.Purchase.fromJson(asObject);
            item.Payload = DeveloperPayLoad.Parse(item.Purchase.DeveloperPayload);
            return item;
        }

        public override string ToString()
        {
            return string.Format("Store: {0}, Transaction ID : {1}, Payload : {2}, Bazaar Purchase: {3}", this.Store, this.TransactionID, this.Payload, this.Purchase);
        }
    }
}
