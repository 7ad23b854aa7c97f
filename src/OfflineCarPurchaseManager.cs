/*
 * Answers car purchases, renames, upgrade offers and test drives locally. Each method charges the
 * price through Pay, changes the shared settings profile and calls its success callback directly;
 * the failure callbacks are never called.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using Car = EVTELIX.Cars.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Profile = EVTELIX.Profile;

// Bought cars are built by the offline mode and put in the garage; prices come off the profile's funds.
// A renamed car is announced as a profile update, as the server's answer would be.
public class OfflineCarPurchaseManager : CarPurchaseManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;
    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;

    protected override void SendPurchaseReq(Price price, string specialOfferId, int carId, string newCarName,
        string customBuildCarId, Customization customization, Action<PurchaseCarResponse> onSuccess,
        Func<Exception, bool> onFailure)
    {
        // Pay subtracts without checking the balance; a null price costs nothing.
        Pay(price);
        var playerCar = offlineModeManager.CreatePlayerCar(settings.Cars[carId]);
        // A null or empty name keeps the name CreatePlayerCar gave.
        if (!string.IsNullOrEmpty(newCarName))
        {
            playerCar.Name = newCarName;
        }
        settings.Profile.PlayerCars.Add(playerCar);
        onSuccess(new PurchaseCarResponse { PlayerCarId = playerCar.Id });
    }

    public override void ChangePlayerCarName(PlayerCar playerCar, string name, Action onSuccess)
    {
        // An empty name changes nothing, and onSuccess does not run.
        if (!name.IsEmpty())
        {
            playerCar.Name = name;
            appEventDispatcher.FireOnProfileUpdate(settings.Profile);
            onSuccess.Fire();
        }
    }

    public override void PurchaseCarOffer(Profile profile, PlayerCar playerCar, CarUpgradeOffer carOffer, Action onSuccess)
    {
        // The offer succeeds without paying or changing the car.
        onSuccess();
    }

    public override void StartTestDrive(Car car, CarCustomBuild customBuiltCar, Price price, Action<CarDetails> callback, Action onFailure)
    {
        Pay(price);
        // The test-drive car is built but not added to the garage; only its details are passed
        // back.
        callback(offlineModeManager.CreatePlayerCar(car).Details);
    }

    private void Pay(Price price)
    {
        if (price != null)
        {
            settings.Profile.Funds -= price.Amount;
            settings.Profile.PremiumFunds -= price.PremiumAmount;
        }
    }
}
