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
}
