/*
 * Integration tests of the offline item economy. They cover installing blueprints and suspension
 * parts, creating blueprints at the mechanic, the shop's brand and class filters, selling storage
 * items, auction price steps, prize cards, store purchases and video offers. Each test first calls
 * Start, which resets the engine loop and the injector cache and swaps in offline managers. Start
 * also installs an OfflineSettings wrapping the loaded settings with a fresh profile, so no state
 * carries over between tests. Managers are replaced before they are resolved, so each test drives
 * the offline implementation. The private fields that a scene would wire are written by
 * reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Car = EVTELIX.Cars.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

public class ItemsEconomyTests
{
    const int StockCarId = 10;

    /// <summary>
    /// Writes a private instance field by name through reflection. GetField with these flags does
    /// not find private fields declared on a base class, so such a field must be set through the
    /// base type's FieldInfo.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Creates an empty GameObject under parent, so that child lookups by name and path, such as
    /// Find("Label-Title"), can reach it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    // The settings as the offline mode wraps them, with an empty profile that holds the given funds.
    static OfflineSettings Start(int funds = 0, int premiumFunds = 0)
    {
        // Clearing the cache first makes each Resolve build fresh instances; the abstract purchase
        // manager gets its offline implementation before anything that may need it is resolved.
        EngineLoop.Reset();
        DependencyInjector.ClearCache();
        DependencyInjector.ReplaceComponent<InAppPurchaseManager>(new OfflineInAppPurchaseManager());
        var loaded = DependencyInjector.Resolve<Settings>();
        var settings = new OfflineSettings(loaded);
        // The wrapper takes the loaded Settings' place in the injector, so every manager resolved
        // later works on the same object the test changes.
        DependencyInjector.ReplaceComponent<Settings>(settings);
        // A new profile replaces the loaded one, so funds, premium funds and inventory start from
        // exactly the values given here.
        settings.Profile = new EVTELIX.Profile(settings, 1);
        settings.Profile.Funds = funds;
        settings.Profile.PremiumFunds = premiumFunds;
        return settings;
    }

    static Car StockCar(Settings settings, int id, int brandId, string model)
    {
        // Registers a catalogue car with the given id, brand and model in settings.Cars, where the
        // shop filter tests look for it.
        var car = new Car(new EVTELIX.Network.Thrift.Model.Car { Id = id, BrandId = brandId, Model = model });
        settings.Cars.AddCar(car);
        return car;
    }

    static PlayerCar OwnCar(Settings settings)
    {
        // a stock car with a torque curve and upgrades, as the game's data has them, so that its rank is computed
        var curve = new List<TorqueCurveSample> { new TorqueCurveSample { Rpm = 1000, Torque = 150 }, new TorqueCurveSample { Rpm = 4000, Torque = 280 }, new TorqueCurveSample { Rpm = 7000, Torque = 210 } };
        settings.Cars.AddCar(new Car(new EVTELIX.Network.Thrift.Model.Car { Id = StockCarId, BrandId = 3, Model = "Model", Upgrades = new EVTELIX.Network.Thrift.Model.Upgrades(), Details = new CarDetails { RevLimiter = 7000, TorqueCurveSamples = curve } }));
        // The player car names its stock car only by CarId, so the stock car must already be in
        // settings.Cars when this runs.
        var playerCar = new PlayerCar(settings.Cars, new EVTELIX.Network.Thrift.Model.PlayerCar { Id = 5, CarId = StockCarId });
        settings.Profile.PlayerCars.Add(playerCar);
        // The car is also made current, because the mechanic and the event code act on the
        // profile's current car.
        settings.Profile.PlayerCars.CurrentCar = playerCar;
        return playerCar;
    }

    /// <summary>
    /// Builds an inventory item holding a blueprint for the stock car; Schema is passed through as
    /// given and compared after installation.
    /// </summary>
    static InventoryItem Blueprint(int id, UpgradeCategory category, UpgradeUnit unit, int plusPoints)
    {
        return new InventoryItem
        {
            Id = id,
            UpgradeBlueprint = new UpgradeBlueprint { CarId = StockCarId, Category = category, Unit = unit, Schema = 0x1000, PlusPoints = plusPoints }
        };
    }

    static InventoryItem WildCard(int id, WildCardType type)
    {
        return new InventoryItem { Id = id, WildCard = new WildCard { Type = type } };
    }

    [Fact]
    public void InstallingAStorageBlueprintPutsItOnItsUnitAndPaysForIt()
    {
        var settings = Start(funds: 1000);
        var playerCar = OwnCar(settings);
        var blueprint = Blueprint(21, UpgradeCategory.ENGINE, UpgradeUnit.UNIT_2, 2);
        settings.Profile.InventoryItems.Add(blueprint);
        var model = new UpgradeItemDataModel { Category = UpgradeCategory.ENGINE, Unit = UpgradeUnit.UNIT_2, InventoryItem = blueprint, PlusPoints = 2 };
        var installed = false;

        DependencyInjector.ReplaceComponent<CarUpgradesManager>(new OfflineCarUpgradesManager());
        // A price of 400 against 1000 funds: the offline manager is expected to run the success
        // callback before Upgrade returns, leaving 600 funds.
        DependencyInjector.Resolve<CarUpgradesManager>().Upgrade(playerCar, UpgradeCategory.ENGINE, UpgradeUnit.UNIT_2, new Price { Amount = 400 }, model,
            () => installed = true, () => { });

        Assert.True(installed);
        // The installed part is found in two steps: first the unit's active id, then the purchased
        // part stored under that id.
        var id = playerCar.GetActiveUpgradeId(UpgradeCategory.ENGINE, UpgradeUnit.UNIT_2);
        var part = playerCar.GetPurchasedUpgrade(UpgradeCategory.ENGINE, UpgradeUnit.UNIT_2, id);
        Assert.Equal(0x1000, part.Schema);
        Assert.Equal(2, part.PlusPoints);
        Assert.Equal(600, settings.Profile.Funds);
        // The blueprint is consumed, so item 21 is gone from the inventory.
        Assert.DoesNotContain(settings.Profile.InventoryItems, i => i.Id == 21);
    }

    [Fact]
    public void ASuspensionUpgradeReplacesTheCarsOneOfItsTypeAndIsNoLongerPending()
    {
        var settings = Start(funds: 1000);
        var playerCar = OwnCar(settings);
        var basic = new InventoryItem { Id = 31, SuspensionTuningUpgrade = new SuspensionTuningUpgrade { CarId = StockCarId, Type = SuspensionTuningType.LOCK_KIT, Level = SuspensionTuningLevel.BASIC } };
        var full = new InventoryItem { Id = 32, SuspensionTuningUpgrade = new SuspensionTuningUpgrade { CarId = StockCarId, Type = SuspensionTuningType.LOCK_KIT, Level = SuspensionTuningLevel.FULL } };
        var rear = new SuspensionTuningUpgrade { CarId = StockCarId, Type = SuspensionTuningType.REAR_COILOVERS, Level = SuspensionTuningLevel.MEDIUM };
        // The car starts with a basic lock kit under key 30 and rear coilovers under key 29; the
        // full lock kit waits in the inventory as item 32.
        playerCar.SuspensionActiveUpgrades = new Dictionary<int, SuspensionTuningUpgrade> { { 30, basic.SuspensionTuningUpgrade }, { 29, rear } };
        settings.Profile.InventoryItems.Add(full);
        var suspension = DependencyInjector.Resolve<SuspensionManager>();
        // UpdateInventory reads the profile's inventory, so it must run after item 32 is added for
        // HasPendingUpgrade to report the lock kit.
        suspension.UpdateInventory();
        Assert.True(suspension.HasPendingUpgrade(SuspensionTuningType.LOCK_KIT));

        DependencyInjector.ReplaceComponent<CarUpgradesManager>(new OfflineCarUpgradesManager());
        DependencyInjector.Resolve<CarUpgradesManager>().UpgradeSuspension(full, new Price { Amount = 250 }, () => { }, () => { });

        Assert.Equal(SuspensionTuningLevel.FULL, suspension.GetActiveLevel(SuspensionTuningType.LOCK_KIT));
        // Key 30 is gone and the new part is keyed by its inventory id, 32, while key 29, a
        // different suspension type, stays.
        Assert.Equal(new[] { 29, 32 }, playerCar.SuspensionActiveUpgrades.Keys.OrderBy(k => k));
        // Funds fall by the price: 1000 - 250 = 750.
        Assert.Equal(750, settings.Profile.Funds);
        // The profile update rebuilt the manager's list: nothing of the type is left to install.
        Assert.False(suspension.HasPendingUpgrade(SuspensionTuningType.LOCK_KIT));
    }

    [Fact]
    public void ASecondPartTakesANewIdAndAReinstalledSparePartKeepsItsOwn()
    {
        var settings = Start();
        var playerCar = OwnCar(settings);
        DependencyInjector.ReplaceComponent<CarUpgradesManager>(new OfflineCarUpgradesManager());
        var manager = DependencyInjector.Resolve<CarUpgradesManager>();
        var first = Blueprint(21, UpgradeCategory.NITRO, UpgradeUnit.UNIT_1, 1);
        var second = Blueprint(22, UpgradeCategory.NITRO, UpgradeUnit.UNIT_1, 3);
        // The price is null and Start gave zero funds, yet the later asserts show both installs
        // are expected to succeed.
        manager.Upgrade(playerCar, UpgradeCategory.NITRO, UpgradeUnit.UNIT_1, null, new UpgradeItemDataModel { InventoryItem = first, PlusPoints = 1 }, () => { }, () => { });
        var firstId = playerCar.GetActiveUpgradeId(UpgradeCategory.NITRO, UpgradeUnit.UNIT_1);
        manager.Upgrade(playerCar, UpgradeCategory.NITRO, UpgradeUnit.UNIT_1, null, new UpgradeItemDataModel { InventoryItem = second, PlusPoints = 3 }, () => { }, () => { });

        // A second blueprint on the same unit becomes a new purchased part with its own id; the
        // first part stays in the unit's list as a spare.
        Assert.NotEqual(firstId, playerCar.GetActiveUpgradeId(UpgradeCategory.NITRO, UpgradeUnit.UNIT_1));
        Assert.Equal(2, playerCar.GetPurchasedUpgrades(UpgradeCategory.NITRO, UpgradeUnit.UNIT_1).Count);

        // A model carrying only PlayerCarUpgradeId reinstalls that spare part, so the active id
        // returns to firstId and no third part is added.
        manager.Upgrade(playerCar, UpgradeCategory.NITRO, UpgradeUnit.UNIT_1, null, new UpgradeItemDataModel { PlayerCarUpgradeId = firstId }, () => { }, () => { });
        Assert.Equal(firstId, playerCar.GetActiveUpgradeId(UpgradeCategory.NITRO, UpgradeUnit.UNIT_1));
        Assert.Equal(2, playerCar.GetPurchasedUpgrades(UpgradeCategory.NITRO, UpgradeUnit.UNIT_1).Count);
    }

    [Fact]
    public void CreatingABlueprintWithAWildCardSpendsTheCardOnThePartThePlayerChose()
    {
        var settings = Start();
        var playerCar = OwnCar(settings);
        var wildCard = WildCard(31, WildCardType.BLUEPRINT_YELLOW);
        settings.Profile.InventoryItems.Add(wildCard);
        CrewMechanicCreateBlueprintResponse response = null;

        DependencyInjector.ReplaceComponent<MechanicManager>(new OfflineMechanicManager());
        var mechanic = DependencyInjector.Resolve<MechanicManager>();
        // The category and unit are chosen explicitly, and the response is expected to carry
        // exactly the one blueprint created.
        mechanic.CreateBlueprint(playerCar, wildCard, UpgradeCategory.TIRES, UpgradeUnit.UNIT_3, r => response = r, e => { });

        var bp = response.InventoryItems.Single().UpgradeBlueprint;
        Assert.Equal(StockCarId, bp.CarId);
        Assert.Equal(UpgradeCategory.TIRES, bp.Category);
        Assert.Equal(UpgradeUnit.UNIT_3, bp.Unit);
        // The plus points come from the card's type, not from a random roll: a BLUEPRINT_YELLOW
        // card is expected to give 2.
        Assert.Equal(2, bp.PlusPoints);
        Assert.DoesNotContain(settings.Profile.InventoryItems, i => i.Id == 31);
        // The card is spent and the new blueprint is placed in the profile's inventory, so the
        // inventory has swapped one item for another.
        Assert.Contains(response.InventoryItems[0], settings.Profile.InventoryItems);
    }

    [Fact]
    public void ARandomBlueprintIsForTheCurrentCarWithOneToThreePlusPoints()
    {
        var settings = Start();
        var playerCar = OwnCar(settings);
        DependencyInjector.ReplaceComponent<MechanicManager>(new OfflineMechanicManager());
        var mechanic = DependencyInjector.Resolve<MechanicManager>();

        for (int i = 0; i < 20; i++)
        {
            CrewMechanicCreateBlueprintResponse response = null;
            // With no wild card and default category and unit, a random blueprint is asked for; 20
            // rounds sample the random plus points and the new ids.
            mechanic.CreateBlueprint(playerCar, null, default(UpgradeCategory), default(UpgradeUnit), r => response = r, e => { });
            var bp = response.InventoryItems[0].UpgradeBlueprint;
            Assert.Equal(StockCarId, bp.CarId);
            Assert.InRange(bp.PlusPoints, 1, 3);
        }
        Assert.Equal(20, settings.Profile.InventoryItems.Count);
        // The 20 creations give 20 distinct item ids, so no created item takes the id of another.
        Assert.Equal(20, settings.Profile.InventoryItems.Select(i => i.Id).Distinct().Count());
    }

    [Fact]
    public void FilteringTheShopByABrandKeepsOnlyThatBrandsCars()
    {
        var settings = Start();
        var cars = new[] { StockCar(settings, 1, 7, "A"), StockCar(settings, 2, 4, "B"), StockCar(settings, 3, 7, "C") };
        var context = new VMFilterScreenContext();
        // Three cars over brands 7, 4 and 7, so brand 7 must get a single entry although two cars
        // have it.
        context.SetFilterList(true, cars);

        // The all-items entry, then each brand once.
        Assert.Equal(3, context.ItemsList.ItemsCount);
        Assert.Null(context.ItemsList.GetItem(0).BrandId);
        // The order of the brand entries is not asserted, so the brand 7 entry is picked from
        // positions 1 and 2 by its id.
        var brand7 = Enumerable.Range(1, 2).Select(i => context.ItemsList.GetItem(i)).Single(item => item.BrandId == 7);
        Assert.True(brand7.IsBrandsFilter);

        var filter = DependencyInjector.Resolve<ShopFilter>();
        filter.SetBrandsFilter(new[] { brand7.BrandId.Value });
        // ShopFilter is resolved from the injector, so this is the filter the shop itself
        // consults; CheckCar keeps cars 1 and 3, both of brand 7.
        Assert.Equal(new[] { 1, 3 }, cars.Where(filter.CheckCar).Select(c => c.Id));
    }

    [Fact]
    public void TheClassesListHoldsEachClassAndTierOnceAndLeavesOutTierlessSupercars()
    {
        var settings = Start();
        var cars = new[]
        {
            new Car(new EVTELIX.Network.Thrift.Model.Car { Id = 1, Cls = CarClass.STREET_RACER, Tier = Tier.RACE }),
            new Car(new EVTELIX.Network.Thrift.Model.Car { Id = 2, Cls = CarClass.COMPACT_SPORTS, Tier = Tier.STREET }),
            new Car(new EVTELIX.Network.Thrift.Model.Car { Id = 3, Cls = CarClass.STREET_RACER, Tier = Tier.RACE }),
            new Car(new EVTELIX.Network.Thrift.Model.Car { Id = 4, Cls = CarClass.SUPERCAR, Tier = Tier.NONE }),
        };

        // Cars 1 and 3 share both class and tier and give one entry; car 4 has Tier.NONE and gives
        // none.
        var classes = VMFilterScreenContext.GetClassesList(cars);

        // COMPACT_SPORTS is expected first although a STREET_RACER comes first in the input, so
        // the list is sorted rather than kept in input order.
        Assert.Equal(new[] { CarClass.COMPACT_SPORTS, CarClass.STREET_RACER }, classes.Select(c => c.CarClass));
        Assert.Equal(new[] { Tier.STREET, Tier.RACE }, classes.Select(c => c.Tier));
    }

    [Fact]
    public void SellingAStorageItemTakesItOutAndPaysItsSalePrice()
    {
        var settings = Start(funds: 50);
        new GameObject("root").AddComponent<N2ORootContext>();
        // The blue card's sale price is registered under that card type's key in the sale price
        // list, where Init looks it up: 300.
        settings.AddPrice(network_commonConstants.WILD_CARD_SALE_PRICELIST[WildCardType.BLUEPRINT_BLUE], new Price { Amount = 300 });
        var item = WildCard(41, WildCardType.BLUEPRINT_BLUE);
        settings.Profile.InventoryItems.Add(item);
        DependencyInjector.ReplaceComponent<MarketManager>(new OfflineMarketManager());
        var sold = false;

        // As the storage sale screen does: the shared selling context prices the item, the market sells it.
        var context = NDataSellingItem.GetOrAdd();
        context.Init(item);
        // The item is looked up again in the profile by the context's id, and the context's
        // SalePrice is paid out: 50 + 300 = 350.
        DependencyInjector.Resolve<MarketManager>().SellItems(new List<InventoryItem> { settings.Profile.GetInventoryItem(context.InventoryItemID) }, context.SalePrice, () => sold = true);

        Assert.True(sold);
        // GetOrAdd hands back the same shared context on a second call instead of adding another.
        Assert.Same(context, NDataSellingItem.GetOrAdd());
        Assert.Equal(350, settings.Profile.Funds);
        Assert.Empty(settings.Profile.InventoryItems);
    }

    [Fact]
    public void AnUnmarketableItemSaysSoAndAnItemSoldAfterAnUpgradeIsSoldAsAnItem()
    {
        var settings = Start();
        new GameObject("root").AddComponent<N2ORootContext>();
        settings.AddPrice(network_commonConstants.WILD_CARD_SALE_PRICELIST[WildCardType.BLUEPRINT_BLACK], new Price { Amount = 1 });
        var context = NDataSellingItem.GetOrAdd();
        // A PlayerCarUpgrade left over from an earlier selection; the Init below for an inventory
        // item is expected to clear it.
        context.PlayerCarUpgrade = new PlayerCarUpgrade();

        var item = WildCard(42, WildCardType.BLUEPRINT_BLACK);
        item.Unmarketable = true;
        context.Init(item);

        Assert.True(context.Unmarketable);
        Assert.False(string.IsNullOrEmpty(context.UnmarketableItemMessage));
        Assert.Null(context.PlayerCarUpgrade);
    }

    [Fact]
    public void AnAuctionPriceStaysWithinItsRangeAndStepsByItsStep()
    {
        // Starts at 100 with bounds 100 and 130 and a step of 20. 100 + 20 gives 120; 120 + 20
        // would be 140 and is clamped to 130; setting 10 raises it to the floor of 100.
        var price = new NDataIntValue(100, 100, 130, 20, "0");

        price.Increase();
        Assert.Equal(120, price.Value);
        Assert.Equal("120", price.TextProperty.GetValue());
        price.Increase();
        Assert.Equal(130, price.Value);
        price.Value = 10;
        Assert.Equal(100, price.Value);
    }

    /// <summary>
    /// Builds the card while it is inactive and wires the controller's private references, then
    /// activates it. Unity defers a component's Awake on an inactive object until activation, so
    /// that code already finds its fields set.
    /// </summary>
    static BoxPrizeSubcontroller PrizeCard(out GameObject itemParent)
    {
        var card = new GameObject("Card");
        card.SetActive(false);
        var prize = card.AddComponent<BoxPrizeSubcontroller>();
        itemParent = Child(card, "Item");
        Set(prize, "itemParentGO", itemParent);
        Set(prize, "rouletteGO", Child(card, "Roulette"));
        Set(prize, "carGO", Child(card, "Car"));
        Set(prize, "carNameLabel", Child(card, "Label-CarName").AddComponent<UILabel>());
        Set(prize, "carRankLabel", Child(card, "Label-CarRank").AddComponent<UILabel>());
        Set(prize, "priceGO", Child(card, "Price"));
        Set(prize, "priceLabel", Child(card, "Label-Price").AddComponent<UILabel>());
        Set(prize, "groupGO", Child(card, "Group"));
        card.SetActive(true);
        return prize;
    }

    [Fact]
    public void AnOpenedPrizeCardShowsTheCardOfThePrizeItHolds()
    {
        Start();
        GameObject itemParent;
        var prize = PrizeCard(out itemParent);

        prize.ResetPrize();
        // ResetPrize clears the previous prize's state before a new prize is shown.
        prize.ShowWildCard(WildCardType.BLUEPRINT_BLACK);

        var card = itemParent.transform.Find("Element-NGUI-Item-Small-WildCard");
        Assert.NotNull(card.GetComponent<ItemSmallWildCardSubcontroller>());
        // A BLUEPRINT_BLACK card is expected to show three active stars under its Stars child.
        Assert.Equal(3, card.Find("Stars").GetActiveChildCount());
        Assert.Equal("labelInventory_WildCard_BLUEPRINT_BLACK".Localize(), card.Find("Label-Title").GetComponent<UILabel>().text);
        // Wild cards carry no count, so the count label is left empty.
        Assert.Equal(string.Empty, card.Find("Label-Count").GetComponent<UILabel>().text);
    }

    [Fact]
    public void AnotherPrizeReplacesTheCardShownBefore()
    {
        Start();
        GameObject itemParent;
        var prize = PrizeCard(out itemParent);
        prize.ShowCoupon(new PrizeCoupon { Coupon = Coupon.CUSTOMIZATION, Amount = 3 });

        prize.ResetPrize();
        prize.ShowFunds(2500);
        // A frame is run so that the card removed by ResetPrize is really gone before the child
        // count is read.
        EngineLoop.RunFrame();

        var card = itemParent.transform.GetChild(0);
        Assert.Equal(1, itemParent.transform.childCount);
        Assert.Equal("Element-NGUI-Item-Small-Funds", card.name);
        // The amount is shown with group separators from the current culture, for example 2500 as
        // "2,500" in an English culture.
        Assert.Equal(2500.ToString("N0"), card.Find("Label-Amount").GetComponent<UILabel>().text);
    }

    // The parts of the UI root that the alert and the input locks use.
    static UIManager UIRoot()
    {
        var root = new GameObject("UI");
        var canvas = Child(root, "Canvas");
        canvas.AddComponent<CanvasGroup>();
        canvas.AddComponent<CanvasScaler>();
        Child(canvas, "Screens");
        var topPanel = Child(canvas, "TopPanel");
        topPanel.SetActive(false);
        topPanel.AddComponent<TopPanel>();
        Child(canvas, "Ticker");
        var alertGO = Child(canvas, "Alert");
        alertGO.SetActive(false);
        var alert = alertGO.AddComponent<Alert>();
        Set(alert, "message", Child(alertGO, "Message").AddComponent<Text>());
        Set(alert, "positiveButtonLabel", Child(alertGO, "Positive").AddComponent<Text>());
        Set(alert, "negativeButtonLabel", Child(alertGO, "NegativeLabel").AddComponent<Text>());
        Set(alert, "negativeButton", Child(alertGO, "Negative"));
        alertGO.AddComponent<CanvasGroup>();
        var loadingGO = Child(canvas, "Loading");
        loadingGO.SetActive(false);
        var loading = loadingGO.AddComponent<Loading>();
        var fade = Child(loadingGO, "FadeIn");
        fade.SetActive(false);
        Set(loading, "fadeIn", fade.AddComponent<AutoColor>());
        Child(canvas, "LoadingLogo");
        Child(root, "NGUI").AddComponent<UIRoot>();
        // UIManager is resolved only once the hierarchy exists, because its alert, loading view
        // and top panel live in it.
        return DependencyInjector.Resolve<UIManager>();
    }

    /// <summary>
    /// Gives the test a public way to call StartPurchase. A fresh UI input lock is passed in, so
    /// the tests can check that the lock is released when the purchase ends.
    /// </summary>
    class StorePurchases : OfflineInAppPurchaseManager
    {
        public void Buy(InAppProductInfo product, System.Action onSuccess, System.Action onFailure)
        {
            StartPurchase(PurchaseSource.Unknown, product, DependencyInjector.Resolve<UIManager>().LockInput(), onSuccess, onFailure);
        }
    }

    // A product of the profile's list, as the offline store serves them.
    static InAppProductInfo GoldProduct(Settings settings)
    {
        var product = new PurchaseProduct { Sku = "gold_1", BaseAmount = 100, CurrencyType = CurrencyType.GOLD };
        settings.Profile.PurchaseProducts = new PurchaseProducts { Products = new List<PurchaseProduct> { product } };
        // The product info combines a source carrying only the sku, the profile's product with its
        // amount and currency, and an empty licence map.
        return new InAppProductInfo(new InAppProductInfo { Sku = "gold_1" }, product, new Dictionary<License, int>());
    }

    [Fact]
    public void APurchaseTheStoreLeavesUnpaidCreditsNothingAndFailsOnceThePlayerIsTold()
    {
        var settings = Start(premiumFunds: 5);
        var uiManager = UIRoot();
        var purchases = new StorePurchases();
        DependencyInjector.ReplaceComponent<InAppPurchaseManager>(purchases);
        DependencyInjector.Resolve<InAppPurchaseManager>();
        bool succeeded = false, failed = false;

        // StoreStandIn.Paid is false here, so the purchase stays unpaid: no gold is credited, an
        // alert is shown and input is already unlocked.
        purchases.Buy(GoldProduct(settings), () => succeeded = true, () => failed = true);

        Assert.Equal(5, settings.Profile.PremiumFunds);
        Assert.True(uiManager.Alert.gameObject.activeSelf);
        Assert.False(failed);
        Assert.True(uiManager.IsInputEnabled);
        // Failure reaches the caller only after the player confirms the alert and the loop runs on
        // for half a second.
        uiManager.Alert.Positive();
        EngineLoop.Run(0.5f);
        Assert.True(failed);
        Assert.False(succeeded);
    }

    [Fact]
    public void APaidPurchaseCreditsTheProductToItsCurrency()
    {
        var settings = Start(premiumFunds: 5);
        var uiManager = UIRoot();
        var purchases = new StorePurchases();
        DependencyInjector.ReplaceComponent<InAppPurchaseManager>(purchases);
        DependencyInjector.Resolve<InAppPurchaseManager>();
        bool succeeded = false;
        // Paid is static and shared by all tests, so it is cleared in finally; a throwing Buy
        // cannot leave it set for the next test.
        StoreStandIn.Paid = true;
        try
        {
            purchases.Buy(GoldProduct(settings), () => succeeded = true, () => { });
        }
        finally
        {
            StoreStandIn.Paid = false;
        }

        // Premium funds rise by the product's BaseAmount: 5 + 100 = 105.
        Assert.Equal(105, settings.Profile.PremiumFunds);
        uiManager.Alert.Positive();
        EngineLoop.Run(0.5f);
        // As with a failure, success is reported only once the alert has been confirmed and time
        // has passed.
        Assert.True(succeeded);
    }

    [Fact]
    public void AVideoOfferAnswersThatNoAdIsAvailableAndGivesNothing()
    {
        var settings = Start(funds: 10);
        var uiManager = UIRoot();
        // FREE_GOLD is made active and given a price of 500, so the only thing that can withhold
        // the reward is that no ad is available.
        settings.Config.VideoOfferConfig = new VideoOfferConfig
        {
            TypeConfigs = new Dictionary<VideoOfferType, VideoOfferTypeConfig> { { VideoOfferType.FREE_GOLD, new VideoOfferTypeConfig { Active = true } } }
        };
        settings.AddPrice(network_commonConstants.VIDEO_OFFER_PRICELIST[VideoOfferType.FREE_GOLD], new Price { Amount = 500 });
        DependencyInjector.ReplaceComponent<VideoOffersManager>(new OfflineVideoOffersManager());
        var watched = false;

        DependencyInjector.Resolve<VideoOffersManager>().Activate(VideoOfferType.FREE_GOLD, r => watched = true);

        Assert.False(watched);
        Assert.Equal(10, settings.Profile.Funds);
        // The refused offer leaves no input lock behind.
        Assert.True(uiManager.IsInputEnabled);
    }
}
