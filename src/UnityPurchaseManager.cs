/*
 * Connects Unity IAP to the game server, with subclasses supplying the store name, the request
 * format and receipt consumption. InitializeStoreInternal registers the profile SKUs and starts
 * Unity IAP, whose callbacks set StoreController. StartPurchase keeps the purchase context
 * (source, product, input lock and callbacks) in fields. ProcessPurchase and OnPurchaseFailed
 * later read these fields, and ClearPurchaseCache resets them. ProcessPurchase always answers
 * Pending, so a purchase is finished only when Consume confirms it after the server response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.Purchasing;

public abstract class UnityPurchaseManager : InAppPurchaseManager, IStoreListener
{
	/// <summary>
	/// This value is returned by GetPurchaseProfile when a transaction cannot be tied to a profile.
	/// </summary>
	protected const int INVALID_PROFILE_ID = -1;

	protected IStoreController StoreController;
	protected InAppProductInfo PurchaseProduct;

	private UIManager.InputLock inputLock;
	private PurchaseSource? purchaseSource;

	private Action purchaseSuccess;
	private Action purchaseFailure;

	private Action initializationSuccess;
	private Action<InitializationFailureReason> initializationFailure;

	protected abstract PurchaseRequest BuildPurchaseRequest(PurchaseSource source, Product unityProduct, SpecialOffer specialOffer);

	protected abstract bool Consume(PurchaseResponse response, Product product);

	public override bool StoreInitialized
	{
		get { return StoreController != null; }
	}

	protected virtual string GetDeveloperPayload(PurchaseSource source)
	{
		return null;
	}

	protected override void InitializeStoreInternal(Action onDone)
	{
		initializationSuccess = onDone;
		// The failure handler ignores the reason and calls the same onDone, so callers go on
		// either way and must check StoreInitialized.
		initializationFailure = e => onDone.Fire();

		var builder = CreateConfigurationBuilder();

		var profileProducts = GetProfileProducts();
		// With no products, Unity IAP is never started, so StoreController stays null and
		// StoreInitialized stays false.
		if (profileProducts == null || profileProducts.Count == 0)
		{
			onDone.Fire();
			return;
		}

		// Duplicate SKUs are registered once, in sorted order: ["b","a","b"] becomes ["a","b"].
		var productIds = profileProducts.Select(p => p.Sku).Distinct().OrderBy(x => x).ToArray();
		foreach (var productId in productIds)
		{
			builder.AddProduct(productId, ProductType.Consumable);
		}

		UnityPurchasing.Initialize(this, builder);
	}

	protected override void StartPurchase(PurchaseSource source, InAppProductInfo product, UIManager.InputLock lockedInput, Action onSuccess, Action onFailure)
	{
		purchaseSource = source;
		PurchaseProduct = product;
		inputLock = lockedInput;
		purchaseSuccess = onSuccess;
		purchaseFailure = onFailure;

		var developerPayload = GetDeveloperPayload(source);
		// A payload is passed only when a subclass returns a non-empty one; the base returns null.
		if (string.IsNullOrEmpty(developerPayload))
		{
			// StoreController must already be set, so a call before initialization succeeds would
			// fail here.
			StoreController.InitiatePurchase(product.Sku);
		}
		else
		{
			StoreController.InitiatePurchase(product.Sku, developerPayload);
		}
	}

	protected virtual ConfigurationBuilder CreateConfigurationBuilder()
	{
		return ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		StoreController = controller;
		// Both callbacks are cleared after the result fires, so neither runs twice.
		initializationSuccess.Fire();

		initializationSuccess = null;
		initializationFailure = null;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		analytics.LogInAppPurchaseError(StoreName + " initialization failed. Reason ", error.ToString());

		try
		{
			// The finally block clears the callbacks even when the failure callback throws.
			initializationFailure.Fire(error);
		}
		finally
		{
			initializationSuccess = null;
			initializationFailure = null;
		}
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		var request = new PurchaseCancelRequest
		{
			Reason = (PurchaseCancelReason)p,
		};

		if (PurchaseProduct != null)
		{
			request.Product = PurchaseProduct.Product;
		}

		if (purchaseSource != null)
		{
			request.Source = (PurchaseSource) purchaseSource;
		}

		client.Send<PurchaseCancelRequest, PurchaseCancelResponse>(Operation.PURCHASE_CANCEL, request, resp =>
		{
			// The input is unlocked and the message shown only after the server answers the cancel
			// request.
			UnlockInput();
			if (p == PurchaseFailureReason.UserCancelled)
			{
				if (purchaseSource != null && PurchaseProduct != null)
				{
					analytics.LogInAppPurchase("Cancelled", (PurchaseSource) purchaseSource, PurchaseProduct);
				}
				DisplayFailureMessage("errorPurchaseCanceled");
			}
			else
			{
				string errorMes = "errorPurchaseFailed";

				// Unavailable and declined share one message key, and duplicate and pending share
				// another. Every other reason keeps the generic key.
				switch (p)
				{
					case PurchaseFailureReason.PurchasingUnavailable:
					case PurchaseFailureReason.PaymentDeclined:
						errorMes = "labelGooglePlayBillingNotInitialized";
						break;
					case PurchaseFailureReason.DuplicateTransaction:
					case PurchaseFailureReason.ExistingPurchasePending:
						errorMes = "errorItemAlreadyOwned";
						break;
				}

				DisplayFailureMessage(errorMes);
			}
		});
	}

	protected override List<InAppProductInfo> GetProductInfosInternal()
	{
		if (!StoreInitialized)
		{
			// This returns null before initialization, not an empty list.
			return null;
		}

		return StoreController.products.all.Select(x => new InAppProductInfo
		{
			Sku = x.definition.id,
			Title = x.metadata.localizedTitle,
			Description = x.metadata.localizedDescription,
			Price = x.metadata.localizedPriceString,
			LocalizedPrice = x.metadata.localizedPrice,
			CurrencyCode = x.metadata.isoCurrencyCode
		}).ToList();
	}

	private void FirePurchaseFailure()
	{
		if (purchaseSource != null && PurchaseProduct != null)
		{
			analytics.LogInAppPurchase("Failed", purchaseSource.Value, PurchaseProduct);
		}

		// The delegate is copied before ClearPurchaseCache nulls the field. Exceptions from it are
		// swallowed, so the cache is always cleared.
		var purchaseFailureCopy = purchaseFailure;
		try
		{
			purchaseFailureCopy.Fire();
		}
		catch (Exception)
		{
		}
		finally
		{
			ClearPurchaseCache();
		}
	}

	private void DisplayFailureMessage(string error)
	{
		uiManager.Alert.Error(error, "buttonLabelOk");
		// The failure callback runs only when the alert closes. Each call adds one more handler.
		uiManager.Alert.OnClosed += FirePurchaseFailure;
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		var targetProfileId = GetPurchaseProfile(args.purchasedProduct);
		// The error is shown, and Pending leaves the transaction unconfirmed in Unity IAP.
		if (targetProfileId == INVALID_PROFILE_ID)
		{
			var error = string.Format("Target profile is invalid for a product with id {0} \t receipt {1}", args.purchasedProduct.definition.id, args.purchasedProduct.receipt);
			DisplayFailureMessage(error);
			return PurchaseProcessingResult.Pending;
		}

		// The purchase belongs to another local profile. The user is told to switch, the failure
		// callback runs at once, and the transaction stays unconfirmed.
		if (settings.Profile.Id != targetProfileId)
		{
			ShowSwitchProfileAlert(args.purchasedProduct, targetProfileId);
			FirePurchaseFailure();
			return PurchaseProcessingResult.Pending;
		}

		if (purchaseSource == null)
		{
			// A purchase delivered without a StartPurchase call is reported with the Unknown
			// source.
			purchaseSource = PurchaseSource.Unknown;
		}

		var offer = productManager.GetPurchaseSpecialOffer(args.purchasedProduct.definition.id);

		var request = BuildPurchaseRequest((PurchaseSource) purchaseSource, args.purchasedProduct, offer);
		if (request == null)
		{
			DisplayFailureMessage("Can't process the purchase.");
			return PurchaseProcessingResult.Pending;
		}

		settings.Persist();

		SendPurchaseRequest(request, response =>
		{
			try
			{
				// When Consume confirms, the success alert is shown unless another alert is open.
				// The copied success callback then runs on close, because the finally block below
				// clears the field.
				if (Consume(response, args.purchasedProduct))
				{
					if (!uiManager.Alert.Shown)
					{
						uiManager.Alert.Message("labelMarketItemBought", "buttonLabelOk", true);
					}
					var successCopy = purchaseSuccess;
					uiManager.Alert.OnClosed += () => successCopy.Fire();
				}
				else
				{
					DisplayFailureMessage("errorPurchaseUnableToComplete");
				}
			}
			finally
			{
				ClearPurchaseCache();
			}
		}, exception => DisplayFailureMessage("errorPurchaseFailed"));

		// Completion is left to Consume, which calls ConfirmPendingPurchase.
		return PurchaseProcessingResult.Pending;
	}

	private void UnlockInput()
	{
		// The lock is released at most once, and only while it is still valid.
		if (inputLock == null || !inputLock.IsValid())
		{
			return;
		}
		inputLock.Unlock();
		inputLock = null;
	}

	private void ClearPurchaseCache()
	{
		UnlockInput();
		PurchaseProduct = null;
		purchaseSource = null;
		purchaseSuccess = null;
		purchaseFailure = null;
	}

	protected virtual long GetPurchaseProfile(Product purchase)
	{
		if (string.IsNullOrEmpty(purchase.transactionID))
		{
			return INVALID_PROFILE_ID;
		}

		// PlayerPrefs binds each transaction to the profile that first saw it. For example, T1
		// first delivered while profile 42 is active stores "PurchaseTransaction_T1" = "42". A
		// redelivery while profile 7 is active then returns 42, which leads to the switch-profile
		// alert.
		var purchaseIdKey = "PurchaseTransaction_" + purchase.transactionID;
		long purchaseProfileId = INVALID_PROFILE_ID;
		if (PlayerPrefs.HasKey(purchaseIdKey))
		{
			try
			{
				var purchaseIdString = PlayerPrefs.GetString(purchaseIdKey);
				purchaseProfileId = Convert.ToInt64(purchaseIdString);
			}
			catch (Exception)
			{
			}
		}

		if (purchaseProfileId == INVALID_PROFILE_ID)
		{
			purchaseProfileId = settings.Profile.Id;
			PlayerPrefs.SetString(purchaseIdKey, purchaseProfileId.ToString());
			PlayerPrefs.Save();
		}

		return purchaseProfileId;
	}

	private void ShowSwitchProfileAlert(Product p, long targetProfileId)
	{
		var cachedProduct = GetCachedProductInfo(p);
		var targetProfile = settings.GetProfile(targetProfileId);
		// An unknown profile id is shown as its number. The localized message is used only when
		// product info is cached.
		var profileName = (targetProfile != null) ? targetProfile.Username : targetProfileId.ToString();
		var message = "Purchase transaction for profile " + profileName + " is completed. Open this profile to get your purchase.";
		if (cachedProduct != null)
		{
			message = "labelChangeProfileToGetPurchase".Localize(cachedProduct.LocalizedTitle(), profileName);
		}
		uiManager.Alert.Error(message, "buttonLabelOk");
	}
}
