/*
 * Fills the lobby store page with a Gold Pass subscription status tile in the wide banner slot, a
 * free-stuff tile in the narrow slot, a featured prizebox and featured currency tiles. Injection
 * must run before anything else because every tile comes from the injected loader and settings.
 * The fixed tiles are rebuilt on each init, but currency tiles are built only until a non-null
 * product list has been received once. Buying a currency goes through the purchase manager, and
 * its completion callback refreshes every currency tile and then shows the VIP progress popup.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The lobby's Store page displays all featured in-app products:
/// currencies and prizeboxes.
/// </summary>
public class LobbyPageStore : LobbyPage {
    [Inject] Settings settings;
    [Inject] InAppPurchaseManager inAppPurchaseManager;
    [Inject] ProductTileLoader tileLoader;
    [Inject] Analytics analytics;
    [Inject] VipManager vipManager;

    [Header("Store Page Objects")]
    [SerializeField]
    ProductTilePlaceholder wideBannerPlaceholder;
    [SerializeField]
    ProductTilePlaceholder narrowBannerPlaceholder;
    [SerializeField]
    ProductTilePlaceholder[] currencyPlaceholders;
    [SerializeField]
    ProductTilePlaceholder prizeBoxPlaceholder;

    /// <summary>
    /// Set only after the purchase manager returns a non-null product list, so each later init
    /// retries until products are available.
    /// </summary>
    bool productsLoaded;

    SubscriptionStatusTileWide subscription;
    List<ProductTileCurrency> currencyTiles = new List<ProductTileCurrency>();

    protected override void InitPageInternal() {
        // Must run first, because InitKnownTiles and InitProductTiles both use the injected
        // loader, settings and purchase manager.
        DependencyInjector.Inject(this);
        InitKnownTiles();
        if (!productsLoaded) InitProductTiles();
    }

    protected override void UpdatePageInternal(System.Action callback = null) {
        // The page mark is recomputed on every update, so it follows changes in the special
        // featured products.
        PageMark = inAppPurchaseManager.ContainsSpecialFeaturedProducts;

        if (subscription != null) {
            subscription.UpdateTile();
        }
    }

    void InitKnownTiles() {
        subscription = tileLoader.LoadSubscriptionStatus(wideBannerPlaceholder);
        subscription.Init(SubscriptionType.GOLD_PASS);

        tileLoader.LoadFreeStuff(narrowBannerPlaceholder);

        // The placeholder is disabled in every case, and its returned transform becomes the parent
        // of the real prizebox tile, so the slot stays empty when no featured box qualifies.
        Transform parent = prizeBoxPlaceholder.DisablePlaceholder();
        PurchaseProducts products = settings.Profile.PurchaseProducts;

        // The checks run in order, so the tier is read only when the map is set and a highest
        // unlocked car class exists.
        if (products.__isset.featuredPrizeBoxes &&
            settings.Profile.HighestUnlockedCarClass != null &&
            products.FeaturedPrizeBoxes.ContainsKey(settings.Profile.HighestUnlockedCarClass.Tier)) {

            var featuredPrizeBoxes = products.FeaturedPrizeBoxes[settings.Profile.HighestUnlockedCarClass.Tier];
            // Only the first featured box for that tier is shown, and an empty collection yields
            // null, so no tile is created.
            var featuredPrizeBox = featuredPrizeBoxes.FirstOrDefault();

            if (featuredPrizeBox != null) {
                ProductTilePrizebox prizeboxTile = tileLoader.LoadPrizebox(parent);
                prizeboxTile.Init(featuredPrizeBox);
                prizeboxTile.OnFreeClaimOver += (PurchasePrizeBox p) => {
                    prizeboxTile.UpdateView();
                };
            }
        }
    }

    void InitProductTiles() {
        List<InAppProductInfo> productInfos = inAppPurchaseManager.GetProductInfos();
        if (productInfos == null) return;
        productsLoaded = true;

        // Keeps featured gold or cash products that have a product object and no subscription type
        // set.
        List<InAppProductInfo> products = productInfos
            .Where(p => p.Product != null && p.IsFeatured &&
                        (p.IsGold || p.IsCash) && !p.Product.__isset.subscriptionType
            ).ToList();

        // fill and show tiles for displayed currencies
        currencyTiles = new List<ProductTileCurrency>();
        int i = 0;
        // The tile count is capped by both lists, for example 5 products and 3 placeholders fill
        // all 3 slots, while 2 products leave i at 2 for the next loop.
        for (; i < products.Count && i < currencyPlaceholders.Length; i++) {
            ProductTileCurrency tile = tileLoader.LoadCurrency(products[i], currencyPlaceholders[i]);
            currencyTiles.Add(tile);
            tile.OnClick += OnBuyCurrency;
        }

        // hide remaining placeholders
        for (; i < currencyPlaceholders.Length; i++) {
            // Continues from where filling stopped, so with 2 products and 3 placeholders only
            // placeholder index 2 is disabled.
            currencyPlaceholders[i].DisablePlaceholder();
        }
    }

    void OnBuyCurrency(InAppProductInfo product) {
        inAppPurchaseManager.Purchase(PurchaseSource.Lobby, product, () => {
            // Runs only in the purchase callback and refreshes all currency tiles, not just the
            // one that was bought.
            currencyTiles.ForEach((tile) => tile.UpdateTile());
            vipManager.ShowVipProgressPopup();
        });
    }
}
