/*
 * The manager implements IStoreListener itself, so one object both starts a store purchase and
 * receives every store callback. StartPurchase keeps the product, input lock and callbacks in
 * fields. The store then calls OnInitialized, which buys the kept SKU, and ProcessPurchase or
 * OnPurchaseFailed finishes the purchase with those fields. Only one set of fields exists, so a
 * purchase started before the previous one finishes replaces what the callbacks will use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using Thrift.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store is served from the products listed in the profile. Prices come from
/// OfflineModeManager, and every product counts as available. A purchase is paid through the
/// platform's store; what it reports paid is credited to the local profile.
/// </summary>
public class OfflineInAppPurchaseManager : InAppPurchaseManager, IStoreListener
{
    [Inject]
    private ResponseHandler responseHandler;

    [Inject]
    private ErrorHandler errorHandler;

    public bool FailPurchase = false;

    /// <summary>
    /// Sorted, distinct SKUs from the profile's products, filled by InitializeStoreInternal.
    /// </summary>
    private string[] cachedProductIds;

    private InAppProductInfo purchaseProduct;
    private UIManager.InputLock purchaseLock;
    private Action purchaseSuccess;
    private Action purchaseFailure;


    protected override string StoreName
    {
        get { return "Offline Store"; }
    }

    public override bool StoreInitialized
    {
        get { return true; }
    }

    protected override void InitializeStoreInternal(Action onDone)
    {
        var purchaseProducts = GetProfileProducts();

        // With no products the method returns without calling onDone.
        if (purchaseProducts == null || purchaseProducts.Count == 0)
            return;

        cachedProductIds = purchaseProducts.Select(p => p.Sku).Distinct().OrderBy(x => x).ToArray();

        onDone.Fire();
    }

    protected override System.Collections.Generic.List<InAppProductInfo> GetProductInfosInternal()
    {
        // Fills the cache if the store was not initialized yet; if it is still empty, null is
        // returned.
        if (cachedProductIds == null || cachedProductIds.Length == 0)
            InitializeStoreInternal(null);

        if (cachedProductIds == null || cachedProductIds.Length == 0)
            return null;

        var result = new List<InAppProductInfo>();

        foreach (var prodId in cachedProductIds)
        {
            // The title repeats the SKU. The price text is formatted to one decimal, e.g. 4.99
            // shows as 5.0, while LocalizedPrice keeps the full value as a decimal.
            result.Add(new InAppProductInfo
            {
                Sku = prodId,
                Title = prodId,
                Price = OfflineModeManager.GetPurchaseProductPrice(prodId).ToString("0.0"),
                LocalizedPrice = (decimal)OfflineModeManager.GetPurchaseProductPrice(prodId),
                CurrencyCode = "ILR"
            });
        }

        return result;
    }

    /// <summary>
    /// Offline there is no server to notify: the purchase goes straight to the store, input locked
    /// until it answers.
    /// </summary>
    public override void Purchase(PurchaseSource source, InAppProductInfo product, Action onSuccess, Action onFailure = null)
    {
        StartPurchase(source, product, uiManager.LockInput(), onSuccess, onFailure);
    }

    /// <summary>
    /// FailPurchase makes the purchase fail at once; otherwise the store is asked to take the
    /// payment for the product.
    /// </summary>
    protected override void StartPurchase(PurchaseSource source, InAppProductInfo product, UIManager.InputLock lockedInput, Action onSuccess, Action onFailure)
    {
        purchaseProduct = product;
        purchaseLock = lockedInput;
        purchaseSuccess = onSuccess;
        purchaseFailure = onFailure;

        if (FailPurchase)
        {
            OnPurchaseFailed(null, PurchaseFailureReason.Unknown);
            return;
        }

        // The store is set up with just this one consumable product on each purchase; its
        // OnInitialized callback then buys it.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(product.Sku, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Buys the SKU kept by StartPurchase; the store answers through ProcessPurchase or
        // OnPurchaseFailed.
        controller.InitiatePurchase(purchaseProduct.Sku);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        OnPurchaseFailed(null, PurchaseFailureReason.PurchasingUnavailable);
    }

    /// <summary>
    /// The paid product's amount (with the profile's cash multiplier) goes to the funds of its
    /// currency, and a gold pass product adds its subscription.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        var amount = purchaseProduct.GetBaseAmount(settings.Profile) + purchaseProduct.GetBonusAmount(settings.Profile);
        // The update carries only the changed funds and, for a gold pass, its subscription; it is
        // then handed to ResponseHandler.
        var update = new Profile();
        if (purchaseProduct.IsGold)
        {
            update.PremiumFunds = settings.Profile.PremiumFunds + amount;
        }
        else
        {
            update.Funds = settings.Profile.Funds + amount;
        }
        PurchaseSubscription(purchaseProduct.Sku, update);
        responseHandler.Profile(update);

        purchaseLock.Unlock();
        // The callback is copied to a local so the alert fires this purchase's callback even if a
        // new purchase replaces the field first.
        var onSuccess = purchaseSuccess;
        uiManager.Alert.Message("labelMarketItemBought", "buttonLabelOk", true);
        uiManager.Alert.OnClosed += () => onSuccess.Fire();
        // Complete tells the store the consumable purchase is finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        // Also reached from StartPurchase with a null product when FailPurchase is set; a cancel
        // by the user gets its own message.
        purchaseLock.Unlock();
        var onFailure = purchaseFailure;
        uiManager.Alert.Message(reason == PurchaseFailureReason.UserCancelled ? "errorPurchaseCanceled" : "errorPurchaseFailed", "buttonLabelOk", true);
        uiManager.Alert.OnClosed += () => onFailure.Fire();
    }

    /// <summary>
    /// Adds a gold pass subscription to the update when the SKU matches a gold pass product in the
    /// profile; otherwise the update is left without subscriptions.
    /// </summary>
    private void PurchaseSubscription(string id, Profile update)
    {
        var purchase = settings.Profile.PurchaseProducts.Products.FirstOrDefault(
            p => p.__isset.subscriptionType && p.SubscriptionType == SubscriptionType.GOLD_PASS && p.Sku.Equals(id));
        if (purchase == null)
            return;

        update.Subscriptions = new System.Collections.Generic.List<Subscription>();

        var timeExpire = 0;

        if (settings.Profile.Thrift.Subscriptions != null && settings.Profile.Thrift.Subscriptions.Count > 0)
        {
            var currentSubscription = settings.Profile.Thrift.Subscriptions[0];
            timeExpire = currentSubscription.TimeExpire;
        }

        var subscription = new Subscription
        {
            Type = SubscriptionType.GOLD_PASS,
            TimeActivated = settings.CurrentServerTimestamp,
            TimeNextReward = purchase.TotalAmount,
            PremiumAmountReward = purchase.BaseAmount
        };

        if (purchase.SubscriptionSubType == SubscriptionSubType.GOLD_PASS_LIFETIME)
        {
            subscription.TimeExpire = -1;
        }
        else
        {
            // Extends from the first subscription's expiry when it is positive, else from now;
            // e.g. a 30-day term adds 2,592,000 seconds. A lifetime expiry of -1 is not positive,
            // so the term counts from now.
            subscription.TimeExpire = (timeExpire > 0 ? timeExpire : settings.CurrentServerTimestamp) + (60 * 60 * 24) * purchase.SubscriptionTerm;
        }

        subscription.Products = new System.Collections.Generic.List<PurchaseProduct>() { purchase };

        update.Subscriptions.Add(subscription);
    }
}
