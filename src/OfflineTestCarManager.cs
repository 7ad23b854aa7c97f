/*
 * Builds cars for offline and tutorial use from inspector-set test data instead of server data.
 * CreateOfflineStockCar makes a stock car and, when a physics prefab is given, derives its details
 * from that prefab plus wheel positions read from a temporary instance of the visual prefab.
 * CreateOfflinePlayerCar then registers the car and a player car in settings and applies
 * serialized customization and details. CreateTutorialCar builds a player car over its own Cars
 * collection without touching settings.
 */
using System;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Cars = EVTELIX.Cars;

public class OfflineTestCarManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;

    [Inject]
    private OfflineCarFactory offlineCarFactory;

    [Inject]
    private CarAssetManager carAssetManager;

    [Inject]
    private Settings settings;


    public Car CreateOfflineStockCar(TestCar offlineCar)
    {
        Car car = offlineModeManager.CreateStockCar(offlineCar.assetName.ToLower(), offlineCar.assetName, offlineCar.variant, offlineCar.tuningAtelier, false);

        if (offlineCar.physicsPrefab != null) {
            var carPrefab = carAssetManager.LoadCarPrefab(car.AssetName);
            if(carPrefab == null) {
                //returns 'null' here in order to skip an entire garage initialization.
                return null;
            }

            // The instance exists only to set the variant and read wheel locator positions, and is
            // destroyed right after; Destroy removes it at the end of the frame.
            GameObject carGameObject = UnityEngine.Object.Instantiate(carPrefab);

            var geometry = carGameObject.GetComponent<CarGeometry>();

            CustomizablePart geometryPart = geometry.GetPart(CarPart.ALL);
            if(geometryPart != null) {
                geometryPart.SetVariant(offlineCar.variant);
            }


            car.Details = offlineCar.physicsPrefab.GetComponent<CARXCar>().GetCarDesc().ToCarDetails(geometry.Wheels.Select(w => w.Locator.localPosition).ToArray());
            UnityEngine.Object.Destroy(carGameObject);
        }

        return car;
    }

    public PlayerCar CreateOfflinePlayerCar(TestPlayerCar offlineCar)
    {
        // A customization asset whose name contains "-TA-" marks a tuning-atelier car. The atelier
        // is set on the test data before the stock car is created so it is passed along, and it
        // stays set on that test object.
        if (offlineCar.customization != null && offlineCar.customization.name.Contains("-TA-"))
        {
            offlineCar.tuningAtelier = TuningAtelier.ABT;
        }

        var car = CreateOfflineStockCar(offlineCar);
        if (car == null) {
            return null;
        }
        settings.Cars.AddCar(car);

        var playerCar = offlineModeManager.CreatePlayerCar(car);
        settings.Profile.PlayerCars.Add(playerCar);

        if (offlineCar.customization != null)
        {
            if (offlineCar.customization.name.Contains("-TA-"))
            {
                // For such cars the bytes are read as the stock car's full Customizations;
                // otherwise they are read as the player car's own Customization.
                playerCar.StockCar.Customizations = offlineCar.customization.bytes.ReadCompactThrift<Customizations>();
            }
            else
            {
                playerCar.Customization = offlineCar.customization.bytes.ReadCompactThrift<Customization>();
            }
        }

        if (offlineCar.carDetails != null)
        {
            // Serialized details replace the ones computed from the physics prefab.
            playerCar.Details = offlineCar.carDetails.bytes.ReadCompactThrift<CarDetails>();
        }

        return playerCar;
    }

    [Serializable]
    public class TestCar
    {
        public string assetName;
        public CARXCar physicsPrefab;
        public CustomizationVariant variant = CustomizationVariant.S;
        public TuningAtelier? tuningAtelier;
    }

    [Serializable]
    public class TestPlayerCar : TestCar
    {
        public TextAsset carDetails;
        public TextAsset customization;
    }

    public PlayerCar CreateTutorialCar(TestPlayerCar offlineCar)
    {
        var car = new Car(new EVTELIX.Network.Thrift.Model.Car());
        car.AssetName = offlineCar.assetName.ToLower();
        // Id -1 serves as both the car's Id and the player car's CarId, so the two match inside
        // the private Cars collection.
        car.Id = -1;

        car.Customizations = offlineModeManager.CreateCustomizations(offlineCar.variant);

        var carGameObject = offlineCar.physicsPrefab != null ? offlineCar.physicsPrefab.gameObject : carAssetManager.LoadPhysicsPrefab(car);
        // Unlike the offline path, no wheel positions are passed here.
        car.Details = carGameObject.GetComponent<CARXCar>().GetCarDesc().ToCarDetails();

        var cars = new Cars();
        cars.AddCar(car);

        var thriftPlayerCar = new EVTELIX.Network.Thrift.Model.PlayerCar();
        thriftPlayerCar.CarId = car.Id;

        if (offlineCar.customization != null) {
            thriftPlayerCar.Customization = offlineCar.customization.bytes.ReadCompactThrift<Customization>();
        }

        return new PlayerCar(cars, thriftPlayerCar);
    }
}
