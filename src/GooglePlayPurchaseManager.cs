/*
 * Handles Google Play purchases for Unity IAP. Each purchase is tagged with a JSON developer
 * payload carrying the profile ID. On completion the nested receipt is parsed, purchases made
 * under another profile are rejected, and the original JSON, signature and token are sent to the
 * server. Consume confirms the pending purchase when the server lists its token or, failing that,
 * its order ID. GoogleReceipt.Parse is called again in each method that needs receipt fields.
 */
using EVTELIX.Network;
using NNO.Purchasing;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class GooglePlayPurchaseManager : UnityPurchaseManager
{
		[Serializable]
		private class GoogleJson
		{
				public string packageName;
				public string productId;
				public long purchaseTime;
				public int purchaseState;
				public string developerPayload;
				public string purchaseToken;
				public string orderId;
		}

		[Serializable]
		private class Payload
		{
				public string json;
				public string signature;
		}

		/// <summary>
		/// The receipt is nested JSON: the outer Payload string holds a json string and a
		/// signature, and that json holds the Google order data.
		/// </summary>
		private class GoogleReceipt
		{
				public Receipt Receipt;
				public Payload Payload;
				public GoogleJson Json;
				public DeveloperPayLoad DeveloperPayLoad;

				public static GoogleReceipt Parse(string json)
				{
						var receipt = new GoogleReceipt();
						receipt.Receipt = JsonUtility.FromJson<Receipt>(json);
						// Each level is parsed from a string field of the level above it.
						receipt.Payload = JsonUtility.FromJson<Payload>(receipt.Receipt.Payload);
						receipt.Json = JsonUtility.FromJson<GoogleJson>(receipt.Payload.json);
						// The developer payload is read separately with MiniJson because it is a
						// JSON string whose inner developerPayload value is base64-encoded.
						var payload = GetDeveloperPayload(json);
						receipt.DeveloperPayLoad = JsonUtility.FromJson<DeveloperPayLoad>(payload);
						return receipt;
				}

				/// <summary>
				/// Walks Payload, json, developerPayload and then the inner developerPayload key,
				/// returning an empty string when a key is missing. The final value is
				/// base64-decoded to UTF-8 JSON, which Parse maps to DeveloperPayLoad.
				/// </summary>
				private static string GetDeveloperPayload(string receipt)
				{
						var dictionary = (Dictionary<string, object>)UnityEngine.Purchasing.MiniJson.JsonDecode(receipt);
						if (!dictionary.ContainsKey("Payload"))
								return string.Empty;
						var str = (string)dictionary["Payload"];
						if (str == null)
								return string.Empty;
						var dictionary2 = (Dictionary<string, object>)UnityEngine.Purchasing.MiniJson.JsonDecode(str);
						if (!dictionary2.ContainsKey("json"))
								return string.Empty;
						var dictionary3 = (Dictionary<string, object>)UnityEngine.Purchasing.MiniJson.JsonDecode((string)dictionary2["json"]);
						if (dictionary3 != null && !dictionary3.ContainsKey("developerPayload"))
								return string.Empty;
						var receipt2 = (string)dictionary3["developerPayload"];
						var dictionary4 = (Dictionary<string, object>)UnityEngine.Purchasing.MiniJson.JsonDecode(receipt2);
						if (dictionary4 == null || !dictionary4.ContainsKey("developerPayload"))
								return string.Empty;
						string text = (string)dictionary4["developerPayload"];
						text = text.Replace("\n", string.Empty).Replace("\n", string.Empty);
						byte[] bytes = Convert.FromBase64String(text);
						return System.Text.Encoding.UTF8.GetString(bytes);
				}
		}

		/// <summary>
		/// Serialises the current profile ID, a fresh GUID and the numeric purchase source;
		/// GetPurchaseProfile later reads userId back from the receipt.
		/// </summary>
		protected override string GetDeveloperPayload(EVTELIX.Network.Thrift.Model.PurchaseSource source)
		{
				DeveloperPayLoad developerPayLoad = new DeveloperPayLoad
				{
						userId = settings.Profile.Id,
						id = Guid.NewGuid().ToString(),
						source = (int)source
				};
				return JsonUtility.ToJson(developerPayLoad);
		}

		protected override string StoreName
		{
				get { return "Google Play"; }
		}

		/// <summary>
		/// Returns -1 when the product has no receipt; otherwise returns the userId stored in its
		/// developer payload.
		/// </summary>
		protected override long GetPurchaseProfile(Product purchase)
		{
				if (!purchase.hasReceipt)
						return -1L;
				GoogleReceipt googleReceipt = GoogleReceipt.Parse(purchase.receipt);
				return googleReceipt.DeveloperPayLoad.userId;
		}

		protected override EVTELIX.Network.Thrift.Model.PurchaseRequest BuildPurchaseRequest(EVTELIX.Network.Thrift.Model.PurchaseSource source, Product unityProduct, EVTELIX.Network.Thrift.Model.SpecialOffer offer)
		{
				long purchaseProfile = GetPurchaseProfile(unityProduct);
				// A purchase made under a different profile yields null instead of a request, so
				// it is not sent for this account.
				if (purchaseProfile != settings.Profile.Id)
				{
						return null;
				}
				var receipt = GoogleReceipt.Parse(unityProduct.receipt);
				var purchase = new EVTELIX.Network.Thrift.Model.GooglePurchase
				{
						OriginalJson = receipt.Payload.json,
						Signature = receipt.Payload.signature,
						ProductIdentifier = unityProduct.definition.id,
						Source = source,
						PurchaseToken = receipt.Json.purchaseToken
				};
				// OrderId is set only when present; Consume falls back to matching it when no
				// token matches.
				if (!string.IsNullOrEmpty(receipt.Json.orderId))
						purchase.OrderId = receipt.Json.orderId;

				if (offer != null)
				{
						purchase.SpecialOffer = offer;
				}

				return new EVTELIX.Network.Thrift.Model.PurchaseRequest
				{
						GooglePurchases = new List<EVTELIX.Network.Thrift.Model.GooglePurchase> { purchase }
				};
		}

		protected override bool Consume(EVTELIX.Network.Thrift.Model.PurchaseResponse response, Product product)
		{
				GoogleReceipt gr = GoogleReceipt.Parse(product.receipt);
				string orderId = gr.Json.orderId;
				string purchaseToken = gr.Json.purchaseToken;
				// Tokens are checked first, and the order ID list is a second way to match the
				// same purchase.
				if (response.__isset.processedGooglePurchaseTokens)
				{
						foreach (string processedToken in response.ProcessedGooglePurchaseTokens)
								if (string.Equals(processedToken, purchaseToken))
								{
										StoreController.ConfirmPendingPurchase(product);
										return true;
								}
				}
				if (response.__isset.processedGooglePurchaseOrderIds)
				{
						foreach (string processedOrderId in response.ProcessedGooglePurchaseOrderIds)
								if (string.Equals(processedOrderId, orderId))
								{
										StoreController.ConfirmPendingPurchase(product);
										return true;
								}
				}
				return false;
		}
}
