/*
 * Drives Unity UI tests for the premium shop's unlock-all tile and its subscription products. Each
 * test coroutine loads the lobby, navigates by pressing named objects, and waits on or asserts
 * labels against localized strings and values read from settings.Profile.PurchaseProducts. The
 * private IEnumerator helpers, started with StartCoroutine, carry the shared steps: reaching the
 * luxury tab, opening popups, buying through the confirmation alert, and checking tiles, status
 * tiles and timers. Tests change the shared profile (license, unlocked content, product flags,
 * funds) and the offline VIP manager before navigating, so screens opened afterwards show that
 * state. Helpers that index tiles with the TILE_ constants expect the product list popup to be
 * open.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EVTELIX.Network.Thrift.Model;

public class UITestSubscriptions : UITest
{

    /// <summary>
    /// Resolved in Init. Every test reads products from its profile and several tests write to it,
    /// so a change made in one step is what later screens display.
    /// </summary>
    private Settings settings;

    /// <summary>
    /// Init also assigns this from DependencyInjector. The VIP tests call it to set the VIP
    /// configuration and level before they open the shop.
    /// </summary>
    [Inject]
    private OfflineVipManager offlineVipManager;

    /// <summary>
    /// Object paths used with Press and WaitFor. The BG children are the tile backgrounds that the
    /// tests press.
    /// </summary>
    private const string UNLOCK_ALL_TILE = "Element-ProductTile-LicenseUnlock/BG";
    private const string SUBSCRIPTIONS_TILE = "Element-ProductTile-Subscription/BG";
    private const string VIPSTATUSPURCHASE_TILE = "Element-ProductTile-VipTime/BG";
    private const string SUBSCRIPTIONS_LOBBY_BANNER = "Element-StatusTile-SubscriptionWide/Background";
    private const string BUTTON_BUY = "Screen-SpecialTilePopup/Button";
    private const string BUTTON_BUY_DISABLED = "Screen-SpecialTilePopup/DisabledButton";

    /// <summary>
    /// Product ids matched against PurchaseProducts.Products. Both discount ids begin with
    /// ID_LIFETIME, so every StartsWith(ID_LIFETIME) check in this class treats them as lifetime
    /// products too.
    /// </summary>
    private const string ID_MONTHLY = "nno.gold.pass";
    private const string ID_YEARLY = "nno.gold.yearly.pass";
    private const string ID_LIFETIME = "nno.gold.lifetime.pass";
    private const string ID_DISCOUNT_MONTHLY = "nno.gold.lifetime.pass.discount.monthly";
    private const string ID_DISCOUNT_YEARLY = "nno.gold.lifetime.pass.discount.yearly";

    /// <summary>
    /// Timer label on the wide subscription status tile. CheckStatusIsInactive expects it hidden,
    /// while CheckSubscriptionTime and CheckStatusIsActivated compare its text.
    /// </summary>
    private const string ACTIVATION_TIMER = "Element-StatusTile-SubscriptionWide/Yellow/Text-Timer";
    private const string HINT_TEXT = "Screen-ProductListPopup/Content/Text-Tips";

    /// <summary>
    /// Positions of tiles in the product list popup. Helpers use them as indexes into child lists
    /// gathered by name, so they depend on the monthly, yearly and lifetime tiles appearing in that
    /// order.
    /// </summary>
    private const int TILE_MONTHLY = 0;
    private const int TILE_YEARLY = 1;
    private const int TILE_LIFETIME = 2;

    /// <summary>
    /// Resolves the settings, VIP manager and purchase manager, and initializes the store with a
    /// null argument. It then turns on the special tab in the profile, which the tests reach by
    /// pressing Button-Special.
    /// </summary>
    [UISetUp]
    public void Init()
    {
        settings = DependencyInjector.Resolve<Settings>();
        offlineVipManager = DependencyInjector.Resolve<OfflineVipManager>();
        DependencyInjector.Resolve<InAppPurchaseManager>().InitializeStore(null);
        settings.Profile.PurchaseProducts.SpecialTabEnabled = true;
    }

    /// <summary>
    /// Checks the unlock-all tile texts, then the popup's title, body, hint and disabled buy
    /// button. The hint is localized with the required license of the nno.access.all product cast
    /// to int, so the expected text follows that product's data.
    /// </summary>
    [UITest]
    public IEnumerable UnlockAllPopupIsCorrect()
    {
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());

        yield return WaitFor(new ObjectAppeared(UNLOCK_ALL_TILE));
        yield return AssertLabel("Element-ProductTile-LicenseUnlock/TextEveryDay", "labelUnlockAll".Localize());
        yield return AssertLabel("Element-ProductTile-LicenseUnlock/Price/TextPrice", "labelLeaderboardShowMore".Localize());

        yield return StartCoroutine(OpenUnlockPopup());
        yield return AssertLabel("Screen-SpecialTilePopup/Text-Title", "labelUnlockAllItemTitle".Localize());
        yield return AssertLabel("Screen-SpecialTilePopup/Text-Header", "labelUnlockAllItemBody".Localize());
        // Find returns null when no product has this id, and the next line dereferences the
        // result, so this test needs nno.access.all in the profile's product list.
        var product = settings.Profile.PurchaseProducts.Products.Find(prod => prod.Id == "nno.access.all");
        int license = (int)product.RequiredLicense;
        yield return AssertLabel("Screen-SpecialTilePopup/Text-Body", "labelUnlockAllItemBodyHint".Localize(license));
        yield return WaitFor(new ObjectAppeared("SellObject/SpecialTile"));
        yield return AssertLabel("Screen-SpecialTilePopup/SellObject/SpecialTile/TextInfoImage", "labelUnlockAll".Localize());
        yield return AssertLabel("Screen-SpecialTilePopup/DisabledButton/BuyNow", "labelProductNotAvailable".Localize());

        // Back closes the special tile popup, and the premium screen must reappear behind it.
        yield return PressBack(); yield return WaitScreenDisappeared<SpecialTilePopupScreen>();
        yield return WaitFor(new ObjectAppeared<PremiumScreen>());
    }

    /// <summary>
    /// Runs the disabled-button path twice. The first pass uses the profile as set up, where the
    /// ticker says all licenses are unlocked. The second pass lowers the license to LICENSE_1 and
    /// removes the luxury sports unlock, and there the ticker names the required license.
    /// </summary>
    [UITest]
    public IEnumerable UnlockAllPurchaseIsUnavaliable()
    {
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenUnlockPopup());
        yield return AssertLabel("Screen-SpecialTilePopup/DisabledButton/BuyNow", "labelProductNotAvailable".Localize());

        yield return Press(BUTTON_BUY_DISABLED); yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", "labelAllLicensesUnlocked".Localize());

        // The profile is changed before the shop is reopened. OpenPremiumShopLuxuryTab reloads the
        // lobby scene, so the screens built next read the new license and unlock list.
        settings.Profile.License = License.LICENSE_1;
        if (settings.Profile.Locks.UnlockedContent.Contains(UnlockableContent.CAR_CLASS_R_LUXURY_SPORTS))
            settings.Profile.Locks.UnlockedContent.Remove(UnlockableContent.CAR_CLASS_R_LUXURY_SPORTS);

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenUnlockPopup());
        yield return AssertLabel("Screen-SpecialTilePopup/DisabledButton/BuyNow", "labelProductNotAvailable".Localize());

        yield return Press(BUTTON_BUY_DISABLED); yield return WaitFor(new ObjectAppeared<Ticker>());
        var product = settings.Profile.PurchaseProducts.Products.Find(prod => prod.Id == "nno.access.all");
        int license = (int)product.RequiredLicense;
        yield return AssertLabel("Ticker/BG-Ticker/Text", "labelPurchaseAvailableAfter".Localize(license));
    }

    /// <summary>
    /// Sets the license to exactly the product's required license and removes the classic muscle
    /// unlock. In that state the test expects an enabled buy button with the price, and after the
    /// purchase it expects the button to be disabled again.
    /// </summary>
    [UITest]
    public IEnumerable BuyUnlockAllCarLicenses()
    {      
        var product = settings.Profile.PurchaseProducts.Products.Find(prod => prod.Id == "nno.access.all");
        License reqLicense = product.RequiredLicense;

        settings.Profile.License = reqLicense;
        if (settings.Profile.Locks.UnlockedContent.Contains(UnlockableContent.CAR_CLASS_R_CLASSIC_MUSCLE))
            settings.Profile.Locks.UnlockedContent.Remove(UnlockableContent.CAR_CLASS_R_CLASSIC_MUSCLE);

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenUnlockPopup());
        yield return AssertLabel("Screen-SpecialTilePopup/Button/BuyNow", "labelBuyNow".Localize());
        // Formats the price with one decimal: a price of 4.99 is expected as 5.0, and 3 is
        // expected as 3.0. The label wraps this value in bold tags after a leading space.
        string price = product.PriceInDollars.ToString("0.0");
        yield return AssertLabel("Screen-SpecialTilePopup/Button/text-NewPrice", " <b>" + price + "</b>");

        // BuyProduct confirms the purchase alert. The popup then closes, and the premium screen
        // must appear again.
        yield return StartCoroutine(BuyProduct(BUTTON_BUY));
        yield return WaitScreenAppeared<PremiumScreen>();

        yield return StartCoroutine(OpenUnlockPopup());
        yield return AssertLabel("Screen-SpecialTilePopup/DisabledButton/BuyNow", "labelProductNotAvailable".Localize());

        yield return Press(BUTTON_BUY_DISABLED); yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", "labelAllLicensesUnlocked".Localize());

        // Adding 1 to the enum moves to the next license value. With another content class
        // removed, the buy button is expected to be pressable again, and this second purchase must
        // also return to the premium screen.
        settings.Profile.License = reqLicense + 1;
        if (settings.Profile.Locks.UnlockedContent.Contains(UnlockableContent.CAR_CLASS_R_MODERN_SPORTS))
            settings.Profile.Locks.UnlockedContent.Remove(UnlockableContent.CAR_CLASS_R_MODERN_SPORTS);

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenUnlockPopup());
        yield return StartCoroutine(BuyProduct(BUTTON_BUY));
        yield return WaitScreenAppeared<PremiumScreen>();
    }

    /// <summary>
    /// Checks the luxury tile texts, then inside the popup checks the inactive status tile, the
    /// hint, and each of the three tiles against its product data.
    /// </summary>
    [UITest]
    public IEnumerable SubscriptionsLuxuryTileAndPopupAreCorrect()
    {
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());

        yield return WaitFor(new ObjectAppeared(SUBSCRIPTIONS_TILE));
        yield return AssertLabel("Element-ProductTile-Subscription/Overview/TextEveryDay (1)", "labelSubscriptionBannerHeader".Localize());
        yield return AssertLabel("Element-ProductTile-Subscription/Footer/text-NewPrice", "labelLeaderboardShowMore".Localize());

        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(CheckStatusIsInactive());
        yield return AssertLabel(HINT_TEXT, "labelSubscriptionInfo".Localize ());
        yield return StartCoroutine(CheckSubscriptionTile(ID_MONTHLY, TILE_MONTHLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_YEARLY, TILE_YEARLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_LIFETIME, TILE_LIFETIME));
    }

    /// <summary>
    /// Buys monthly, then yearly, then the lifetime tile, all in one popup. After each timed
    /// subscription, the status tile must show the bought product and its remaining time. The
    /// lifetime tile must then show the matching discount product with an old and a new price.
    /// </summary>
    [UITest]
    public IEnumerable BuyingSubscriptionsAndLifetimeDiscounts()
    {
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());

        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return StartCoroutine(CheckStatusIsActivated(ID_MONTHLY));
        yield return StartCoroutine(CheckSubscriptionTime());
        yield return StartCoroutine(CheckSubscriptionTile(ID_DISCOUNT_MONTHLY, TILE_LIFETIME, isDiscount: true));
       
        yield return StartCoroutine(BuySubscription(TILE_YEARLY));
        yield return StartCoroutine(CheckStatusIsActivated(ID_YEARLY));
        yield return StartCoroutine(CheckSubscriptionTime());
        yield return StartCoroutine(CheckSubscriptionTile(ID_DISCOUNT_YEARLY, TILE_LIFETIME, isDiscount: true));

        // At this point the lifetime tile holds the yearly discount product. Buying it closes the
        // popup and removes the subscription tile from the luxury page.
        yield return StartCoroutine(BuySubscription(TILE_LIFETIME));
        yield return WaitScreenDisappeared<ProductListPopupScreen>();
        yield return WaitScreenAppeared<PremiumScreen>();
        yield return WaitFor(new ObjectDisappeared(SUBSCRIPTIONS_TILE));
        yield return PressBack();
        yield return Press("Button-1");
        yield return WaitFor(new ObjectAppeared("LobbyPage-Store"));
        // The lobby status tile reflects the last product bought, the yearly discount id. Pressing
        // the banner then shows the already-active ticker.
        yield return StartCoroutine(CheckStatusIsActivated(ID_DISCOUNT_YEARLY));
        yield return Press(SUBSCRIPTIONS_LOBBY_BANNER);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", "labelGPAlreadyActiveTicker".Localize());
    }

    /// <summary>
    /// The original SKU flags are cleared on the discount products first. The lifetime tile still
    /// shows the discount product's data, but it must have no old price and no sale marker. This is
    /// checked in the popup, on the luxury page, and after reopening the shop from the lobby top
    /// panel.
    /// </summary>
    [UITest]
    public IEnumerable LifetimeTilesWithoutDiscountsAreCorrect()
    {
        RemoveDiscountsFromLifetime();
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_DISCOUNT_MONTHLY, TILE_LIFETIME));
        yield return PressBack();
        yield return WaitFor(new ObjectAppeared("Screen-Premium"));
        yield return WaitFor(new ObjectDisappeared("Element-ProductTile-Subscription/SaleMarker"));

        // PressBack has returned to the premium screen, so the subscription tile is pressed
        // directly to reopen the popup.
        yield return Press(SUBSCRIPTIONS_TILE);
        yield return StartCoroutine(BuySubscription(TILE_YEARLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_DISCOUNT_YEARLY, TILE_LIFETIME));
        yield return PressBack();
        yield return WaitFor(new ObjectAppeared("Screen-Premium"));
        yield return WaitFor(new ObjectDisappeared("Element-ProductTile-Subscription/SaleMarker"));
        yield return PressBack();
        yield return WaitScreenAppeared<LobbyScreen>();
        yield return StartCoroutine(OpenPremiumShopWithTopPanel());
        yield return Press("Button-Special");
        yield return WaitFor(new ObjectAppeared<PremiumScreenLuxuryPage>());
        yield return WaitFor(new ObjectDisappeared("Element-ProductTile-Subscription/SaleMarker"));
    }

    /// <summary>
    /// Repeats the luxury-tab checks, but enters from the lobby store page through Button-1 and the
    /// wide subscription banner. After the lifetime purchase, the status tile shows the monthly
    /// discount id, because the monthly pass was bought first.
    /// </summary>
    [UITest]
    public IEnumerable BuySubscriptionsFromLobbyStore()
    {
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();     

        yield return Press("Button-1");
        yield return WaitFor(new ObjectAppeared<LobbyPageStore>());

        yield return StartCoroutine(CheckStatusIsInactive());
        yield return Press(SUBSCRIPTIONS_LOBBY_BANNER);
        yield return WaitScreenAppeared<ProductListPopupScreen>();
        yield return WaitFor(new ObjectDisappeared<LobbyPageStore>());
        yield return AssertLabel(HINT_TEXT, "labelSubscriptionInfo".Localize());
        yield return StartCoroutine(CheckSubscriptionTile(ID_MONTHLY, TILE_MONTHLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_YEARLY, TILE_YEARLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_LIFETIME, TILE_LIFETIME));

        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return StartCoroutine(CheckStatusIsActivated(ID_MONTHLY));
        yield return StartCoroutine(CheckSubscriptionTime());
        // Leaving the popup and checking again confirms that the store page's status tile keeps
        // the active monthly state.
        yield return PressBack(); yield return WaitScreenDisappeared<ProductListPopupScreen>();
        yield return StartCoroutine(CheckStatusIsActivated(ID_MONTHLY));
       
        yield return Press(SUBSCRIPTIONS_LOBBY_BANNER);
        yield return StartCoroutine(BuySubscription(TILE_LIFETIME));
        yield return WaitScreenDisappeared<ProductListPopupScreen>(); 
        yield return WaitFor(new ObjectAppeared<LobbyPageStore>());        
        yield return StartCoroutine(CheckStatusIsActivated(ID_DISCOUNT_MONTHLY));

        yield return Press(SUBSCRIPTIONS_LOBBY_BANNER);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", "labelGPAlreadyActiveTicker".Localize());
    }

    /// <summary>
    /// Enters through the lobby's special offer entry. After a yearly purchase that entry must
    /// disappear from the lobby, and the store page must show the yearly status.
    /// </summary>
    [UITest]
    public IEnumerable SubscriptionLobbyBanner()
    {
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();

        yield return WaitFor(new ObjectAppeared("SpecialOffer/MonthlyPass"));
        yield return Press("SpecialOffer/MonthlyPass");
        yield return WaitScreenAppeared<ProductListPopupScreen>();
        yield return StartCoroutine(CheckStatusIsInactive());
        yield return StartCoroutine(BuySubscription(TILE_YEARLY));
        yield return StartCoroutine(CheckStatusIsActivated(ID_YEARLY));
        yield return StartCoroutine(CheckSubscriptionTime());
        yield return PressBack();
        yield return WaitScreenDisappeared<ProductListPopupScreen>();
        yield return WaitFor(new ObjectDisappeared("SpecialOffer/MonthlyPass"));

        yield return Press("Button-1");
        yield return WaitFor(new ObjectAppeared<LobbyPageStore>());       
        yield return StartCoroutine(CheckStatusIsActivated(ID_YEARLY));
    }

    /// <summary>
    /// Buys the lifetime pass with no earlier subscription. The subscription tile must then leave
    /// the luxury page, and the lobby banner must answer with the already-active ticker.
    /// </summary>
    [UITest]
    public IEnumerable SubscriptionsPopupIsUnavailableAfterLifetimeBought()
    {
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(BuySubscription(TILE_LIFETIME));
        yield return WaitScreenDisappeared<ProductListPopupScreen>();
        yield return WaitScreenAppeared<PremiumScreen>();
        yield return WaitFor(new ObjectDisappeared(SUBSCRIPTIONS_TILE));

        var container = GameObject.Find("Page-Luxury");
        var notAvailableTiles = container.SlowlyGetAllChildrenByNamePart("Element-Overlay-NotAvailable");

        yield return PressBack();
        yield return Press("Button-1");
        yield return WaitFor(new ObjectAppeared("LobbyPage-Store"));
        // A lifetime purchase without a discount shows ID_LIFETIME on the status tile.
        // CheckStatusIsActivated also checks the lifetime timer text for it.
        yield return StartCoroutine(CheckStatusIsActivated(ID_LIFETIME));

        yield return Press(SUBSCRIPTIONS_LOBBY_BANNER);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", "labelGPAlreadyActiveTicker".Localize());
    }

    /// <summary>
    /// The VIP tests first configure the offline VIP manager, then mark the lifetime products
    /// VIP-only before any screen opens. This test expects the lifetime tile locked with the given
    /// ticker key before any purchase, after buying monthly, and after buying yearly.
    /// </summary>
    [UITest]
    public IEnumerable VipOnlyLifetimeAreNotAvailableByLvlStatusFree()
    {
        // These flag arguments differ from the next test's only in the second value. Both tests
        // expect the same level-not-achieved ticker.
        offlineVipManager.InitVipConfing(true, true, false, true);
        SetVipOnlyLifetimeSubscriptions();

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelNotAchived"));
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelNotAchived"));
        yield return StartCoroutine(BuySubscription(TILE_YEARLY));  
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelNotAchived"));
    }

    [UITest]
    public IEnumerable VipOnlyLifetimeAreNotAvailableByLvlVipStatusPaid()
    {
        offlineVipManager.InitVipConfing(true, false, false, true);
        SetVipOnlyLifetimeSubscriptions();

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelNotAchived"));
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelNotAchived"));
        yield return StartCoroutine(BuySubscription(TILE_YEARLY));
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelNotAchived"));
    }

    /// <summary>
    /// Uses the same configuration as the previous test plus SetCurrentVipLevelAndPoints(6, 10,
    /// false, false). That call changes the expected ticker to the status-not-active key.
    /// </summary>
    [UITest]
    public IEnumerable VipOnlyLifetimeAreNotAvailableStatusNotActive()
    {
        offlineVipManager.InitVipConfing(true, false, false, true);
        offlineVipManager.SetCurrentVipLevelAndPoints(6, 10, false, false);
        SetVipOnlyLifetimeSubscriptions();

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelAchivedStatusNotActive"));
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelAchivedStatusNotActive"));
        yield return StartCoroutine(BuySubscription(TILE_YEARLY));
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelAchivedStatusNotActive"));
    }

    /// <summary>
    /// Starts with the status-not-active lock, activates a VIP status through the VIP info screen,
    /// and then expects the lifetime tile to be offered normally. PremiumFunds is set to 50 before
    /// the shop opens.
    /// </summary>
    [UITest]
    public IEnumerable VipOnlyLifetimePassIsAvailableAfterStatusActivation()
    {
        offlineVipManager.InitVipConfing(true, false, false, false);
        offlineVipManager.SetCurrentVipLevelAndPoints(6, 10, false, false);
        settings.Profile.PremiumFunds = 50;
        SetVipOnlyLifetimeSubscriptions();
       
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(CheckVipOnlyLockedLifetime("labelPremiumStoreVipLevelAchivedStatusNotActive"));
        yield return PressBack();
        yield return Press("Screen-Premium/Element-VipProgressBar");
        yield return WaitScreenAppeared<VipInfoScreen>();

        // The activate button is found by child position in VipPages. Reordering those pages would
        // change which page's button gets pressed.
        var tileContainer = GameObject.Find("VipPages").GetComponent <RectTransform>();
        var vipObject = tileContainer.GetChild(5);
        var button = vipObject.Find("VipContent/ActivateButton");

        yield return Press(button.gameObject);
        yield return WaitScreenAppeared<ProductListPopupScreen>();
        yield return Press(VIPSTATUSPURCHASE_TILE);
        // Pressing the Black object of the VIP status popup comes before the two back presses that
        // lead through the VIP info screen to the premium screen.
        yield return Press("Screen-VipStatusPopup/Black");
        yield return PressBack(); yield return WaitScreenAppeared<VipInfoScreen>();
        yield return PressBack(); yield return WaitScreenAppeared<PremiumScreen>();
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        // SubscribtionMarker must be gone, and the lifetime tile must show the plain lifetime
        // product with its normal price.
        yield return WaitFor(new ObjectDisappeared("SubscribtionMarker"));
        yield return StartCoroutine(CheckSubscriptionTile(ID_LIFETIME, TILE_LIFETIME));
    }

    /// <summary>
    /// With SetCurrentVipLevelAndPoints(6, 0, false, false), the VIP-only lifetime tile is expected
    /// with its normal, unlocked lifetime data.
    /// </summary>
    [UITest]
    public IEnumerable VipOnlyLifetimePassIsAvailableByLvl()
    {
        offlineVipManager.InitVipConfing(true, true, false, true);
        offlineVipManager.SetCurrentVipLevelAndPoints(6, 0, false, false);
        SetVipOnlyLifetimeSubscriptions();

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(CheckSubscriptionTile(ID_LIFETIME, TILE_LIFETIME));
    }

    /// <summary>
    /// Passes 5 as the first value instead of 6. After buying monthly, the lifetime tile must show
    /// the monthly discount with an old price and a sale marker.
    /// </summary>
    [UITest]
    public IEnumerable VipOnlyLifetimeDiscountMonthlyIsAvailableByLvl()
    {
        offlineVipManager.InitVipConfing(true, true, false, true);
        offlineVipManager.SetCurrentVipLevelAndPoints(5, 2400, false, false);
        SetVipOnlyLifetimeSubscriptions();

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_DISCOUNT_MONTHLY, TILE_LIFETIME, true));
    }

    [UITest]
    public IEnumerable VipOnlyLifetimeDiscountYearlyIsAvailableByLvl()
    {
        offlineVipManager.InitVipConfing(true, true, false, true);
        offlineVipManager.SetCurrentVipLevelAndPoints(5, 0, false, false);
        SetVipOnlyLifetimeSubscriptions();

        yield return StartCoroutine(OpenPremiumShopLuxuryTab());
        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(BuySubscription(TILE_YEARLY));
        yield return StartCoroutine(CheckSubscriptionTile(ID_DISCOUNT_YEARLY, TILE_LIFETIME, true));
    }

    /// <summary>
    /// The sale marker on the luxury subscription tile must be absent before any purchase. It must
    /// appear after a monthly pass is bought, when the lifetime tile carries a discount.
    /// </summary>
    [UITest]
    public IEnumerable SaleMarkerOnStoreTile()
    {
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());

        yield return WaitFor(new ObjectAppeared(SUBSCRIPTIONS_TILE));
        yield return WaitFor(new ObjectDisappeared("Element-ProductTile-Subscription/SaleMarker"));

        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return PressBack();
        yield return WaitFor(new ObjectAppeared("Element-ProductTile-Subscription/SaleMarker"));
    }

    /// <summary>
    /// With VIP-only lifetime products and 0 passed for level and points, buying monthly still
    /// leaves the sale marker absent. The back sequence includes a press on the VIP status popup,
    /// which appears in this state.
    /// </summary>
    [UITest]
    public IEnumerable NoSaleMarkerOnStoreTileWhenVipOnlyNoReqLvl()
    {
        offlineVipManager.InitVipConfing(true, true, false, true);
        offlineVipManager.SetCurrentVipLevelAndPoints(0, 0, false, false);
        SetVipOnlyLifetimeSubscriptions();
        yield return StartCoroutine(OpenPremiumShopLuxuryTab());

        yield return WaitFor(new ObjectAppeared(SUBSCRIPTIONS_TILE));
        yield return WaitFor(new ObjectDisappeared("Element-ProductTile-Subscription/SaleMarker"));

        yield return StartCoroutine(OpenSubscriptionSelectPopup());
        yield return StartCoroutine(BuySubscription(TILE_MONTHLY));
        yield return PressBack(); yield return Press("Screen-VipStatusPopup/Black");
        yield return PressBack();
        yield return WaitFor(new ObjectDisappeared("Element-ProductTile-Subscription/SaleMarker"));
    }

    /// <summary>
    /// Marks every product whose id starts with ID_LIFETIME as VipOnly: the plain lifetime pass and
    /// both discount ids. FindAll returns the same product objects held by the profile, so the flag
    /// is seen by screens opened afterwards.
    /// </summary>
    private void SetVipOnlyLifetimeSubscriptions()
    {
        var products = settings.Profile.PurchaseProducts.Products
            .FindAll(prod => prod.Id.StartsWith(ID_LIFETIME)).ToList();
        for (int i = 0; i < products.Count; i++)
        {
            products[i].VipOnly = true;
        }
    }

    /// <summary>
    /// Clears the Thrift isset flag for originalSku on the two discount products, so that field
    /// reads as not set while its stored value is untouched. Tests that call this expect the
    /// lifetime tile to show no old price and no sale marker.
    /// </summary>
    private void RemoveDiscountsFromLifetime()
    {
        var products = settings.Profile.PurchaseProducts.Products
    .FindAll(prod => prod.Id.StartsWith(ID_LIFETIME + ".discount")).ToList();
        for (int i = 0; i < products.Count; i++)
        {
            products[i].__isset.originalSku = false;
        }
    }

    /// <summary>
    /// Opens the premium shop from the top panel and returns once PremiumScreen has appeared.
    /// Callers need the lobby to be loaded first.
    /// </summary>
    private IEnumerator OpenPremiumShopWithTopPanel()
    {
        yield return Press(TopPanelButtonPremiumShop);
        yield return WaitScreenAppeared<PremiumScreen>();
    }

    /// <summary>
    /// Returns only after the special tile popup is shown and PremiumScreen is gone, so the next
    /// presses and label checks run against the popup.
    /// </summary>
    private IEnumerator OpenUnlockPopup()
    {
        yield return Press(UNLOCK_ALL_TILE);
        yield return WaitScreenAppeared<SpecialTilePopupScreen>();
        yield return WaitFor(new ObjectDisappeared<PremiumScreen>());
    }

    /// <summary>
    /// Presses the given buy button, presses OK on the confirmation Alert, and waits until the
    /// alert is gone. Callers then wait for whichever screen follows the purchase.
    /// </summary>
    private IEnumerator BuyProduct(string productPath)
    {
        Press(productPath);
        yield return WaitFor(new ObjectAppeared<Alert>());
        Press("Alert/Background/Buttons/Button-OK");
        yield return WaitFor(new ObjectDisappeared<Alert>());
    }

    /// <summary>
    /// Needs the luxury page with the subscription tile on screen. It returns with
    /// ProductListPopupScreen shown and PremiumScreen gone.
    /// </summary>
    private IEnumerator OpenSubscriptionSelectPopup()
    {
        yield return Press(SUBSCRIPTIONS_TILE);
        yield return WaitScreenAppeared<ProductListPopupScreen>();
        yield return WaitFor(new ObjectDisappeared<PremiumScreen>());
    }

    /// <summary>
    /// Each call reloads the lobby scene. Tests that change profile data before calling it
    /// therefore see the change, and calling it again rebuilds the path to the luxury page from the
    /// lobby.
    /// </summary>
    private IEnumerator OpenPremiumShopLuxuryTab()
    {
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();
        yield return StartCoroutine(OpenPremiumShopWithTopPanel());
        yield return Press("Button-Special");
        yield return WaitFor(new ObjectAppeared<PremiumScreenLuxuryPage>());
    }

    /// <summary>
    /// Looks up the product, gathers the popup's tile texts by name part, and picks each tile's
    /// label by tileIndex; the expected strings come from the product data. Lifetime ids expect the
    /// total hidden and the infinite-duration label, while other ids expect a total and a day
    /// count. With isDiscount, the tile must show the product's price as the new price, the plain
    /// lifetime price as the old price, and a sale marker.
    /// </summary>
    private IEnumerator CheckSubscriptionTile(string productId, int tileIndex, bool isDiscount = false)
    {
        var product = settings.Profile.PurchaseProducts.Products.Find(prod => prod.Id == productId);

        GameObject container = GameObject.Find("Screen-ProductListPopup/Content/ScrollList/SupportObject/TileList");
        List<GameObject> tilesTotalAmount = container.SlowlyGetAllChildrenByNamePart("Text-TotalAmount");
        List<GameObject> tilesNumberOfDays = container.SlowlyGetAllChildrenByNamePart("Text-NumberOfDays");
        List<GameObject> tilesEverydayValue = container.SlowlyGetAllChildrenByNamePart("Text-EverydayValue");
        List<GameObject> tilesPrice = container.SlowlyGetAllChildrenByNamePart("text-NewPrice");
        List<GameObject> tileOldPrice = container.SlowlyGetAllChildrenByNamePart("text-OldPrice");

        // The total is the daily amount times the term, formatted with group separators. For
        // example, TotalAmount 100 and SubscriptionTerm 30 give 3000, expected as №3,000 under a
        // culture that groups with commas.
        string expectedTotalAmount = "№" + (product.TotalAmount * product.SubscriptionTerm).ToString("n0");
        string expectedNumberOfDays = "labelSubscriptionDays".Localize(product.SubscriptionTerm);
        string expectedEverydayValue = "№" + product.TotalAmount.ToString();
        string expectedPrice = product.PriceInDollars.ToString("0.0");

        yield return WaitFor(new ObjectAppeared(tilesNumberOfDays[tileIndex]));
        yield return WaitFor(new ObjectAppeared(tilesEverydayValue[tileIndex]));
        // The label text is compared by waiting on a predicate, so values filled in after the tile
        // appears can still match.
        yield return WaitFor(()=> tilesEverydayValue[tileIndex].GetComponent<Text>().text == expectedEverydayValue);

        // Both discount ids start with ID_LIFETIME, so they take this branch as well and expect
        // the infinite-duration label.
        if (productId.StartsWith(ID_LIFETIME))
        {
            yield return WaitFor(new ObjectDisappeared(tilesTotalAmount[tileIndex]));
            yield return WaitFor(()=> tilesNumberOfDays[tileIndex].GetComponent<Text>().text == "labelInifiniteSubscription".Localize());
        }
        else
        {
            yield return WaitFor(new ObjectAppeared(tilesTotalAmount[tileIndex]));
            yield return WaitFor(() => tilesTotalAmount[tileIndex].GetComponent<Text>().text == expectedTotalAmount);
            yield return WaitFor(() => tilesNumberOfDays[tileIndex].GetComponent<Text>().text == expectedNumberOfDays);
        }
        
        if (isDiscount)
        {
            // The expected old price comes from the plain lifetime product, whichever discount id
            // is being checked.
            var lifetime = settings.Profile.PurchaseProducts.Products.Find(prod => prod.Id == ID_LIFETIME);
            string expectedLifetimePrice = lifetime.PriceInDollars.ToString("0.0");
            yield return WaitFor(new ObjectAppeared(tileOldPrice[tileIndex]));
            yield return WaitFor(() => tilesPrice[tileIndex].GetComponent<Text>().text == expectedPrice);
            yield return WaitFor(() => tileOldPrice[tileIndex].GetComponent<Text>().text == expectedLifetimePrice);
            yield return WaitFor(new ObjectAppeared("SaleMarker"));
        }
        else
        {
            yield return WaitFor(new ObjectDisappeared(tileOldPrice[tileIndex]));
            yield return WaitFor(new ObjectAppeared(tilesPrice[tileIndex]));
            yield return WaitFor(() => tilesPrice[tileIndex].GetComponent<Text>().text == expectedPrice);
            yield return WaitFor(new ObjectDisappeared("SaleMarker"));
        }
    }

    /// <summary>
    /// Checks the status tile's header, its active text, and the product's daily amount with the №
    /// prefix. Lifetime ids, including both discount ids, also expect the timer to show the
    /// localized key built from the lifetime id plus the _2 suffix.
    /// </summary>
    private IEnumerator CheckStatusIsActivated(string productId)
    {
        var product = settings.Profile.PurchaseProducts.Products.Find(prod => prod.Id == productId);
        yield return AssertLabel("Element-StatusTile-SubscriptionWide/Title/TextEveryDay", "labelSubscriptionGetEveryDay".Localize());
        yield return AssertLabel("Element-StatusTile-SubscriptionWide/Yellow/Text-Activated", "labelGPActive".Localize());
        yield return AssertLabel("Element-StatusTile-SubscriptionWide/Title/Text-Value", "№" + product.TotalAmount.ToString());

        if (productId.StartsWith(ID_LIFETIME))
        {
            yield return new WaitForSeconds(1.5f); //wait till the text changes
            yield return AssertLabel(ACTIVATION_TIMER, ("PurchaseProduct_" + ID_LIFETIME + "_2").Localize());
        }
    }

    /// <summary>
    /// Expects the status tile with its yellow part showing the activate-now text and no timer;
    /// tests use it before any subscription is bought.
    /// </summary>
    private IEnumerator CheckStatusIsInactive()
    {
        yield return WaitFor(new ObjectAppeared(SUBSCRIPTIONS_LOBBY_BANNER));
        yield return WaitFor(new ObjectAppeared("Element-StatusTile-SubscriptionWide/Yellow"));
        yield return AssertLabel("Element-StatusTile-SubscriptionWide/Yellow/Text-Activated", "labelSubscriptionActivateNow".Localize());
        yield return WaitFor(new ObjectDisappeared(ACTIVATION_TIMER)); 
    }

    /// <summary>
    /// Takes every child whose name contains BG in the tile list and presses the one at tileIndex,
    /// then confirms the alert as BuyProduct does. The index assumes exactly one BG match per tile,
    /// in tile order.
    /// </summary>
    private IEnumerator BuySubscription(int tileIndex)
    {
        GameObject container = GameObject.Find("Screen-ProductListPopup/Content/ScrollList/SupportObject/TileList");
        List<GameObject> button = container.SlowlyGetAllChildrenByNamePart("BG");
        Press(button[tileIndex]);
        yield return WaitFor(new ObjectAppeared<Alert>());
        Press("Alert/Background/Buttons/Button-OK");
        yield return WaitFor(new ObjectDisappeared<Alert>());
    }

    /// <summary>
    /// Derives the expected timer as the active subscription's expiry minus the current server time
    /// minus one. For example, an expiry 86400 units after now means the label must match 86399 in
    /// the days-hours-minutes-seconds format.
    /// </summary>
    private IEnumerator CheckSubscriptionTime()
    {
        yield return new WaitForSeconds (0.5f);//delay for server data
        var currTime = settings.CurrentServerTime.ToUnixTimestamp();
        string activeTime = (settings.Profile.GetActiveSubscription(settings.CurrentServerTimestamp).TimeExpire - currTime - 1)
            .FormatTime(DateUtils.TimeFormat.DHMS);
        yield return AssertLabel(ACTIVATION_TIMER, activeTime);
    }

    /// <summary>
    /// Expects the VIP marker with the limited-offer text and the lifetime tile's price replaced by
    /// the not-available text. Pressing the lifetime tile must then raise a ticker showing
    /// tickerLabel localized.
    /// </summary>
    private IEnumerator CheckVipOnlyLockedLifetime(string tickerLabel)
    {
        GameObject container = GameObject.Find("Screen-ProductListPopup/Content/ScrollList/SupportObject/TileList");
        List<GameObject> tilesPrice = container.SlowlyGetAllChildrenByNamePart("text-NewPrice");
        List<GameObject> button = container.SlowlyGetAllChildrenByNamePart("BG");

        yield return WaitFor(new ObjectAppeared("VipMarker"));
        yield return AssertLabel("VipMarker/Text-sale", "labelMarkerLimitedOffer".Localize());
        yield return WaitFor(() => tilesPrice[TILE_LIFETIME].GetComponent<Text>().text == "labelProductNotAvailable".Localize());
        yield return Press(button[TILE_LIFETIME]);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", tickerLabel.Localize());
    }
}
