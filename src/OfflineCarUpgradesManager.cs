using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

// Upgrades are paid from the profile's funds; a used blueprint or suspension upgrade leaves the
// inventory, and gearbox presets are kept on the current car.
public class OfflineCarUpgradesManager : CarUpgradesManager
{
    [Inject]
    private Settings settings;

    public override void Upgrade(PlayerCar playerCar, UpgradeCategory category, UpgradeUnit? unit, Price price, UpgradeItemDataModel model,
        Action onSuccess, Action onFailure)
    {
        Pay(price);
        if (model.InventoryItem != null)
        {
            settings.Profile.InventoryItems.RemoveAll(i => i.Id == model.InventoryItem.Id);
        }
        onSuccess.Invoke();
    }

    public override void UpgradeSuspension(InventoryItem item, Price price, Action onSuccess, Action onFailure)
    {
        Pay(price);
        settings.Profile.InventoryItems.RemoveAll(i => i.Id == item.Id);
        onSuccess.Fire();
    }

    public override void DeleteTuningPresets(GearboxTuningPreset deletePreset, Action onSuccess, Action<Exception> onFailure = null)
    {
        var car = settings.Profile.PlayerCars.CurrentCar;
        if (car.TuningPresets != null)
        {
            car.TuningPresets.Remove(deletePreset);
        }
        onSuccess.Invoke();
    }

    public override void SaveTuningPresets(Dictionary<GearboxTuningPreset, GearboxTuning> tuningPresets, GearboxTuning activeTuning, Action onSuccess, Action<Exception> onFailure = null)
    {
        var car = settings.Profile.PlayerCars.CurrentCar;
        if (activeTuning != null)
        {
            car.ActiveTuning = activeTuning;
        }
        if (tuningPresets != null && tuningPresets.Count > 0)
        {
            car.TuningPresets = tuningPresets;
        }
        onSuccess.Invoke();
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
