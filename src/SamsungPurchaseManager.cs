/*
 * Handles Samsung Apps purchases. The receipt's Payload string is forwarded as the original JSON,
 * and its purchaseId becomes the token. Consume later matches that token against the server's
 * processed tokens to confirm the purchase. Outside the LIVE host, the store is configured so that
 * every purchase succeeds.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;

public class SamsungPurchaseManager : UnityPurchaseManager
{
	[Serializable]
	private class Receipt
	{
		/// <summary>
		/// Defaults to empty, so JsonUtility leaves a usable value when the field is absent from
		/// the JSON.
		/// </summary>
		public string Payload = string.Empty;
	}

	[Serializable]
	private class ReceiptPayload
	{
		public string purchaseId = string.Empty;
	}

	protected override string StoreName
	{
		get { return "Samsung Apps"; }
	}

	protected override PurchaseRequest BuildPurchaseRequest(PurchaseSource source, Product product, SpecialOffer offer)
	{
		var receipt = UnityEngine.JsonUtility.FromJson<Receipt>(product.receipt);
		var payload = UnityEngine.JsonUtility.FromJson<ReceiptPayload>(receipt.Payload);

		var purchase = new SamsungPurchase
		{
			ItemId = product.definition.id,
			OriginalJson = receipt.Payload,
			PurchaseToken = payload.purchaseId,
			Source = source
		};

		if (offer != null)
		{
			purchase.SpecialOffer = offer;
		}

		return new PurchaseRequest
		{
			SamsungPurchases = new List<SamsungPurchase> { purchase }
		};
	}

	protected override bool Consume(PurchaseResponse response, Product product)
	{
		// With no processed token list, the purchase stays pending.
		if (response.ProcessedSamsungPurchaseTokens == null)
			return false;

		var receipt = UnityEngine.JsonUtility.FromJson<Receipt>(product.receipt);
		// Parsed again from the receipt to get the same purchaseId that BuildPurchaseRequest sent.
		var payload = UnityEngine.JsonUtility.FromJson<ReceiptPayload>(receipt.Payload);

		foreach (string processed in response.ProcessedSamsungPurchaseTokens)
		{
			if (string.Equals(payload.purchaseId, processed))
			{
				StoreController.ConfirmPendingPurchase(product);
				Log.ReleaseInfo("Product " + product);

				return true;
			}
		}
		return false;
	}

	protected override ConfigurationBuilder CreateConfigurationBuilder()
	{
		var module = StandardPurchasingModule.Instance();
		var builder = ConfigurationBuilder.Instance(module);

		if (Options.HostTag != "LIVE")
		{
			builder.Configure<ISamsungAppsConfiguration>().SetMode(SamsungAppsMode.AlwaysSucceed);
		}
		return builder;
	}
}
