using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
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
}
