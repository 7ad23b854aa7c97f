using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;

// Suspension tuning is kept locally; the current car gets every suspension upgrade in the inventory
// unless a test turns that off. The offline config has no tuning ranges, so the levels open a third,
// two thirds and all of a range of half the stock value either side.
public class OfflineSuspensionManager : SuspensionManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;

    public bool CreateSuspensionInventory = true;

    public override void InitTuning()
    {
        var car = Settings.Profile.PlayerCars.CurrentCar;
        if (CreateSuspensionInventory && !Settings.Profile.InventoryItems.Any(i => i.__isset.suspensionTuningUpgrade && i.SuspensionTuningUpgrade.CarId == car.StockCar.Id))
        {
            Settings.Profile.InventoryItems.AddRange(offlineModeManager.CreateInventoryItems(car).Where(i => i.__isset.suspensionTuningUpgrade));
            UpdateInventory();
        }
        if (Settings.Config.SuspensionTuningConfig == null)
        {
            Settings.Config.SuspensionTuningConfig = new SuspensionTuningConfig
            {
                Levels = new Dictionary<SuspensionTuningLevel, int> { { SuspensionTuningLevel.BASIC, 33 }, { SuspensionTuningLevel.MEDIUM, 66 }, { SuspensionTuningLevel.FULL, 100 } },
                Parameters = Enum.GetValues(typeof(SuspensionTuningParameter)).Cast<SuspensionTuningParameter>()
                    .ToDictionary(p => p, p => new SuspensionTuningParameterConfig { MinMultiplier = 0.5, MaxMultiplier = 1.5 })
            };
        }
        base.InitTuning();
    }

    public override void Save(Action onSuccess, Action<Exception> onFailure = null)
    {
        TuningOnStart = TuningCurrent.Clone();
        onSuccess.Fire();
    }
}
