using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

// Customizations are paid from the profile's funds and kept on the car.
public class OfflineCustomizationManager : CustomizationManager
{
    [Inject]
    private Settings offlineSettings;

    protected override void Customize(PlayerCar playerCar, Customization customization, Price price, Action onSuccess, Action<Exception> onFailure = null)
    {
        if (price != null)
        {
            offlineSettings.Profile.Funds -= price.Amount;
            offlineSettings.Profile.PremiumFunds -= price.PremiumAmount;
        }
        playerCar.Customization = customization;
        onSuccess();
    }
}
