/*
 * Resource paths are built by putting a folder in front of an asset name, and Resources.Load
 * returns null when nothing is found there. Rendered thumbnails are read from persistent-data
 * files of raw pixels, turned into textures and kept by name in the thumbnails dictionary. Each
 * GetCarThumbnail overload tries a rendered image first and falls back to the stock picture in
 * Resources. ClearThumbnail drops both the cached texture and the file, so the next read misses.
 */
using System.Collections.Generic;
using System.IO;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Car = EVTELIX.Cars.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

/// <summary>
/// Loads car prefabs, paint materials, rims and logos from Resources, and the car thumbnails
/// rendered by CarPictureRenderer from the app's data folder.
/// </summary>
public class CarAssetManager
{
	/// <summary>
	/// The size of rendered thumbnails; a file of any other byte length is rejected.
	/// </summary>
	public readonly int WIDTH = 512;
	public readonly int HEIGHT = 256;

	[Inject]
	private UIAssetManager uiAssetManager;

	[Inject]
	private Settings settings;

	// Stock cars' customization shown in the shop and previews, by stock car id.
	public readonly Dictionary<int, CarCustomizationData> CarToCustomizationData = new Dictionary<int, CarCustomizationData>();

	/// <summary>
	/// Textures loaded from thumbnail files, keyed by name; only successful loads are kept, so a
	/// missing file is looked for again on the next call.
	/// </summary>
	private readonly Dictionary<string, Texture2D> thumbnails = new Dictionary<string, Texture2D>();

	private CarPaintMaterialLibrary paintLibrary;

	public string AppThumbhailsPath()
	{
		return Application.persistentDataPath + "/CarThumbnails";
	}

	public string AppPortretsPath()
	{
		return Application.persistentDataPath + "/CarPortrets";
	}

	public GameObject LoadCarPrefab(string assetName)
	{
		return Resources.Load<GameObject>("Cars/" + assetName);
	}

	public GameObject LoadPhysicsPrefab(Car car)
	{
		return Resources.Load<GameObject>("CarsPhysics/" + car.AssetName);
	}

	public GameObject LoadRimPrefab(string rimsAssetName)
	{
		return Resources.Load<GameObject>("Rims/" + rimsAssetName);
	}

	public Texture2D GetRimThumbnail(string rimsAssetName)
	{
		return Resources.Load<Texture2D>("RimThumbnails/" + rimsAssetName);
	}

	public Material CreateMaterial(string path)
	{
		var material = Resources.Load<Material>(path);
		// Returns a copy of the loaded material, so changes to it don't reach the shared asset; a
		// missing path gives null.
		return material == null ? null : new Material(material);
	}

	public Material CreateMaterial(PaintFinishType? finishType, Color color)
	{
		if (paintLibrary == null)
		{
			paintLibrary = new CarPaintMaterialLibrary("CarPaint/");
		}
		return paintLibrary.createMaterial(finishType, color);
	}

	public Texture2D GetBrandLogo(string brandName)
	{
		// Spaces are dropped from the brand name, so a name with spaces maps to a file name
		// without them.
		return Resources.Load<Texture2D>("BrandLogos/" + brandName.Replace(" ", string.Empty));
	}

	public Sprite GetBrandLogoFromAtlas(string brandName)
	{
		return uiAssetManager.LoadSpriteFromAtlas(brandName.Replace(" ", string.Empty), "Brands");
	}

	public Texture2D GetTuningAtelierLogo(TuningAtelier tuningAtelier)
	{
		return Resources.Load<Texture2D>("BrandLogos/" + tuningAtelier);
	}

	public Sprite GetTuningAtelierLogoFromAtlas(TuningAtelier tuningAtelier)
	{
		return uiAssetManager.LoadSpriteFromAtlas(tuningAtelier.ToString(), "Brands");
	}

	public Sprite GetClassTierLogo(CarClassTier carClassTier)
	{
		return uiAssetManager.LoadSpriteFromAtlas(carClassTier.GetIconName(), "Main");
	}

	public bool IsCarThumbnailsExists(string name)
	{
		return File.Exists(ThumbnailPath(name));
	}

	// Tuning-atelier stock cars share the thumbnail rendered under their additional asset name.
	public Texture2D GetCarThumbnail(Car car)
	{
		var thumbnail = car.TuningAtelier.HasValue ? LoadRenderedThumbnail(car.AdditionalAssetName) : null;
		return thumbnail ?? GetStockThumbnail(car);
	}

	public Texture2D GetCarThumbnail(EVTELIX.Cars.CustomBuildOrStock shopData)
	{
		// Tuning-atelier cars, and entries without a custom build, use the car's own thumbnail; a
		// custom build first looks for its render under its id.
		if (shopData.Car.TuningAtelier.HasValue || shopData.CustomBuild == null)
		{
			return GetCarThumbnail(shopData.Car);
		}
		return LoadRenderedThumbnail(shopData.CustomBuild.Id) ?? GetStockThumbnail(shopData.Car);
	}

	// A player car's own render (by its id) comes first, as GarageEnvironment saves it.
	public Texture2D GetCarThumbnail(PlayerCar playerCar)
	{
		var stockCar = playerCar.StockCar;
		Texture2D thumbnail = null;
		// A customized car, or any car not from a tuning atelier, tries the render under its id;
		// an uncustomized tuning-atelier car goes straight to the stock car's thumbnail.
		if (playerCar.Customization != null || !stockCar.TuningAtelier.HasValue)
		{
			thumbnail = LoadRenderedThumbnail(playerCar.Id.ToString());
		}
		return thumbnail ?? GetCarThumbnail(stockCar);
	}

	public Texture2D GetCarThumbnail(OpponentGame opponentGame)
	{
		return GetCarThumbnail(settings.Cars[opponentGame.OpponentCar.CarId]);
	}

	public Texture2D GetRandomCloakedCarThumbnail()
	{
		var thumbnails = Resources.LoadAll<Texture2D>("CloakedCarThumbnails");
		// Random.Range with ints excludes the maximum, so any index from 0 to Length-1 can be
		// picked; an empty folder gives null.
		return thumbnails.Length == 0 ? null : thumbnails[Random.Range(0, thumbnails.Length)];
	}

	public void ClearThumbnail(long playerCarId)
	{
		var name = playerCarId.ToString();
		thumbnails.Remove(name);
		if (File.Exists(ThumbnailPath(name)))
		{
			File.Delete(ThumbnailPath(name));
		}
	}

	public void ClearGarageBackground()
	{
		if (!Directory.Exists(AppPortretsPath()))
		{
			return;
		}
		// Removes every garageButton render for all profiles and cars, since all those file names
		// start with that prefix.
		foreach (var file in Directory.GetFiles(AppPortretsPath(), "garageButton*"))
		{
			File.Delete(file);
		}
	}

	private Texture2D GetStockThumbnail(Car car)
	{
		return Resources.Load<Texture2D>("CarThumbnails/" + car.AdditionalAssetName)
			?? Resources.Load<Texture2D>("CarThumbnails/" + car.AssetName);
	}

	private string ThumbnailPath(string name)
	{
		// Slashes are stripped from the name, so a name like a/b becomes the file ab.bytes in the
		// thumbnails folder.
		return AppThumbhailsPath() + "/" + name.Replace("/", string.Empty) + ".bytes";
	}

	// The files hold raw ARGB32 pixels of WIDTH x HEIGHT, as CarPictureRenderer writes them.
	private Texture2D LoadRenderedThumbnail(string name)
	{
		Texture2D texture;
		if (thumbnails.TryGetValue(name, out texture))
		{
			return texture;
		}
		texture = LoadRawTexture(ThumbnailPath(name), WIDTH, HEIGHT);
		if (texture != null)
		{
			thumbnails[name] = texture;
		}
		return texture;
	}

	// The garage button's background: the current car as the garage renders it, 512 pixels square.
	public Sprite GetGarageBackground()
	{
		// The file name joins the profile id and the current car id with no separator; profile 12
		// and car 345 read garageButton12345.bytes.
		var texture = LoadRawTexture(AppPortretsPath() + "/garageButton" + settings.Profile.Id + settings.Profile.PlayerCars.CurrentCar.Id + ".bytes", 512, 512);
		return texture == null ? null : Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
	}

	private static Texture2D LoadRawTexture(string path, int width, int height)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		var bytes = File.ReadAllBytes(path);
		// A file of the wrong length gives null instead of a partial image; a thumbnail file must
		// be 512*256*4 = 524288 bytes.
		if (bytes.Length != width * height * 4)
		{
			return null;
		}
		var pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++)
		{
			// Each pixel is stored as A, R, G, B bytes, while Color32 takes R, G, B, A, so the
			// alpha byte at offset 0 is passed last.
			pixels[i] = new Color32(bytes[i * 4 + 1], bytes[i * 4 + 2], bytes[i * 4 + 3], bytes[i * 4]);
		}
		var texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
		texture.SetPixels(pixels);
		texture.Apply();
		return texture;
	}
}
