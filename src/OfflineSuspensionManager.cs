using System;
using System.Linq;
using EVTELIX.Network.Thrift.Model;

// Suspension tuning is kept locally; the current car gets every suspension upgrade in the inventory
// unless a test turns that off.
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
        }
        base.InitTuning();
    }

    public override void Save(Action onSuccess, Action<Exception> onFailure = null)
    {
        TuningOnStart = TuningCurrent.Clone();
        onSuccess.Fire();
    }
}
