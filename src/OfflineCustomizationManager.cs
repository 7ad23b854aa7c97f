using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

// Customizations are paid from the profile's funds and coupons and kept on the car; the payment is
// announced as a profile update, as the server's answer would be.
public class OfflineCustomizationManager : CustomizationManager
{
    [Inject]
    private Settings offlineSettings;
    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;

    protected override void Customize(PlayerCar playerCar, Customization customization, Price price, Action onSuccess, Action<Exception> onFailure = null)
    {
        if (price != null)
        {
            offlineSettings.Profile.Funds -= price.Amount;
            offlineSettings.Profile.PremiumFunds -= price.PremiumAmount;
            if (price.Coupons != null && price.Coupons.ContainsKey(Coupon.CUSTOMIZATION))
            {
                offlineSettings.Profile.CustomizationCouponsCount -= price.Coupons[Coupon.CUSTOMIZATION];
            }
        }
        playerCar.Customization = customization;
        appEventDispatcher.FireOnProfileUpdate(offlineSettings.Profile);
        onSuccess();
    }
}
