/*
 * Adapts the generic store purchase flow to the Bazaar store. Each purchase is tagged with a JSON
 * developer payload that carries the profile id. Receipts are read back to check which profile
 * owns them and are turned into server purchase requests. A purchase is confirmed once the server
 * response lists its token or order id. Every receipt-reading method goes through
 * BazaarReceipt.Parse and treats a null result as failure.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using NNO.Purchasing;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class BazaarPurchaseManager : UnityPurchaseManager
{
	public BazaarPurchaseManager()
	{
	}

	protected override string GetDeveloperPayload(EVTELIX.Network.Thrift.Model.PurchaseSource source)
	{
		// The fresh GUID makes each payload distinct, and the source enum is stored as its integer
		// value.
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
		get
		{
			return "Bazaar";
		}
	}

	protected override UnityEngine.Purchasing.ConfigurationBuilder CreateConfigurationBuilder()
	{
        IPurchasingModule purchasingModule = new BazaarPurchasingModule();
        // Only the Bazaar module is registered, and the list of extra modules is empty.
        UnityEngine.Purchasing.ConfigurationBuilder configurationBuilder = UnityEngine.Purchasing.ConfigurationBuilder.Instance(purchasingModule, new IPurchasingModule[0]);
		return configurationBuilder;
	}

	protected override EVTELIX.Network.Thrift.Model.PurchaseRequest BuildPurchaseRequest(EVTELIX.Network.Thrift.Model.PurchaseSource source, Product unityProduct, EVTELIX.Network.Thrift.Model.SpecialOffer specialOffer)
	{
		BazaarReceipt bazaarReceipt = BazaarReceipt.Parse(unityProduct);
		if (bazaarReceipt == null)
		{
			return null;
		}
		// A receipt whose payload belongs to another profile yields no request, so it is not
		// submitted for the current player.
		if (bazaarReceipt.Payload.userId != settings.Profile.Id)
		{
			return null;
		}
		EVTELIX.Network.Thrift.Model.BazaarPurchase bazaarPurchase = new EVTELIX.Network.Thrift.Model.BazaarPurchase
		{
			OriginalJson = bazaarReceipt.Purchase.OriginalJson,
			Signature = bazaarReceipt.Purchase.Signature,
			ProductIdentifier = unityProduct.definition.id,
			Source = source,
			PurchaseToken = bazaarReceipt.Purchase.PurchaseToken
		};
		// OrderId and SpecialOffer are assigned only when present, leaving them unset otherwise.
		if (!string.IsNullOrEmpty(bazaarReceipt.Purchase.OrderId))
		{
			bazaarPurchase.OrderId = bazaarReceipt.Purchase.OrderId;
		}
		if (specialOffer != null)
		{
			bazaarPurchase.SpecialOffer = specialOffer;
		}
		return new EVTELIX.Network.Thrift.Model.PurchaseRequest
		{
			BazaarPurchases = new List<EVTELIX.Network.Thrift.Model.BazaarPurchase>
			{
				bazaarPurchase
			}
		};
	}

	protected override long GetPurchaseProfile(Product purchase)
	{
		BazaarReceipt bazaarReceipt = BazaarReceipt.Parse(purchase);
		if (bazaarReceipt == null)
		{
			// -1 stands for an unreadable receipt, which matches the default userId of
			// DeveloperPayLoad.
			return -1L;
		}
		return bazaarReceipt.Payload.userId;
	}

	protected override bool Consume(EVTELIX.Network.Thrift.Model.PurchaseResponse response, Product product)
	{
		BazaarReceipt bazaarReceipt = BazaarReceipt.Parse(product);
		if (bazaarReceipt == null)
		{
			return false;
		}
		string orderId = bazaarReceipt.Purchase.OrderId;
		string purchaseToken = bazaarReceipt.Purchase.PurchaseToken;
		// Token matches are checked before order-id matches, and each list is read only when the
		// response marks it as set. Either kind of match confirms the purchase with the store and
		// returns true.
		if (response.__isset.processedBazaarPurchaseTokens)
		{
			foreach (string token in response.ProcessedBazaarPurchaseTokens)
			{
				if (string.Equals(token, purchaseToken))
				{
					StoreController.ConfirmPendingPurchase(product);
					return true;
				}
			}
		}
		if (response.__isset.processedBazaarPurchaseOrderIds)
		{
			foreach (string orderId2 in response.ProcessedBazaarPurchaseOrderIds)
			{
				if (string.Equals(orderId2, orderId))
				{
					StoreController.ConfirmPendingPurchase(product);
					return true;
				}
			}
		}
		// No match means ConfirmPendingPurchase is not called, so the purchase stays pending with
		// the store.
		return false;
	}
}
