/*
 * Spawns configured cars in the scene, applies paint and rim customizations, and photographs them
 * with every camera inherited from ScreenshotMaker. Shoot runs once from Awake: it turns the
 * inspector's CarDesc entries, or, in all-cars mode (singly set and the cars array empty), one
 * entry per distinct asset in settings, into player cars. With singly each enabled car is shot
 * alone, and with customRim and no rim name once per stock rim; otherwise all enabled cars are
 * collected and shot together in one pass. ShootCars builds the car objects, ShootCarsAllCameras
 * names and takes the shots, and the cars are destroyed before the next pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

public class CarScreenshotMaker : ScreenshotMaker
{
	/// <summary>
	/// Inspector entry for one car: where it stands, which test car to build and how to customize
	/// it; playerCar, car and rim are filled at run time.
	/// </summary>
	[Serializable] public class CarDesc
	{
		[SerializeField] public Transform carTransform = null;
		[SerializeField] public bool isEnabled = true;
		[SerializeField] public OfflineTestCarManager.TestPlayerCar testCar = default(OfflineTestCarManager.TestPlayerCar);
		[SerializeField] public Color rimColor = Color.white;
		[SerializeField] public bool harlequin = false;
		[SerializeField] public string rimAssetName;
		[SerializeField] public bool paintRim = false;
		[NonSerialized] public PlayerCar playerCar = null;
		[NonSerialized] public CarBase car = null;
		[NonSerialized] public CustomizationAsset rim = null;
		[SerializeField] public float frontWheelsAngle = 0f;
	}

	/// <summary>
	/// Garage car variant whose front wheels can be posed: InitWheels zeroes steering after the
	/// base setup, and ShootCars then applies the descriptor's frontWheelsAngle.
	/// </summary>
	private class CarGarageScreenshot : CarGarage
	{
		public void SetFrontWheelsAngle(float steer)
		{
            CarX.SetSteer(steer, false);
		}

		protected override void InitWheels(CarDetails carDetails)
		{
			base.InitWheels(carDetails);
            CarX.SetSteer(0f, false);
		}
	}

	[Inject] OfflineCarFactory carFactory = null;
	[Inject] OfflineTestCarManager testCarManager = null;
	[Inject] Settings settings = null;
	[Inject] GPUQualitySettings gpuQualitySettings;
	[Inject] CustomizationManager customizationManager;

	[SerializeField] bool raceEnvironment = false;
	[SerializeField] bool customRim = false;
	[SerializeField] bool lowTireProfile = false;
	[SerializeField] CarDesc[] cars = { new CarDesc() };

	[SerializeField] bool singly;
	bool isAllCarsMode;
	[Header("All cars mode: Single=true and Cars.Size=0")]
	[SerializeField] string allCarsFolderName = "AllCars";

	private void Awake()
	{
		DependencyInjector.Inject(this);
		Application.runInBackground = true;
        StartCoroutine(Shoot());

	}

	static void DeactivateAllCarsInScene()
	{
		foreach (CarGeometry car in FindObjectsOfType<CarGeometry>())
		{
			car.gameObject.SetActive(false);
		}
	}

	private IList<CarDesc> GetCarsDescFromSettings()
	{
		var cars = new List<CarDesc>(settings.Cars.Count);
		foreach (Car car in settings.Cars)
		{
			// Skips assets already added, so each asset name appears once even if settings list it
			// several times.
			if (cars.Exists(d => d.testCar.assetName == car.AssetName))
			{
				continue;
			}

			cars.Add(new CarDesc
			{
				isEnabled = true,
				testCar = new OfflineTestCarManager.TestPlayerCar {assetName = car.AssetName}
			});
		}
		return cars;
	}
		
	IEnumerator Shoot()
	{
		yield return new WaitForEndOfFrame();
		// All-cars mode is only entered when singly is set and no descriptors are configured.
		isAllCarsMode = cars.Length <= 0 && singly;
		// Hides cars already placed in the scene so only the spawned ones appear in the shots.
		DeactivateAllCarsInScene();

		var candidateCarsDesc = new List<CarDesc>(isAllCarsMode ? GetCarsDescFromSettings() : cars);
		var carsDesc = new List<CarDesc>(candidateCarsDesc.Count);
		foreach (CarDesc desc in candidateCarsDesc)
		{
			if (!desc.isEnabled)
			{
				continue;
			}

			if (desc.carTransform == null)
			{
				// A descriptor without a transform gets an empty object named after its asset,
				// placed at the origin.
				desc.carTransform = new GameObject(desc.testCar.assetName).transform;
			}

			string objName = desc.carTransform.gameObject.name;
			int indexOfSpace = objName.IndexOf(' ');
			// The asset name is taken from the transform object's name up to the first space, e.g.
			// "carA (1)" gives "carA"; this overrides any assetName set in the inspector.
			desc.testCar.assetName = indexOfSpace < 0 ? objName : objName.Substring(0, indexOfSpace);
				desc.playerCar = testCarManager.CreateOfflinePlayerCar(desc.testCar);

            if (singly)
            {
                // With customRim and no rim name, the same car is shot once for every rim of its
                // stock car; carsDesc is cleared each time so it holds only this car.
                if (customRim && string.IsNullOrEmpty(desc.rimAssetName))
                {
                    foreach (CustomizationAsset rim in desc.playerCar.StockCar.Customizations.Rims)
                    {
                        desc.rim = rim;
                        carsDesc.Clear();
                        carsDesc.Add(desc);
                        yield return ShootCars(carsDesc);
                    }
                }
                else
				{
                    // An empty rim name picks the stock car's first rim; otherwise the rim whose
                    // asset name matches, or null if none does, in which case CustomizeCar leaves
                    // rims untouched.
                    desc.rim = string.IsNullOrEmpty(desc.rimAssetName)
                        ? desc.playerCar.StockCar.Customizations.Rims[0]
						: desc.playerCar.StockCar.Customizations.Rims.FirstOrDefault(r => customizationManager.GetRimsAssetName(r) == desc.rimAssetName);
                    carsDesc.Clear();
                    carsDesc.Add(desc);
                    yield return ShootCars(carsDesc);
                }
            }
            else
            {
                desc.rim = desc.playerCar.StockCar.Customizations.Rims.FirstOrDefault(r => customizationManager.GetRimsAssetName(r) == desc.rimAssetName);
                // In group mode cars are only collected here and shot together after the loop.
                carsDesc.Add(desc);
            }
		}

		if (!singly)
		{
			yield return StartCoroutine(ShootCars(carsDesc));
        }
	}

	

	IEnumerator ShootCars(IList<CarDesc> carsDesc)
	{
		// An empty list produces no shots and no files.
		if (carsDesc.Count <= 0)
		{
			yield break;
		}

        foreach (CarDesc desc in carsDesc)
		{
			// Asset names starting with "tank" and stock cars missing from the whitelist are
			// skipped, but they stay in the list, so they still count toward the file name.
			if (desc.testCar.assetName.StartsWith("tank"))
			{
				continue;
			}
			if (!AssetsConfig.STOCK_CARS_WHITELIST.Contains(desc.playerCar.StockCar.AssetName))
			{
				continue;
			}
			CustomizeCar(desc);

			CarFactory.CarAssembly assembly = carFactory.Car().For(desc.playerCar);
			assembly.WithCustomization(desc.playerCar.Customization);
			desc.car = raceEnvironment ? assembly.Create<CarDragRace>() : assembly.Create<CarGarageScreenshot>();
			// Kinematic so physics does not move the car between placement and the shot.
			desc.car.Rigidbody.isKinematic = true;
			// The assembled car's own position and rotation are offset by the descriptor
			// transform, and its scale is replaced with the transform's world scale.
			desc.car.transform.position += desc.carTransform.position;
			desc.car.transform.rotation *= desc.carTransform.rotation;
			desc.car.transform.localScale = desc.carTransform.lossyScale;
			// Only the garage variant can pose its wheels; race cars keep whatever steering they
			// were built with.
			var garageCar = desc.car as CarGarageScreenshot;
			if (garageCar != null)
			{
				garageCar.SetFrontWheelsAngle(desc.frontWheelsAngle);
			}
		}

	    yield return StartCoroutine(ShootCarsAllCameras(carsDesc));
		
		foreach (CarDesc desc in carsDesc)
		{
			if (desc.car != null)
			{
				Destroy(desc.car.gameObject);
			}
		}

		// Waits one frame end so the destroyed cars are gone before the next pass spawns new ones.
		yield return new WaitForEndOfFrame();
	}

	IEnumerator ShootCarsAllCameras(IList<CarDesc> carsDesc)
	{
		string name = string.Empty;
        // A single car is named "asset_rim", e.g. "carA_rimB", or just the asset name when the rim
        // has no name.
        if (carsDesc.Count == 1)
        {
            CarDesc desc = carsDesc[0];
            string rimAssetName = customizationManager.GetRimsAssetName(desc.rim) ?? string.Empty;
            name = desc.playerCar.AssetName;
            if (rimAssetName.Length > 0)
            {
                name += '_' + rimAssetName;
            }
        }
        else
        {
            int i = 0;
            // Several cars are joined with '+', e.g. "carA+carB+carC"; the 60-character limit is
            // checked before each append, so the name can run past 60 and stop after a '+'.
            while (i < carsDesc.Count && name.Length < 60)
            {
                name += carsDesc[i].playerCar.AssetName;
                if (++i < carsDesc.Count)
                {
                    name += '+';
                }
            }
        }
		yield return new WaitForEndOfFrame();

		// In all-cars mode every shot goes into the shared allCarsFolderName folder (when it is
		// set), otherwise into a folder named after the cars.
		string path = isAllCarsMode && !string.IsNullOrEmpty(allCarsFolderName) ? allCarsFolderName : name;
		ShootAllCameras(path, name);
	}


	void CustomizeCar(CarDesc desc)
	{
		// A car without customization gets an empty one, so the parts and rims below have
		// somewhere to go.
		if (desc.playerCar.Customization == null)
		{
			desc.playerCar.Customization = new Customization();
		}

		if (desc.harlequin)
		{	//debug harlequin paint
			// Replaces any existing part customization with a fixed colour per part.
			desc.playerCar.Customization.Parts = new Dictionary<CarPart, CarPartInfo>();
			desc.playerCar.Customization.Parts[CarPart.DOORS] = CreatePaintInfo(Color.red);
			desc.playerCar.Customization.Parts[CarPart.FRONT_BUMPER] = CreatePaintInfo(Color.green);
			desc.playerCar.Customization.Parts[CarPart.HOOD] = CreatePaintInfo(Color.blue);
			desc.playerCar.Customization.Parts[CarPart.MAIN] = CreatePaintInfo(Color.cyan);
			desc.playerCar.Customization.Parts[CarPart.MIRRORS] = CreatePaintInfo(Color.grey);
			desc.playerCar.Customization.Parts[CarPart.REAR_BUMPER] = CreatePaintInfo(Color.magenta);
			desc.playerCar.Customization.Parts[CarPart.SPOILER] = CreatePaintInfo(Color.cyan);
			desc.playerCar.Customization.Parts[CarPart.TOP] = CreatePaintInfo(Color.green);
			desc.playerCar.Customization.Parts[CarPart.TRUNK] = CreatePaintInfo(Color.cyan);
		}

		//rims
		if (desc.rim != null)
		{
			// A fresh Rims object drops any earlier rim settings; colour is only written when
			// paintRim is set.
			desc.playerCar.Customization.Rims = new Rims();
			if (desc.paintRim)
			{//debug paint
				desc.playerCar.Customization.Rims.Color = ((Color) desc.rimColor).ColorToInt();
			}
			desc.playerCar.Customization.Rims.RimsId = desc.rim.Id;
			desc.playerCar.Customization.Rims.LowProfile = lowTireProfile;
		}
	}

	static CarPartInfo CreatePaintInfo(Color color)
	{
		return new CarPartInfo {Color = color.ColorToInt(), FinishType = PaintFinishType.NORMAL};
	}
}
