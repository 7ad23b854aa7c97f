using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CarX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GarageCustomizationTests : OfflineSceneTest
{
    [Fact]
    public void SuspensionSliderValueIsStoredInFixedPointAndReachesTheCar()
    {
        // The panel stores the slider's value as SuspensionTuningPanel does; the car takes it.
        var desc = new CarDetails().ToCarDesc();
        int stored = SuspensionTuningParameter.FRONT_CAMBER.FormatInt(-2.5004f);
        Assert.Equal(-2500, stored);
        Assert.Equal(1235, SuspensionTuningParameter.REAR_STIFFNESS.FormatInt(1.2346f));

        desc.ApplyTuningParam(SuspensionTuningParameter.FRONT_CAMBER, stored);
        Assert.Equal(-2.5f, desc.frontAxle.camber, 3);
        Assert.Equal(-2.5f, SuspensionTuningParameter.FRONT_CAMBER.FormatFloat(stored), 3);
    }

    // The Shop played on its own (offline mode): the alfa_8c is given a price, since the offline cars are free and the
    // shop hides the buy buttons of a free car. Its tile chosen, the soft price button opens the car naming screen.
    static RenameCarController OpenNamingForPricedCar(out EVTELIX.Settings settings, out EVTELIX.Cars.Car car)
    {
        SceneTable.Register(typeof(SceneInitializer).Assembly);
        SceneManager.LoadScene("Shop");
        EngineLoop.Run(1f);

        settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        Assert.IsType<CarShopScreen>(DependencyInjector.Resolve<UIManager>().ActiveScreen);
        var shopCar = car = settings.Cars.First(c => c.AssetName == "alfa_8c");
        shopCar.PurchasePrice = new Price { Amount = 1000 };
        settings.Profile.Funds = 1500;
        Object.FindObjectsOfType<CarTileShop>().First(t => t.transform.Find("carModel").GetComponent<Text>().text == shopCar.ModelName)
            .Toggle.isOn = true;
        GameObject.Find("softRoot").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(1f);
        return Assert.IsType<RenameCarController>(DependencyInjector.Resolve<UIManager>().ActiveScreen);
    }

    // Buying offline: the car named as offered (its model name) joins the player's cars as the current car, its price
    // comes off the funds, and the garage opens with it.
    [Fact]
    public void BuyingACarInOfflineModeAddsItToThePlayersCarsAndChargesItsPrice()
    {
        var naming = OpenNamingForPricedCar(out var settings, out var car);
        var carsBefore = settings.Profile.PlayerCars.Count;

        naming.transform.Find("okButton").GetComponent<NoBindingButton>().SimulatePress();
        EngineLoop.Run(3f);

        var bought = settings.Profile.PlayerCars.CurrentCar;
        Assert.Equal(carsBefore + 1, settings.Profile.PlayerCars.Count);
        Assert.Same(car, bought.StockCar);
        Assert.Equal(car.ModelName, bought.Name);
        Assert.Equal(500, settings.Profile.Funds);
        Assert.IsType<GarageScreen>(DependencyInjector.Resolve<UIManager>().ActiveScreen);
        Assert.Same(bought, DependencyInjector.Resolve<EnvironmentManager>().GetGarageEnvironment<GarageEnvironment>().CurrentPlayerCar);
    }

    // The name typed on the naming screen, trimmed, becomes the bought car's name.
    [Fact]
    public void NameTypedWhenBuyingReachesTheCarsName()
    {
        var naming = OpenNamingForPricedCar(out var settings, out _);

        naming.transform.Find("nameInput").GetComponent<UIInput>().value = "  Red Arrow ";
        naming.transform.Find("okButton").GetComponent<NoBindingButton>().SimulatePress();
        EngineLoop.Run(3f);

        Assert.Equal("Red Arrow", settings.Profile.PlayerCars.CurrentCar.Name);
        Assert.Equal("Red Arrow", settings.Profile.PlayerCars.CurrentCar.VisualName);
    }

    // The Customization scene played on its own (offline mode), on its main view.
    static CustomizationManager LoadCustomization(out EVTELIX.Settings settings)
    {
        SceneTable.Register(typeof(SceneInitializer).Assembly);
        SceneManager.LoadScene("Customization");
        EngineLoop.Run(1f);
        settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        return DependencyInjector.Resolve<CustomizationManager>();
    }

    // A tap as a person gives it: a uGUI button's click, or NGUI's press and click.
    static void Tap(string path)
    {
        var go = GameObject.Find(path);
        var button = go.GetComponent<Button>();
        if (button != null)
            button.onClick.Invoke();
        else
            UICamera.Tap(go);
        EngineLoop.Run(0.5f);
    }

    static List<ActionType> Actions(CustomizationManager manager)
    {
        return Enumerable.Range(0, manager.ActionsCount).Select(i => manager.GetAction(i).ActionType).ToList();
    }

    // Custom paint on the doors and then the hood: each part keeps its own colour and action, the cart totals both,
    // a coupon takes its pricelist worth off, and buying pays from the premium funds, which the top panel then shows.
    [Fact]
    public void CustomPaintOnTwoPartsReachesTheCartWithItsTotalAndBuyingPays()
    {
        var manager = LoadCustomization(out var settings);
        foreach (var prices in settings.Profile.PlayerCars.CurrentCar.StockCar.Customizations.CustomPaints.Values)
            foreach (var price in prices.Values)
                price.PremiumAmount = 10;
        ((OfflineSettings) settings).AddPrice(network_commonConstants.COUPON_PRICELIST[Coupon.CUSTOMIZATION], new Price { PremiumAmount = 5 });
        settings.Profile.PremiumFunds = 100;
        settings.Profile.CustomizationCouponsCount = 1;

        Tap("View-CustomizationMain/Button-02-CustomPaint");
        var hue = GameObject.Find("View-CustomPaint/ColorPicker/Bar-Hue").GetComponent<UISlider>();
        foreach (var (part, value) in new[] { ("Button-02-Doors", 0.3f), ("Button-03-Hood", 0.6f) })
        {
            Tap("View-CustomPaint/DetailsPanel/Grid/" + part);
            hue.value = value;
            EventDelegate.Execute(hue.onChangeByUser);
        }
        Assert.Equal(new[] { ActionType.CustomPaint, ActionType.CustomPaint }, Actions(manager));
        var car = DependencyInjector.Resolve<EnvironmentManager>().GetGarageEnvironment<CustomizationEnvironment>().CurrentCar;
        Assert.NotEqual(car.transform.Find("body/doors").GetComponent<MeshRenderer>().sharedMaterial.GetColor("_Color"),
            car.transform.Find("body/hood").GetComponent<MeshRenderer>().sharedMaterial.GetColor("_Color"));

        DependencyInjector.Resolve<UIManager>().ActiveScreen.OnBackPressed();
        EngineLoop.Run(1f);
        Tap("UI/Canvas/TopPanel/Button-Custom");
        Assert.Equal("20", GameObject.Find("View-CustomizationCart/Buttons/Button-Buy/Content/02-Label-TotalPrice").GetComponent<UILabel>().text);
        Tap("View-CustomizationCart/Buttons/Button-UseCoupon");
        Assert.Equal("15", GameObject.Find("View-CustomizationCart/Buttons/Button-Buy/Content/02-Label-TotalPrice").GetComponent<UILabel>().text);

        Tap("View-CustomizationCart/Buttons/Button-Buy");
        Assert.Equal(85, settings.Profile.PremiumFunds);
        Assert.Equal(0, settings.Profile.CustomizationCouponsCount);
        Assert.Equal("№85", GameObject.Find("UI/Canvas/TopPanel/premiumFundsLabel").GetComponent<Text>().text);
    }

    // Stock paint, a rim of the first pack and a decal each reach the cart as their own action.
    [Fact]
    public void StockPaintRimsAndDecalsReachTheCart()
    {
        var manager = LoadCustomization(out _);
        void Back()
        {
            DependencyInjector.Resolve<UIManager>().ActiveScreen.OnBackPressed();
            EngineLoop.Run(1f);
        }

        Tap("View-CustomizationMain/stockPaintButton");
        Tap("View-StockPaint/list/Element-0000");
        Back();
        Tap("View-CustomizationMain/rimsButton");
        Tap("View-RimPacks/Button-Pack1");
        Assert.Equal("labelalurad3", GameObject.Find("View-Rims/list/Element-0002/name").GetComponent<UILabel>().text);
        Tap("View-Rims/list/Element-0002");
        Back();
        Back();
        Tap("View-CustomizationMain/decalsButton");
        Tap("View-DecalsEditor/Sides/Button-Right");
        Tap("View-DecalsEditor/Decals/Element-0002");
        Back();

        Assert.Equal(new[] { ActionType.StockPaint, ActionType.Rims, ActionType.Decals }, Actions(manager));
        Assert.Single(manager.GetSideDecals(DecalView.RIGHT));
    }

    // After a stock paint the custom paint's hue repaints a part in the stock paint's saturation and brightness; a decal
    // added then has the game's builders draw the paint map anew from the meshes of the car the scene loaded, whose paint
    // base covers the map (the decal placeholders' art is blank).
    [Fact]
    public void PaintAndDecalChosenInTheCustomizationAreDrawnOnTheLoadedCar()
    {
        LoadCustomization(out _);
        Tap("View-CustomizationMain/stockPaintButton");
        Tap("View-StockPaint/list/Element-0000");
        Tap("UI/Canvas/TopPanel/Button-Back");
        Tap("View-CustomizationMain/Button-02-CustomPaint");
        Tap("View-CustomPaint/DetailsPanel/Grid/Button-02-Doors");
        var hue = GameObject.Find("View-CustomPaint/ColorPicker/Bar-Hue").GetComponent<UISlider>();
        hue.value = 0.3f;
        EventDelegate.Execute(hue.onChangeByUser);
        Tap("UI/Canvas/TopPanel/Button-Back");
        Tap("View-CustomizationMain/decalsButton");
        Tap("View-DecalsEditor/Sides/Button-Right");
        Tap("View-DecalsEditor/Decals/Element-0000");

        var car = DependencyInjector.Resolve<EnvironmentManager>().GetGarageEnvironment<CustomizationEnvironment>().CurrentCarCustomization;
        Assert.Equal(Color.HSVToRGB(0.3f, 0.875f, 0.8f), car.transform.Find("body/doors").GetComponent<MeshRenderer>().sharedMaterial.color);
        var map = PaintMapBuilder.ReadTexture((RenderTexture) typeof(CarCustomizationApplierEditable)
            .GetField("paintMap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(car.CustomizationApplierEditable));
        Assert.Equal(Color.white, map.GetPixel(map.width / 2, map.height / 5));
    }

    // The offline car's spoiler comes in two variants; where the stock car offers both, the custom parts view
    // installs the other one on the car and the cart holds it.
    [Fact]
    public void CustomPartVariantIsInstalledOnTheCarAndReachesTheCart()
    {
        var manager = LoadCustomization(out var settings);
        settings.Profile.PlayerCars.CurrentCar.StockCar.Customizations.CustomParts[CarPart.SPOILER] =
            new List<CustomizationVariant> { CustomizationVariant.S, CustomizationVariant.R };
        var geometry = DependencyInjector.Resolve<EnvironmentManager>().GetGarageEnvironment<CustomizationEnvironment>().CurrentCar.Geometry;
        Assert.True(manager.HasCustomParts(geometry));

        // The main view locked its button on the offline data, which offers one variant; its handler opens the view.
        Object.FindObjectOfType<VMCustomizationMain>().GoToCustomParts();
        EngineLoop.Run(1f);
        Tap("View-CustomParts/Parts/Button-Spoiler");
        Tap("View-CustomParts/Variants/Button-R");

        Assert.Equal(CustomizationVariant.R, geometry.GetPart(CarPart.SPOILER).CurrentVariant);
        Assert.Equal(new[] { ActionType.CustomParts }, Actions(manager));
        Assert.True(geometry.IsPaintablePart(CarPart.SPOILER));

        // A car whose installed variant its part no longer lists shows the stock variant.
        settings.Profile.PlayerCars.CurrentCar.StockCar.Customizations.CustomParts.Remove(CarPart.SPOILER);
        DependencyInjector.Resolve<EnvironmentManager>().GetGarageEnvironment<CustomizationEnvironment>().CurrentCar.CustomizationApplier.ApplyAll(manager.DataCurrent);
        Assert.Equal(CustomizationVariant.S, geometry.GetPart(CarPart.SPOILER).CurrentVariant);
    }

    // The premium shop opened from the top panel of the Lobby played on its own.
    static UIManager OpenPremiumShop(out EVTELIX.Settings settings)
    {
        SceneTable.Register(typeof(SceneInitializer).Assembly);
        SceneManager.LoadScene("Lobby");
        EngineLoop.Run(2f);
        settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        var uiManager = DependencyInjector.Resolve<UIManager>();
        uiManager.TopPanel.OpenPremiumShop();
        EngineLoop.Run(2f);
        Assert.IsType<PremiumScreen>(uiManager.ActiveScreen);
        return uiManager;
    }

    // A prize box tile opens its popup; buying pays its price, and the box opens in the reward view, which closes
    // once the box is open and leaves no closed box behind.
    [Fact]
    public void PrizeBoxOpensItsPopupAndIsBoughtAndOpenedInTheRewardView()
    {
        var uiManager = OpenPremiumShop(out var settings);
        settings.Profile.PremiumFunds = 100;
        Tap("Screen-Premium/prizeBoxPage/Element-ProductTile-Prizebox-1/button");
        var popup = Assert.IsType<ChestPopupScreen>(uiManager.ActiveScreen);
        Assert.Equal("50", popup.chestPrice.text);

        Tap("Screen-ChestPopup/Button-Buy");
        Assert.Equal(50, settings.Profile.PremiumFunds);
        Assert.IsType<BoxRewardController>(uiManager.ActiveScreen);
        Assert.Equal(PrizeBoxType.PRO, settings.Profile.PrizeBoxes.Single().Type);

        EngineLoop.Run(4f);
        Assert.False(uiManager.DoesScreenExist<BoxRewardController>());
        Assert.Empty(settings.Profile.PrizeBoxes);
    }

    // An offline store purchase goes to the platform's store, which answers unpaid: the game's failure message shows
    // and input is free again. The coin packs are on the cash page.
    [Fact]
    public void StorePurchaseEndsUnpaidWithTheGamesMessage()
    {
        var uiManager = OpenPremiumShop(out var settings);
        var funds = settings.Profile.Funds;
        Tap("Screen-Premium/cashPage/Element-ProductTile-Currency-CASH-0/button");
        EngineLoop.Run(1f);

        Assert.True(uiManager.Alert.Shown);
        Assert.Equal("errorPurchaseFailed", GameObject.Find("UI/Canvas/Alert/Background/Text-Message").GetComponent<Text>().text);
        Assert.True(uiManager.IsInputEnabled);
        Assert.Equal(funds, settings.Profile.Funds);
    }

    // The VIP progress popup waits while the top screen is still on its way in, so it can't keep that screen from
    // showing; over a shown screen it opens.
    [Fact]
    public void VipProgressPopupOpensOnlyOverAShownScreen()
    {
        var uiManager = OpenPremiumShop(out _);
        var vip = DependencyInjector.Resolve<OfflineVipManager>();
        vip.SetCurrentVipLevelAndPoints(2, 300, false, false);

        uiManager.Open<SpecialTilePopupScreen>();
        var done = false;
        vip.ShowVipProgressPopup(() => done = true);
        Assert.True(done);
        EngineLoop.Run(1f);
        Assert.IsType<SpecialTilePopupScreen>(uiManager.ActiveScreen);

        vip.ShowVipProgressPopup();
        EngineLoop.Run(1f);
        Assert.IsType<VipStatusPopupScreen>(uiManager.ActiveScreen);
    }

    // A like offline marks the page liked and pays its reward through a profile update.
    [Fact]
    public void PageLikeMarksThePageLikedAndUpdatesTheProfile()
    {
        OpenPremiumShop(out var settings);
        ((OfflineSettings) settings).AddPrice(network_commonConstants.FACEBOOK_LIKE_PRICE_ID, new Price { PremiumAmount = 5 });
        var updates = 0;
        DependencyInjector.Resolve<ApplicationEventDispatcher>().OnProfileUpdate += p => updates++;

        DependencyInjector.Resolve<PlayerManager>().SavePageLike(SocialNetwork.FACEBOOK, null);

        Assert.True(settings.Profile.IsSubscribed(SocialNetwork.FACEBOOK));
        Assert.Equal(5, settings.Profile.PremiumFunds);
        Assert.Equal(1, updates);
    }
}
