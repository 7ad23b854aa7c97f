using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

/// <summary>
/// Builds car objects: the car prefab is instantiated, the car component added and initialized from
/// the physics prefab, the car details and the customization.
/// </summary>
public class CarFactory
{
	[Inject]
	protected CarAssetManager carAssetManager;

	[Inject]
	protected Settings settings;

	public CarAssembly Car()
	{
		return new CarAssembly(this);
	}

	// Details of a car built without a player car's own details.
	protected virtual CarDetails GetDetails(EVTELIX.Cars.Car car, GameObject physics)
	{
		return car.Details;
	}

	protected virtual SurfaceDetails GetSurfaceDetails(Surface surface)
	{
		return settings.Config.GetSurfaceDetails(surface);
	}

	public class CarAssembly
	{
		private readonly CarFactory factory;
		private EVTELIX.Cars.Car stockCar;
		private PlayerCar playerCar;
		private Customization customization;
		private CarDetails physicsDetails;
		private Surface? surface;
		private GearboxTuning gearboxTuning;
		private SuspensionTuning suspensionTuning;
		private bool opponent;

		public CarAssembly(CarFactory factory)
		{
			this.factory = factory;
		}

		public CarAssembly For(EVTELIX.Cars.Car car)
		{
			stockCar = car;
			playerCar = null;
			return this;
		}

		public CarAssembly For(PlayerCar car)
		{
			playerCar = car;
			stockCar = car.StockCar;
			return this;
		}

		public CarAssembly WithCustomization(Customization value)
		{
			customization = value;
			return this;
		}

		public CarAssembly WithPhysicsDetails(CarDetails details)
		{
			physicsDetails = details;
			return this;
		}

		public CarAssembly WithSurface(Surface value)
		{
			surface = value;
			return this;
		}

		public CarAssembly WithGearboxTuning(GearboxTuning tuning)
		{
			gearboxTuning = tuning;
			return this;
		}

		public CarAssembly WithSuspensionTuning(SuspensionTuning tuning)
		{
			suspensionTuning = tuning;
			return this;
		}

		public CarAssembly SetOpponent()
		{
			opponent = true;
			return this;
		}

		public T Create<T>() where T : CarBase
		{
			var physics = factory.carAssetManager.LoadPhysicsPrefab(stockCar);
			var carObject = Object.Instantiate(factory.carAssetManager.LoadCarPrefab(stockCar.AssetName));
			// Named as its asset: the car's parts load their variants from the folder of that name.
			carObject.name = stockCar.AssetName;
			carObject.SetActive(true);
			var car = carObject.AddComponent<T>();
			car.IsOpponent = opponent;

			var details = physicsDetails ?? (playerCar != null ? playerCar.Details : null) ?? factory.GetDetails(stockCar, physics);
			if (gearboxTuning != null)
			{
				// The tuned gearbox replaces the car's gears, final drive and rev limit for this car only.
				details = details.Clone();
				details.Gears = gearboxTuning.Gears;
				details.FinalDrive = gearboxTuning.FinalDrive;
				details.RevLimiter = (short)gearboxTuning.OverRevLimiter;
			}

			var thriftCustomization = customization
				?? (playerCar != null ? playerCar.Customization : stockCar.DefaultCustomization)
				?? new Customization();
			var customizationData = new CarCustomizationData(thriftCustomization, stockCar.Customizations);
			var surfaceDetails = surface.HasValue ? factory.GetSurfaceDetails(surface.Value) : null;

			car.Init(physics, details, playerCar, customizationData, surfaceDetails, false);

			if (suspensionTuning != null && suspensionTuning.Tuning != null)
			{
				var desc = car.CarX.GetCarDesc();
				foreach (var param in suspensionTuning.Tuning)
				{
					desc.ApplyTuningParam(param.Key, param.Value);
				}
				car.CarX.SetCarDesc(desc);
			}
			return car;
		}
	}
}
