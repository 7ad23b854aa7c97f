/*
 * Turns a completed App Store purchase from Unity IAP into a server purchase request, then
 * confirms the pending transaction with the store once the server reports it processed.
 * BuildPurchaseRequest wraps the receipt payload in a single StoreKit transaction, and Consume
 * matches the product's transaction ID against the server's processed list.
 */
using EVTELIX.Network;
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine.Purchasing;

namespace EVTELIX.iOS
{
	public class iOSPurchaseManager : UnityPurchaseManager
	{
		protected override string StoreName
		{
			get { return "App Store"; }
		}

		protected override EVTELIX.Network.Thrift.Model.PurchaseRequest BuildPurchaseRequest(EVTELIX.Network.Thrift.Model.PurchaseSource source,
			UnityEngine.Purchasing.Product unityProduct, EVTELIX.Network.Thrift.Model.SpecialOffer offer)
		{
			// The Unity receipt is JSON, and its Payload field holds the encoded receipt that is
			// forwarded unchanged.
			var receipt = JSON.Parse(unityProduct.receipt);
			var purchase = new EVTELIX.Network.Thrift.Model.StoreKitTransaction
			{
				ProductIdentifier = unityProduct.definition.id,
				TransactionIdentifier = unityProduct.transactionID,
				Base64EncodedTransactionReceipt = (string)receipt["Payload"],
				Source = source
			};

			if (offer != null)
			{
				purchase.SpecialOffer = offer;
			}

			return new EVTELIX.Network.Thrift.Model.PurchaseRequest
			{
				StoreKitTransactions = new List<EVTELIX.Network.Thrift.Model.StoreKitTransaction>() { purchase }
			};
		}

		protected override bool Consume(EVTELIX.Network.Thrift.Model.PurchaseResponse response, Product product)
		{
			// If the response carries no processed identifiers, nothing is confirmed and the
			// purchase stays pending.
			if (!response.__isset.processedStoreKitTransactionIdentifiers)
				return false;
			foreach (string processed in response.ProcessedStoreKitTransactionIdentifiers)
			{
				if (string.Equals(product.transactionID, processed))
				{
					// A purchase is confirmed only on an exact ID match, so a transaction the
					// server did not process stays pending.
					StoreController.ConfirmPendingPurchase(product);
					return true;
				}
			}
			return false;
		}
	}
}
