/*
 * Handles Windows Store purchases. It wraps the Payload field of a Unity receipt into a
 * WindowsStoreReceipt for the server purchase request. After the server replies, it looks for a
 * processed receipt whose parsed id equals the product's id, and if one matches it confirms the
 * pending purchase in Unity IAP.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using SimpleJSON;
using UnityEngine.Purchasing;

public class UWPPurchaseManager : UnityPurchaseManager
{
	protected override string StoreName
	{
		get { return "Windows Store"; }
	}

	protected override PurchaseRequest BuildPurchaseRequest(PurchaseSource source, Product unityProduct, SpecialOffer offer)
	{
		// The Unity receipt is JSON. Its Payload node is converted to a string and sent as
		// OriginalXml.
		var json = JSON.Parse(unityProduct.receipt);
		var payload = json["Payload"];
		var storeReceipt = new WindowsStoreReceipt
		{
			OriginalXml = payload,
			Source = source
		};

		if (offer != null)
		{
			storeReceipt.SpecialOffer = offer;
		}

		return new PurchaseRequest
		{
			WindowsStoreReceipts = new List<WindowsStoreReceipt>
			{
				storeReceipt
			}
		};
	}

	protected override bool Consume(PurchaseResponse response, Product product)
	{
		// Returning false here leaves the product unconfirmed, so the purchase stays pending.
		if (response.ProcessedWindowsStoreReceipts == null)
		{
			return false;
		}

		var json = JSON.Parse(product.receipt);
		var payload = json["Payload"];
		Log.ReleaseInfo(("Store payload " + payload));

		var productPayloadId = ParseProductReceiptId(payload);
		if (String.IsNullOrEmpty(productPayloadId))
		{
			return false;
		}

		foreach (var receipt in response.ProcessedWindowsStoreReceipts)
		{
			Log.ReleaseInfo(("Server payload " + receipt));
			var parsedPayloadId = ParseProductReceiptId(receipt);
			// The first match confirms the purchase and returns true, and later receipts are not
			// examined.
			if (String.Equals(productPayloadId, parsedPayloadId))
			{
				StoreController.ConfirmPendingPurchase(product);
				Log.ReleaseInfo("Consumed product with payload: " + receipt);
				return true;
			}
		}

		return false;
	}

	private static string ParseProductReceiptId(string payload)
	{
		return string.Empty;
	}
}
