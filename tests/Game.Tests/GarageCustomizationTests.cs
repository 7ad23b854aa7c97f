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
    const int Size = 32;
    const int ShapeId = 7;
    const int ImageId = 8;

    class TestDecalLibrary : DecalLibrary
    {
        public readonly Dictionary<string, Texture2D> Textures = new Dictionary<string, Texture2D>();

        protected override Texture2D GetDecalTexture(string assetName)
        {
            return Textures[assetName];
        }
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static Texture2D Bitmap(int width, params Color[] pixels)
    {
        var texture = new Texture2D(width, pixels.Length / width);
        texture.SetPixels(pixels);
        return texture;
    }

    // A car side 4 long and 1 high at x = -1, facing left, laid over the whole UV square
    // (u along the length, front at u = 1), so the plane's centre is the map's centre.
    static CarGeometry.MeshRendererCache LeftSide()
    {
        var mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(-1f, 0f, -2f), new Vector3(-1f, 0f, 2f), new Vector3(-1f, 1f, 2f), new Vector3(-1f, 1f, -2f) };
        mesh.normals = new[] { Vector3.left, Vector3.left, Vector3.left, Vector3.left };
        mesh.uv = new[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(1f, 1f), new Vector2(0f, 1f) };
        mesh.triangles = new[] { 0, 1, 2, 0, 2, 3 };
        var body = new GameObject("body");
        body.AddComponent<MeshFilter>().sharedMesh = mesh;
        return new CarGeometry.MeshRendererCache(body.AddComponent<MeshRenderer>(), new Material(Shader.Find("Car/Paint")));
    }

    static DecalMapBuilder DecalBuilder(CarGeometry.MeshRendererCache side)
    {
        var library = new TestDecalLibrary();
        library.DecalsById[ShapeId] = "Shapes/ShapeSquare";
        library.DecalsById[ImageId] = "Logos/Halves";
        library.Textures["Shapes/ShapeSquare"] = Bitmap(1, Color.white);
        library.Textures["Logos/Halves"] = Bitmap(2, Color.green, Color.blue);
        var builder = new DecalMapBuilder();
        Set(builder, "decalLibrary", library);
        builder.InitDecalDisplayEntries(new[] { side });
        return builder;
    }

    static CarCustomizationData Decals(DecalView view, int decalId, bool flipped = false)
    {
        var customizations = new Customizations
        {
            Decals = new List<CustomizationAsset> { new CustomizationAsset { Id = ShapeId }, new CustomizationAsset { Id = ImageId } }
        };
        var data = new CarCustomizationData(null, customizations);
        data.Decals[(int) view].Layers.Add(new DecalLayer
        {
            DecalId = decalId, X = 500, Y = 500, Scale = 500, Angle = 0, Flipped = flipped, Color = Color.red.ColorToInt()
        });
        return data;
    }

    // The steps of CarCustomizationApplier.DrawPaintMapTexture: a cleared mask, the paint map,
    // the decals, then the copy into the car's texture.
    static Texture2D DrawMap(CarGeometry.MeshRendererCache side, DecalMapBuilder decals, CarCustomizationData data)
    {
        var mask = RenderTexture.GetTemporary(Size, Size, 0, RenderTextureFormat.ARGB32);
        RenderTexture.active = mask;
        GL.Clear(false, true, new Color(0, 0, 0, 0));
        RenderTexture.active = null;
        new PaintMapBuilder().DrawPaintMap(mask, new[] { side });
        decals.DrawDecals(mask, data);
        var paintMap = new Texture2D(Size, Size, TextureFormat.ARGB32, false);
        mask.CopyTo(paintMap);
        RenderTexture.ReleaseTemporary(mask);
        return paintMap;
    }

    [Fact]
    public void PaintAndDecalAreDrawnIntoTheCarsPaintMap()
    {
        EngineLoop.Reset();
        var side = LeftSide();
        var map = DrawMap(side, DecalBuilder(side), Decals(DecalView.LEFT, ShapeId));

        // The decal is half the side's height wide: it covers the middle of the map in red.
        Assert.Equal(Color.red, map.GetPixel(Size / 2, Size / 2));
        // Around it the side keeps the paint base.
        Assert.Equal(Color.white, map.GetPixel(2, Size / 2));
        Assert.Equal(Color.white, map.GetPixel(Size / 2, 1));
    }

    [Fact]
    public void DecalIsProjectedOnlyOntoItsSideAndMirroredWhenFlipped()
    {
        EngineLoop.Reset();
        var side = LeftSide();
        var builder = DecalBuilder(side);

        var otherSide = DrawMap(side, builder, Decals(DecalView.RIGHT, ShapeId));
        Assert.Equal(Color.white, otherSide.GetPixel(Size / 2, Size / 2));

        // An image keeps its own colours. Seen from the left the car's front is to the left, so
        // the image's left half lies towards the front (u = 1).
        var image = DrawMap(side, builder, Decals(DecalView.LEFT, ImageId));
        Assert.Equal(Color.green, image.GetPixel(Size / 2 + 1, Size / 2));
        Assert.Equal(Color.blue, image.GetPixel(Size / 2 - 2, Size / 2));

        var flipped = DrawMap(side, builder, Decals(DecalView.LEFT, ImageId, true));
        Assert.Equal(Color.blue, flipped.GetPixel(Size / 2 + 1, Size / 2));
        Assert.Equal(Color.green, flipped.GetPixel(Size / 2 - 2, Size / 2));
    }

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
}
