/*
 * Answers store and offer questions for the shop by combining the cached in-app product list from
 * InAppPurchaseManager with the profile's special offers, its active subscription and the server
 * clock in Settings. Most public methods read InappProducts first and return null when it is null
 * or empty. Career offers link a profile offer to the first of its product ids found in the store
 * list, and a local PlayerPrefs key records whether one has already been shown on this device.
 */
using System.Collections .Generic;
using EVTELIX;
using EVTELIX.Client;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using System;
using System.Linq;
using EVTELIX.Network.Thrift;
using Facebook.Unity;

public class ProductManager
{
    [Inject]
    private Settings settings;

    [Inject]
    private VipManager vipManager;

    [Inject]
    private InAppPurchaseManager inAppPurchaseManager;

    /// <summary>
    /// Cache behind InappProducts; stays null until the property is first read.
    /// </summary>
    private List<InAppProductInfo> inappProducts;

    public List<InAppProductInfo> InappProducts
    {
        get
        {
            // Refetches when the manager reports expiry and also whenever the cache is null or
            // empty, so while the store returns no products every read of InappProducts asks
            // InAppPurchaseManager again.
            if (inAppPurchaseManager.ProductsInfosExpired() || inappProducts == null || inappProducts.Count == 0)
            {
                inappProducts = inAppPurchaseManager.GetProductInfos();
            }

            return inappProducts;
        }
    }

    public InAppProductInfo GetSaleProduct(InAppProductInfo product)
    {
        if (InappProducts == null || product == null || InappProducts.Count == 0)
        {
            return null;
        }
        // The server timestamp is used instead of the device clock, so every discount window is
        // judged against server time.
        var currentServerTimestamp = settings.CurrentServerTimestamp;
        // A discount is live only when both optional fields are set and Starts < now <= Ends, with
        // OriginalSku different from Sku. With Starts 100 and Ends 200, now 150 or 200 counts as
        // live, while now 100 does not.
        bool hasDiscount = product.Product.__isset.originalSku && product.Product.__isset.discountInterval &&
                           product.Product.DiscountInterval.Ends >= currentServerTimestamp &&
                           product.Product.DiscountInterval.Starts < currentServerTimestamp &&
                           !product.Product.OriginalSku.Equals (product.Product.Sku);

        // Returns the undiscounted product whose Sku equals the discounted product's OriginalSku,
        // or null if no discount is live or that product is not in the list.
        return !hasDiscount
            ? null
            : InappProducts.FirstOrDefault (p => p.Product.Sku == product.Product.OriginalSku);
    }

    public InAppProductInfo GetLifetimeSubscriptionProduct ()
    {
        if (InappProducts == null || InappProducts.Count == 0)
        {
            return null;
        }

        InAppProductInfo infoProduct = null;

        var sub = settings.Profile.GetActiveSubscription (settings.CurrentServerTimestamp);
        // True only when the store list contains at least one of the two discounted lifetime
        // products.
        var hasDiscount = InappProducts.Any (p => purchase_productConstants.PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME_DISCOUNT_MONTHLY.Equals (p.ServerId) || purchase_productConstants.PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME_DISCOUNT_YEARLY.Equals (p.ServerId));
        // Without an active subscription, or without any discounted lifetime product on sale, the
        // plain lifetime product is offered.
        if (sub == null || !hasDiscount)
        {
            infoProduct = InappProducts.FirstOrDefault (p => purchase_productConstants.PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME.Equals (p.ServerId));
        }
        else
        {
            if (sub.Products == null)
            {
                return null;
            }

            // A yearly product in the subscription is checked first, so a subscription that has
            // both yearly and monthly products gets the yearly discount. A subscription with
            // neither ends with null.
            if (sub.Products.Any (p => p.SubscriptionSubType == SubscriptionSubType.GOLD_PASS_YEAR))
            {
                infoProduct = InappProducts.FirstOrDefault (p => purchase_productConstants.PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME_DISCOUNT_YEARLY.Equals (p.ServerId));
            }
            else if (sub.Products.Any (p => p.SubscriptionSubType == SubscriptionSubType.GOLD_PASS_MONTH))
            {
                infoProduct = InappProducts.FirstOrDefault (p => purchase_productConstants.PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME_DISCOUNT_MONTHLY.Equals (p.ServerId));
            }
        }

        return infoProduct;
    }

    public InAppProductInfo GetSubscriptionInApp (SubscriptionSubType subType)
    {
        if (InappProducts == null || InappProducts.Count == 0)
        {
            return null;
        }

        // Lifetime is routed separately because its product depends on the player's active
        // subscription; any other subtype is the first product with that subtype.
        if (subType == SubscriptionSubType.GOLD_PASS_LIFETIME)
        {
            return GetLifetimeSubscriptionProduct();
        }
        return InappProducts.FirstOrDefault(prod => prod.Product.SubscriptionSubType == subType);
    }

    public bool IsOnlyMonthlySubscriptionPresent()
    {
        return GetSubscriptionInApp (SubscriptionSubType.GOLD_PASS_YEAR) != null &&
               GetSubscriptionInApp(SubscriptionSubType.GOLD_PASS_MONTH) == null &&
               GetSubscriptionInApp(SubscriptionSubType.GOLD_PASS_LIFETIME) == null;
    }

    public bool IsProductAccessible(PurchaseProduct product, bool checkVipStatusActive = true)
    {
        // Non-VIP products are always accessible. VIP-only products also need IsProductAvailable,
        // plus an active VIP status unless checkVipStatusActive is false.
        return !product.VipOnly ||
               ((!checkVipStatusActive || vipManager.IsVipStatusActive ()) &&
               vipManager.IsProductAvailable(product));
    }

    public SpecialOffer GetX2FirstPurchaseOffer()
    {
        // Picks the first one-time offer with a 100 percent bonus, which means doubling, or null
        // if there is none.
        return settings.Profile.SpecialOffers.FirstOrDefault (offer =>
            offer.InAppPurchaseOffer != null && offer.InAppPurchaseOffer.BonusInPercent == 100 && offer.OneTime);
    }

    public bool HasPendingCareerOffer()
    {
        var offer = CurrentSpecialCareerOffer();
        if (offer == null)
        {
            return false;
        }

        // Pending means a live career offer exists and its PlayerPrefs key has not been written
        // yet, so the flag is per device, not per account.
        return !PlayerPrefs.HasKey("CareerOffer_" + offer.Id);
    }

    public void CareerOfferShown(SpecialOffer offer)
    {
        if (offer == null || PlayerPrefs.HasKey("CareerOffer_" + offer.Id))
        {
            return;
        }

        // Writes the key only once; Save flushes PlayerPrefs to disk so the flag survives a crash.
        PlayerPrefs.SetString("CareerOffer_" + offer.Id, "yes");
        PlayerPrefs.Save();
    }

    public SpecialOffer GetPurchaseSpecialOffer(string productId)
    {
        // productId is first treated as a server id; if no offer matches, it is treated as a store
        // Sku and that product's server Id is tried instead.
        var specialOffer = GetSpecialOfferByServerId(productId);
        if (specialOffer == null && InappProducts != null)
        {
            var inApp = InappProducts.FirstOrDefault (p => p.Product.Sku == productId);
            if (inApp != null)
            {
                specialOffer = GetSpecialOfferByServerId(inApp.Product.Id);
            }
        }

        return specialOffer;
    }

    public SpecialOffer GetSpecialOfferByServerId(string serverId)
    {
        return settings.Profile.SpecialOffers.FirstOrDefault (offer =>
            offer.InAppPurchaseOffer != null && offer.InAppPurchaseOffer.ProductIds != null &&
            offer.InAppPurchaseOffer.ProductIds.Contains(serverId));
    }

    public CareerOffer GetPendingCareerOffer()
    {
        var offer = CurrentSpecialCareerOffer();
        if (offer == null || InappProducts == null || InappProducts.Count == 0)
        {
            return null;
        }

        // Product ids are tried in the offer's order, and the first one present in the store list
        // wins.
        foreach (var productId in offer.InAppPurchaseOffer.ProductIds)
        {
            var inApp = InappProducts.FirstOrDefault (p => p.Product.Id == productId);
            if (inApp != null)
            {
                return new CareerOffer { Offer = offer, InApp = inApp };
            }
        }

        return null;
    }

    public EVTELIX.Cars.Car GetCareerOfferCar()
    {
        var careerOffer = GetPendingCareerOffer();
        if (careerOffer == null)
        {
            return null;
        }

        PrizeCar prizeCar;
        // First throws on an empty PrizeCars list, and a missing Prize throws too; both are
        // caught, logged and turned into null.
        try
        {
            prizeCar = careerOffer.InApp.Product.Prize.PrizeCars.First();
        }
        catch (Exception e)
        {
            Log.Error("ProductManager. Failed to get career offer " + e);
            return null;
        }

        // settings.Cars is indexed by the prize's CarId.
        return settings.Cars[prizeCar.CarId];
    }

    private SpecialOffer CurrentSpecialCareerOffer()
    {
        // Only a CAREER offer whose ExpirationTime is strictly later than server now counts; the
        // first match is used.
        return settings.Profile.SpecialOffers.GetFirstOrNull (o =>
            o.Type == OfferType.CAREER && o.ExpirationTime > settings.CurrentServerTimestamp);
    }

    /// <summary>
    /// Pairs a career offer with the store product that sells it.
    /// </summary>
    public class CareerOffer
    {
        public SpecialOffer Offer;
        public InAppProductInfo InApp;
    }
}
