using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : OfflineSceneTest
{
    // The Lobby played on its own opens the lobby in offline mode, its pages filled with tiles; an event tile opens its briefing.
    [Fact]
    public void LobbyOnItsOwnOpensTheLobbyInOfflineModeAndAnEventTileOpensItsBriefing()
    {
        SceneManager.LoadScene("Lobby");
        EngineLoop.Run(1f);

        var uiManager = DependencyInjector.Resolve<UIManager>();
        Assert.IsType<LobbyScreen>(uiManager.ActiveScreen);
        Assert.IsType<OfflineSettings>(DependencyInjector.Resolve<EVTELIX.Settings>());
        Assert.Equal(SceneTable.OfflineCar, DependencyInjector.Resolve<EVTELIX.Settings>().Profile.PlayerCars.CurrentCar.AssetName);

        GameObject.Find("EventTile-DRIVERS_BATTLE").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(1f);

        Assert.IsType<EventBriefingDriversBattleController>(uiManager.ActiveScreen);
    }

    // The top panel's premium button opens the shop: a tile for each of the profile's gold products on the gold
    // page, and for each prize box on theirs.
    [Fact]
    public void TheTopPanelsPremiumButtonOpensTheShopWithATileForEachProduct()
    {
        SceneManager.LoadScene("Lobby");
        EngineLoop.Run(1f);
        var uiManager = DependencyInjector.Resolve<UIManager>();
        uiManager.TopPanel.OpenPremiumShop();
        EngineLoop.Run(1f);

        var shop = Assert.IsType<PremiumScreen>(uiManager.ActiveScreen);
        var products = DependencyInjector.Resolve<ProductManager>().InappProducts;
        Assert.Equal(products.Count(p => p.Product.__isset.currencyType && p.Product.CurrencyType == EVTELIX.Network.Thrift.Model.CurrencyType.GOLD && !p.Product.__isset.subscriptionType),
            shop.transform.Find("goldPage").GetComponentsInChildren<ProductTileCurrency>(true).Length);
        Assert.Equal(DependencyInjector.Resolve<EVTELIX.Settings>().Profile.PurchaseProducts.PrizeBoxes.Count,
            shop.transform.Find("prizeBoxPage").GetComponentsInChildren<ProductTilePrizebox>(true).Length);
    }

    const string TeamTile = "UI/Canvas/Screens/Screen-Lobby/ScrollView/Content/LobbyPage-Home/Tiles/Tile-Team";

    // Typed into the team create view as a person types: an empty name gets the game's length notice (still on its
    // ticker a second later), a name and a description create the team, which the player leads.
    [Fact]
    public void ATeamNameTypedInTheLobbyReachesTheGamesCheckAndCreatesTheTeam()
    {
        SceneManager.LoadScene("Lobby");
        EngineLoop.Run(1f);
        Program.Execute("tap " + TeamTile);
        EngineLoop.Run(1f);
        Program.Execute("tap UI/NGUI/View-SearchTeam/Button-CreateTeam");
        EngineLoop.Run(1f);

        Program.Execute("tap UI/NGUI/View-TeamCreate/Button-Create");
        Assert.Equal("labelTeamCreateLimit", GameObject.Find("UI/Canvas/Ticker/BG-Ticker/Text").GetComponent<Text>().text);
        EngineLoop.Run(1f);
        Assert.True(GameObject.Find("UI/Canvas/Ticker").activeSelf);

        Program.Execute("type UI/NGUI/View-TeamCreate/Input-TeamName Night Riders");
        Program.Execute("type UI/NGUI/View-TeamCreate/Input-TeamDescription Racing at night");
        Program.Execute("tap UI/NGUI/View-TeamCreate/Button-Create");
        EngineLoop.Run(1f);

        Assert.NotEqual(0, DependencyInjector.Resolve<EVTELIX.Settings>().Profile.TeamId);
        Assert.Null(Object.FindObjectOfType<TeamCreateController>());
    }

    // A quality picked in the settings is the game's quality; at quit the engine saves PlayerPrefs that nothing saved.
    [Fact]
    public void AQualityPickedInTheSettingsIsKeptByTheSavingAtQuit()
    {
        SceneManager.LoadScene("Lobby");
        EngineLoop.Run(1f);
        Program.Execute("tap UI/Canvas/Screens/Screen-Lobby/ScrollView/Content/LobbyPage-Home/Tiles/Tile-Settings");
        EngineLoop.Run(1f);

        Program.Execute("pick UI/Canvas/Screens/Screen-Profile/Pages/Page-Settings/qualityDropdown 0");
        Assert.Equal(0, Options.QualityLevelIndex);
        Assert.False(Program.Execute("quit"));
        EngineLoop.Quit();

        string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
        Assert.Contains(System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("QualityLevelIndex")), saved);
    }

    // The car select list hands tiles only to the places in its view; switching the filter to classes lists the class
    // groups, their cars on the tiles in view and the rest of the tiles kept in the pool.
    [Fact]
    public void SwitchingTheCarSelectFilterListsTheClassGroupsOnTheTilesInView()
    {
        const string screen = "UI/Canvas/Screens/Screen-CarSelect";
        SceneManager.LoadScene("Garage");
        EngineLoop.Run(1f);
        Program.Execute("tap UI/Canvas/Screens/Screen-Garage/Button-SelectCar");
        EngineLoop.Run(2f);
        Options.CarSelectFilter = CarSelectScreen.FilterMode.Brand;
        Program.Execute("tap " + screen + "/filter");
        EngineLoop.Run(1f);

        var listRoot = GameObject.Find(screen + "/carListManager/listRoot").transform;
        var classes = DependencyInjector.Resolve<EVTELIX.Settings>().Profile.PlayerCars.Select(c => "Element-Category-" + c.CarClassTierCode).Distinct();
        Assert.Equal(new[] { "Element-Category-Favourite" }.Concat(classes.OrderBy(c => c)), listRoot.Cast<Transform>().Select(t => t.name).OrderBy(n => n != "Element-Category-Favourite").ThenBy(n => n));
        var shown = listRoot.GetComponentsInChildren<CarSelectTile>();
        Assert.NotEmpty(shown);
        Assert.All(shown, tile => Assert.NotNull(tile.Content.PlayerCar));
        Assert.NotEqual(0, GameObject.Find(screen + "/carListManager/poolRoot").transform.childCount);
    }

    // A car bought in the shop and shared: the shop's screenshot rig shows the car's overview, its shot is shared from
    // the temporary cache, and the bought car is the player's.
    [Fact]
    public void ACarBoughtAndSharedInTheShopIsShotFromTheOverview()
    {
        SceneManager.LoadScene("Shop");
        EngineLoop.Run(2f);
        var shop = Assert.IsType<CarShopScreen>(DependencyInjector.Resolve<UIManager>().ActiveScreen);
        var cars = DependencyInjector.Resolve<EVTELIX.Settings>().Profile.PlayerCars;
        int count = cars.Count;
        shop.BuyCar();
        EngineLoop.Run(1f);
        Program.Execute("type UI/NGUI/View-RenameCar/nameInput Night Rider");
        Program.Execute("tap UI/NGUI/View-RenameCar/shareButton");
        EngineLoop.Run(1f);

        Assert.Equal(count + 1, cars.Count);
        Assert.True(File.Exists(Path.Combine(Application.temporaryCachePath, "Screenshots", "Shot.png")));
    }

    // The custom paint's hue bar slid by the player paints the car in that hue.
    [Fact]
    public void TheCustomPaintsHueBarSlidPaintsTheCarInThatHue()
    {
        SceneManager.LoadScene("Customization");
        EngineLoop.Run(1f);
        Program.Execute("tap UI/NGUI/View-CustomizationMain/Button-02-CustomPaint");
        EngineLoop.Run(1f);

        Program.Execute("slide UI/NGUI/View-CustomPaint/ColorPicker/Bar-Hue 0.3");

        float hue, saturation, brightness;
        Color.RGBToHSV(DependencyInjector.Resolve<CustomizationManager>().GetCurrentPaint(EVTELIX.Network.Thrift.Model.CarPart.ALL).Color.Value, out hue, out saturation, out brightness);
        Assert.Equal(0.3f, hue, 3);
    }
}
