/*
 * Fills three fixed placeholders: slot 0 with the all-access license, slot 1 with a gold pass
 * subscription tile or an unavailable overlay, and slot 2 with the career offer or an unavailable
 * overlay. UpdatePage rebuilds slots after a state change. It swaps the career overlay for an
 * offer tile when an offer is held. It replaces the subscription tile once a lifetime pass is
 * owned, and otherwise refreshes it.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class PremiumScreenLuxuryPage : PremiumScreenPage
{
    [Inject]
    private VipManager vipManager;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private ProductManager productManager;

    /// <summary>
    /// Set whenever slot 2 shows the overlay, either directly or after the offer tile reports its
    /// end.
    /// </summary>
    private RectTransform careerOfferUnavailableOverlay;
    private ProductTileSubscription subsctiptionAvailable;
    private ProductManager.CareerOffer careerOffer;

    protected override List<InAppProductInfo> LoadTiles()
    {
        // The license product is matched by its server id.
        InAppProductInfo productLicense = productManager.InappProducts.FirstOrDefault(
                product => purchase_productConstants.PRODUCT_ID_ACCESS_ALL.Equals(product.ServerId));

        if (productLicense == null)
        {
            Placeholders[0].DisablePlaceholder();
        }
        else
            TileLoader.LoadLicenseUnlock(productLicense, Placeholders[0]);

        careerOffer = productManager.GetPendingCareerOffer();
        LoadSubscriptionTile();
        LoadCareerOfferTile();

        // Always returns one element, which is null when the license product is missing.
        return new List<InAppProductInfo> {productLicense};
    }

    public override void UpdatePage()
    {
        // careerOffer is only read from the product manager in LoadTiles; this method uses that
        // cached value.
        bool isCareerOfferActiveOrAvailable = careerOffer != null;

        if (isCareerOfferActiveOrAvailable && careerOfferUnavailableOverlay != null)
        {
            Destroy(careerOfferUnavailableOverlay.gameObject);
            LoadCareerOfferTile();
        }

        // Null when slot 1 was loaded as an overlay, and then nothing here changes.
        if (subsctiptionAvailable == null)
            return;

        // Once a lifetime pass is owned, the reload shows the unavailable overlay, because
        // LoadSubscriptionTile requires that none is owned.
        if (Settings.Profile.IsLifetimeSubBought())
        {
            Destroy(subsctiptionAvailable.gameObject);
            LoadSubscriptionTile();
        }
        else
            subsctiptionAvailable.InitGenericView();
    }

    private void LoadSubscriptionTile()
    {
        // Needs no lifetime pass owned and at least one of the lifetime, month or year gold pass
        // in-apps available.
        if (!Settings.Profile.IsLifetimeSubBought()
            && (productManager.GetSubscriptionInApp(SubscriptionSubType.GOLD_PASS_LIFETIME) != null
                    || productManager.GetSubscriptionInApp(SubscriptionSubType.GOLD_PASS_MONTH) != null
                    || productManager.GetSubscriptionInApp(SubscriptionSubType.GOLD_PASS_YEAR) != null))
        {
            // DisablePlaceholder returns the Transform that the new tile is parented under.
            subsctiptionAvailable = TileLoader.LoadSubscription(Placeholders[1].DisablePlaceholder());
            subsctiptionAvailable.InitGenericView();
        }
        else
            TileLoader.LoadUnavailableOverlay(Placeholders[1].DisablePlaceholder());
    }

    private void LoadCareerOfferTile()
    {
        Transform parent = Placeholders[2].DisablePlaceholder();
        if (careerOffer != null)
        {
            // When the offer ends, the tile is destroyed and an overlay takes its place, which
            // UpdatePage can later replace again.
            TileLoader.LoadCareerOffer(parent)
                .Init(careerOfferTile =>
                {
                    careerOfferUnavailableOverlay = TileLoader.LoadUnavailableOverlay(parent);
                    Destroy(careerOfferTile.gameObject);
                });
        }
        else
        {
            careerOfferUnavailableOverlay = TileLoader.LoadUnavailableOverlay(parent);
        }
    }

}
