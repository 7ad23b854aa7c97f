using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GarageSceneTests : OfflineSceneTest
{
    // The Garage played on its own shows the offline car; a car chosen in the car select list (its tile under the
    // placeholder named after the car) becomes the current car and the garage shows it.
    [Fact]
    public void GarageOnItsOwnShowsTheOfflineCarAndACarChosenInCarSelectReplacesIt()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);

        var uiManager = DependencyInjector.Resolve<UIManager>();
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        var environment = DependencyInjector.Resolve<EnvironmentManager>().GetGarageEnvironment<GarageEnvironment>();
        var garage = Assert.IsType<GarageScreen>(uiManager.ActiveScreen);
        Assert.Equal(SceneTable.OfflineCar, environment.CurrentPlayerCar.AssetName);
        Assert.Equal(4, environment.CurrentCar.Geometry.Wheels.Count());

        garage.SelectCar();
        EngineLoop.Run(3f);
        var tile = Object.FindObjectsOfType<CarSelectTile>().First(t => t.Content != null && t.Content.PlayerCar != settings.Profile.PlayerCars.CurrentCar);
        var chosen = tile.Content.PlayerCar;
        Assert.Equal("Placeholder-" + chosen.Id, tile.transform.parent.name);
        tile.transform.Find("actionButton").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(3f);

        Assert.IsType<GarageScreen>(uiManager.ActiveScreen);
        Assert.Same(chosen, settings.Profile.PlayerCars.CurrentCar);
        Assert.Same(chosen, environment.CurrentPlayerCar);
        Assert.Equal(chosen.AssetName, environment.CurrentCar.Geometry.name.Replace("(Clone)", ""));
    }

    class TuneAndTestDriveOnly : SystemTools
    {
        public override string GetUITestFilter()
        {
            return "UITestSuspensionTuning.T";
        }
    }

    // The game's own UI tests go from the lobby's garage through the upgrades to the suspension tuning (the
    // offline suspension manager gives its ranges around the stock car's values): its sliders change the car
    // and are saved, and its test drive is a drift race with the tuned car.
    [Fact]
    public void SuspensionTuningFromTheLobbyGarageTunesTheCarAndItsTestDriveLoadsADriftRace()
    {
        DependencyInjector.ReplaceComponent<SystemTools>(new TuneAndTestDriveOnly());
        SceneManager.LoadScene("UITests");
        var runner = Object.FindObjectOfType<TestsRunner>();
        for (int frame = 0; frame < 6000 && runner.Passed + runner.Failed < 2; frame++)
        {
            EngineLoop.RunFrame();
        }

        Assert.Equal(2, runner.Passed);
        Assert.NotNull(Object.FindObjectOfType<DriftRaceTuning>());
    }

    // The inventory opened from the garage shows the market's offers for the car on its market tab, the first
    // one selected; Buy pays for it and puts it in the player's storage.
    [Fact]
    public void TheInventorysMarketListsTheCarsOffersAndBuyingOnePutsItInStorage()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        // A full storage takes a slot bought with the item; this one has room.
        settings.Profile.InventoryItems.Clear();
        DependencyInjector.Resolve<MarketManager>().RefreshProfileItems();
        var inventory = DependencyInjector.Resolve<UIManager>().Open<VMInventory>();
        EngineLoop.Run(1f);

        Assert.True(inventory.transform.Find("list/Element-0000").gameObject.activeInHierarchy);
        var buy = inventory.transform.Find("infoMarketGO/Button-Buy");
        Assert.True(buy.gameObject.activeInHierarchy);
        var price = ((InventoryItemModel) inventory.transform.Find("list").GetComponent<UniversalList>().SelectedItem.CustomData).MarketItem.Price;
        long funds = settings.Profile.Funds, premium = settings.Profile.PremiumFunds;

        buy.GetComponent<NoBindingButton>().SimulatePress();
        EngineLoop.Run(1f);

        Assert.Single(settings.Profile.InventoryItems);
        Assert.Equal(funds - price.Amount, settings.Profile.Funds);
        Assert.Equal(premium - price.PremiumAmount, settings.Profile.PremiumFunds);
    }

    static T Open<T>(float seconds = 1f) where T : ScreenController
    {
        var screen = DependencyInjector.Resolve<UIManager>().Open<T>();
        EngineLoop.Run(seconds);
        return screen;
    }

    static void Press(Component screen, string path)
    {
        screen.transform.Find(path).GetComponent<NoBindingButton>().SimulatePress();
        EngineLoop.Run(1f);
    }

    // An upgrade chosen in the list by a press is the one installed: the car's rank rises to what the list
    // promised, the top panel shows it, and the list's gains count from the new rank.
    [Fact]
    public void AnUpgradeChosenInTheListIsInstalledAndTheCarsRankRisesByItsGain()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var car = DependencyInjector.Resolve<EVTELIX.Settings>().Profile.PlayerCars.CurrentCar;
        var upgrades = Open<UpgradesScreenController>();
        upgrades.Init(EVTELIX.Network.Thrift.Model.UpgradeCategory.ENGINE, 0, false);
        EngineLoop.Run(1f);
        var third = upgrades.transform.Find("upgradesList/Element-0002").GetComponent<UpgradeItemSubcontroller>();
        int gain = third.DataModel.CarRankAffect;
        var unit = third.DataModel.Unit;

        Press(upgrades, "upgradesList/Element-0002");
        Press(upgrades, "installButton");

        Assert.True(gain > 0);
        Assert.Equal(gain, car.CarRank);
        Assert.True(car.ActiveUpgrades[EVTELIX.Network.Thrift.Model.UpgradeCategory.ENGINE].ContainsKey(unit));
        Assert.Equal("^" + gain, GameObject.Find("UI/Canvas/TopPanel/carRankLabel").GetComponent<Text>().text);
        var next = upgrades.transform.Find("upgradesList/Element-0000").GetComponent<UpgradeItemSubcontroller>();
        Assert.True(next.DataModel.CarRankAffect < gain);
    }

    // A storage item put on the market leaves the storage for the items on sale, and recalling it brings it
    // back; with the storage full, buying asks for a slot and buys the item with it.
    [Fact]
    public void AnItemPutOnSaleIsRecalledAndAFullStorageBuysWithASlot()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var profile = DependencyInjector.Resolve<EVTELIX.Settings>().Profile;
        var inventory = Open<VMInventory>();
        var stored = profile.InventoryItems.Count;
        Assert.True(DependencyInjector.Resolve<MarketManager>().StorageEmptySlotsCount <= 0);

        Press(inventory, "infoMarketGO/Button-Buy");
        Press(Object.FindObjectOfType<BuySlotPopupController>(), "Button-Ok");
        Assert.Equal(stored + 1, profile.InventoryItems.Count);

        inventory.transform.Find("tabsButtons/Button-Storage").GetComponent<UIButtonEVTELIX>().SimulatePress(false);
        EngineLoop.Run(1f);
        inventory.transform.Find("infoStorageGO/ButtonSellGO").GetComponent<UIButtonEVTELIX>().SimulatePress(false);
        EngineLoop.Run(1f);
        Press(Object.FindObjectOfType<VMStorageSell>(), "Button-Market");
        Press(Object.FindObjectOfType<VMAuctionSell>(), "Button-Create");
        var onSale = Assert.Single(profile.MarketItemsOnSale);
        Assert.DoesNotContain(onSale.InventoryItem, profile.InventoryItems);

        inventory.SaleCancelAuction();
        EngineLoop.Run(1f);
        Assert.Empty(profile.MarketItemsOnSale);
        Assert.Contains(onSale.InventoryItem, profile.InventoryItems);
    }

    // The car select's rename renames the chosen car through the rename screen, and the top panel follows;
    // an empty name keeps the name the car had.
    [Fact]
    public void TheCarSelectRenamesTheChosenCarAndAnEmptyNameKeepsItsName()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var car = DependencyInjector.Resolve<EVTELIX.Settings>().Profile.PlayerCars.CurrentCar;
        var carSelect = Open<CarSelectScreen>(3f);
        var info = carSelect.transform.Find("carInfo");

        foreach (var name in new[] { "My car", "  " })
        {
            info.Find("Button-Rename").GetComponent<Button>().onClick.Invoke();
            EngineLoop.Run(1f);
            var rename = Object.FindObjectOfType<RenameCarController>();
            rename.transform.Find("nameInput").GetComponent<UIInput>().value = name;
            Press(rename, "okButton");

            Assert.Equal("My car", car.Name);
            Assert.Equal("My car", info.Find("carName").GetComponent<Text>().text);
            Assert.Equal("My car", GameObject.Find("UI/Canvas/TopPanel/carNameLabel").GetComponent<Text>().text);
        }
    }

    // The mechanic's cooldown reset frees the mechanic, who then makes a random blueprint for the car, and
    // trading a car takes it from the garage.
    [Fact]
    public void TheMechanicsResetFreesItForABlueprintAndATradeTakesTheCar()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var profile = DependencyInjector.Resolve<EVTELIX.Settings>().Profile;
        GameObject.Find("UI/Canvas/Screens/Screen-Garage/Button-Mechanic").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2f);
        var mechanic = Object.FindObjectOfType<MechanicScreen>();
        mechanic.transform.Find("welcomeState/cooldownBtn").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2f);
        Assert.False(DependencyInjector.Resolve<EVTELIX.MechanicManager>().InCooldown);
        var items = profile.InventoryItems.Count;

        mechanic.transform.Find("welcomeState/createNewBtn").GetComponent<EventTrigger>().OnPointerClick(null);
        EngineLoop.Run(2f);
        mechanic.transform.Find("controlPanelRoot/controlPanelPrefab(Clone)/createRandom").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(10f);
        var created = profile.InventoryItems[items];
        Assert.Equal(profile.PlayerCars.CurrentCar.StockCar.Id, created.UpgradeBlueprint.CarId);
        Assert.Equal(created.UpgradeBlueprint.Category.GetUpgradeUnitName(created.UpgradeBlueprint.Unit, true),
            mechanic.transform.Find("controlPanelRoot/controlPanelPrefab(Clone)/newSlotRoot/Element-BlueprintBig(Clone)/Unit/Text-Unit").GetComponent<Text>().text);

        mechanic.transform.Find("createBlueprintRoot/createPrefab(Clone)/claimButton").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2f);
        mechanic.transform.Find("welcomeState/cooldownBtn").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2f);
        mechanic.transform.Find("welcomeState/tradeCarBtn").GetComponent<EventTrigger>().OnPointerClick(null);
        EngineLoop.Run(2f);
        var content = mechanic.transform.Find("tradeCarRoot/tradeCarPrefab(Clone)/snapList/scroll/viewport/content");
        var cars = profile.PlayerCars.Count;
        content.GetChild(0).GetComponent<Toggle>().isOn = true;
        mechanic.transform.Find("tradeCarRoot/tradeCarPrefab(Clone)/tradeButton").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(1f);
        GameObject.Find("UI/Canvas/Alert/Background/Buttons/Button-OK").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(1f);
        Assert.Equal(cars - 1, profile.PlayerCars.Count);
    }

    // With an upgrader for one of the car's blueprints (the offline data holds none, so the test gives one), the
    // mechanic's manage list selects that blueprint and its upgrade raises the blueprint's plus points with it.
    [Fact]
    public void TheMechanicsManageStateUpgradesTheChosenBlueprintWithItsUpgrader()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var profile = DependencyInjector.Resolve<EVTELIX.Settings>().Profile;
        var blueprint = profile.InventoryItems.First(i => i.__isset.upgradeBlueprint && i.UpgradeBlueprint.GetBpUpgradeType() != null);
        int plusPoints = blueprint.UpgradeBlueprint.PlusPoints;
        profile.InventoryItems.Add(DependencyInjector.Resolve<OfflineModeManager>().CreateImproverUpgradeForBlueprint(blueprint.UpgradeBlueprint));
        GameObject.Find("UI/Canvas/Screens/Screen-Garage/Button-Mechanic").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2f);
        var mechanic = Object.FindObjectOfType<MechanicScreen>();
        mechanic.transform.Find("welcomeState/cooldownBtn").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2f);
        mechanic.transform.Find("welcomeState/manageBtn").GetComponent<EventTrigger>().OnPointerClick(null);
        EngineLoop.Run(4f);

        var manage = mechanic.transform.Find("manageBlueprintRoot/managePrefab(Clone)");
        Assert.Same(blueprint, manage.GetComponentInChildren<MechanicScreenManageList>().SelectedModel);
        manage.Find("Button-Upgrade").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(6f);

        Assert.Equal(plusPoints + 1, blueprint.UpgradeBlueprint.PlusPoints);
        Assert.DoesNotContain(profile.InventoryItems, i => i.__isset.upgradeBlueprintImprover);
    }

    // The shop opens with the offline config's new cars; the top panel's custom button opens its filters,
    // where a class picked from the list filters the shop to it and returns there.
    [Fact]
    public void TheShopsFiltersPickAClassAndTheShopShowsIt()
    {
        SceneManager.LoadScene("Shop");
        EngineLoop.Run(2f);
        var uiManager = DependencyInjector.Resolve<UIManager>();
        var shop = Assert.IsType<CarShopScreen>(uiManager.ActiveScreen);

        shop.topPanelCustomButtonEvent.Invoke();
        EngineLoop.Run(2f);
        var filters = Assert.IsType<VMFilterScreen>(uiManager.ActiveScreen);
        Press(filters, "Button-Class");
        var element = filters.transform.Find("List/Element-0001");
        Assert.True(element.gameObject.activeSelf);
        Assert.False(filters.transform.Find("List/Element-0040").gameObject.activeSelf);
        UICamera.Tap(element.gameObject);
        EngineLoop.Run(2f);

        Assert.IsType<CarShopScreen>(uiManager.ActiveScreen);
        Assert.True(DependencyInjector.Resolve<ShopFilter>().ClassTiersFiltered);
    }

    // The gearbox tuning opens on its graphs, drawn from the car's gearbox, and its presets.
    [Fact]
    public void GearboxTuningOpensWithItsGraphsAndPresets()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var tuning = DependencyInjector.Resolve<UIManager>().Open<TuningScreen>();
        tuning.OpenMain();
        EngineLoop.Run(2f);
        Assert.True(Object.FindObjectOfType<TuningGraphs>().transform.Find("RpmSpeedGraph/yAxis").childCount > 0);

        tuning.OnPresets();
        EngineLoop.Run(1f);
        Assert.NotNull(Object.FindObjectOfType<TuningPresets>());
    }

    // Back first leaves the slider's own input for the footer's menu, then the gearbox tuning; after a change it
    // asks to apply it, and No leaves for the upgrade categories.
    [Fact]
    public void BackLeavesTheTuningAndAChangeAsksToBeApplied()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var uiManager = DependencyInjector.Resolve<UIManager>();
        uiManager.Open<TuningScreen>().OpenMain();
        EngineLoop.Run(2f);
        GameObject.Find("UI/Canvas/Screens/Screen-Tuning/Skeleton-TuningScreen(Clone)/TuningPanelRoot/Element-TuningGearboxPanel(Clone)/SnapList/Scroll/Viewport/Content/SliderFinalDrive/Slider").GetComponent<Slider>().value += 100;
        var topPanel = Object.FindObjectOfType<TopPanel>();
        topPanel.Back();
        EngineLoop.Run(1f);
        Assert.False(uiManager.Alert.Shown);
        topPanel.Back();
        EngineLoop.Run(1f);
        Assert.True(uiManager.Alert.Shown);

        GameObject.Find("UI/Canvas/Alert/Background/Buttons/Button-Cancel").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(2f);
        Assert.IsType<VMUpgradeCategories>(uiManager.ActiveScreen);
    }

    // The tuning's test drive is a race of the car alone, driven from its HUD to the result; restarted, it races
    // that run, and next goes back to the garage's tuning with the race's stats.
    [Fact]
    public void TheTuningsTestDriveRunsFromItsHudToTheResultRacesItsBestRunAndGoesBackToTheTuningStats()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        var tuning = DependencyInjector.Resolve<UIManager>().Open<TuningScreen>();
        tuning.OpenMain();
        EngineLoop.Run(2f);
        tuning.OnTestdrive();
        EngineLoop.Run(2f);
        Object.FindObjectOfType<TuningTestdrive>().transform.Find("Distances/Button-EighthMile").GetComponent<Button>().onClick.Invoke();

        DragPlayerController controller = null;
        for (int frame = 0; frame < 600 && (controller == null || controller.FirstAccelCallback == null); frame++)
        {
            EngineLoop.RunFrame();
            controller = Object.FindObjectOfType<DragPlayerController>();
        }
        Assert.True(controller.DragHud.gameObject.activeInHierarchy);
        var result = RaceSceneTests.DriveToResult();
        // Restarted, it races the run just made, and the result shows both times.
        result.transform.Find("Label-BtnRestart").GetComponent<NoBindingButton>().SimulatePress();
        EngineLoop.Run(1f);
        result = RaceSceneTests.DriveToResult();
        Assert.IsType<RaceTuning>(Object.FindObjectOfType<Race>());
        Assert.All(new[] { "playerTime", "opponentTime" }, label => Assert.InRange(float.Parse(result.transform.Find(label).GetComponent<UILabel>().text), 3f, 30f));
        result.transform.Find("Label-BtnContinue").GetComponent<NoBindingButton>().SimulatePress();
        EngineLoop.Run(4f);

        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Assert.NotNull(Object.FindObjectOfType<TuningStats>());
    }

    // A rim chosen from a pack in the customization is put on each wheel of the car.
    [Fact]
    public void ARimChosenInTheCustomizationIsPutOnEachWheel()
    {
        SceneManager.LoadScene("Customization");
        EngineLoop.Run(1f);
        UICamera.Tap(GameObject.Find("View-CustomizationMain/rimsButton"));
        EngineLoop.Run(0.5f);
        UICamera.Tap(GameObject.Find("View-RimPacks/Button-Pack1"));
        EngineLoop.Run(0.5f);
        UICamera.Tap(GameObject.Find("View-Rims/list/Element-0002"));
        EngineLoop.Run(1f);

        var car = DependencyInjector.Resolve<EnvironmentManager>().GetAbstractGarageEnvironment().CurrentCar;
        Assert.All(car.Geometry.Wheels, w => Assert.Equal("alurad3", w.RimParent.GetChild(0).name));
    }

    // Leaving the garage renders the car's picture for the garage button, and the lobby's garage page shows
    // it behind its upgrades tile.
    [Fact]
    public void TheLobbysGarageTileShowsTheCarThatTheGarageRendered()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        DependencyInjector.Resolve<UIManager>().ActiveScreen.OnBackPressed();
        EngineLoop.Run(4f);

        var tile = GameObject.Find("LobbyPage-Garage/Tiles/Tile-Upgrades");
        Assert.NotNull(tile.transform.Find("Background").GetComponent<Image>().sprite);
    }

    // The first-car garage's preview starts the car's engine, muting the garage's music, and then gives the
    // accelerator.
    [Fact]
    public void TheFirstCarsPreviewStartsTheEngineAndMutesTheGaragesMusic()
    {
        Options.IsSoundEnabled = true;
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        Press(Open<FirstCarController>(2f), "Button-Preview");
        var preview = Assert.IsType<CarPreviewController>(DependencyInjector.Resolve<UIManager>().ActiveScreen);

        preview.transform.Find("Button-StartEngine").GetComponent<NoBindingButton>().SimulatePress();
        EngineLoop.Run(4f);

        Assert.True(Object.FindObjectOfType<MusicController>().GetComponentInChildren<AudioSource>().mute);
        Assert.True(preview.transform.Find("Button-Accel").gameObject.activeSelf);
    }

    class OneUITest : SystemTools
    {
        public string Name;

        public override string GetUITestFilter()
        {
            return Name;
        }
    }

    // The game's own UI tests: the shop opens on the career offer with its prices and bonus, and an item
    // bought through the suspension popup's market shortcut comes back to the popup to be installed.
    [Theory]
    [InlineData("UITestCareerOffer.CheckOfferUI")]
    [InlineData("UITestSuspensionTuning.MarketShortcut")]
    public void TheCareerOfferAndSuspensionMarketShortcutUITestsPass(string test)
    {
        DependencyInjector.ReplaceComponent<SystemTools>(new OneUITest { Name = test });
        SceneManager.LoadScene("UITests");
        var runner = Object.FindObjectOfType<TestsRunner>();
        for (int frame = 0; frame < 6000 && runner.Passed + runner.Failed < 1; frame++)
        {
            EngineLoop.RunFrame();
        }

        Assert.Equal(1, runner.Passed);
    }
}
