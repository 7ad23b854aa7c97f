/*
 * Applies car upgrades, suspension tuning and gearbox presets to the local profile. Upgrade pays,
 * drops the used inventory item, installs the part through Install when a unit is given and
 * recomputes the rank. Install keeps the car's purchased-parts table and active-parts map
 * consistent, and the suspension and preset methods edit the current car directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

// Upgrades are paid from the profile's funds; a used blueprint or suspension upgrade leaves the
// inventory, and gearbox presets are kept on the current car. An installed part sets the car's rank;
// an upgrade is announced as a profile update, as the server's answer would be.
public class OfflineCarUpgradesManager : CarUpgradesManager
{
    [Inject]
    private Settings settings;
    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;

    public override void Upgrade(PlayerCar playerCar, UpgradeCategory category, UpgradeUnit? unit, Price price, UpgradeItemDataModel model,
        Action onSuccess, Action onFailure)
    {
        Pay(price);
        if (model.InventoryItem != null)
        {
            // Every inventory entry with that id is removed, whatever its amount.
            settings.Profile.InventoryItems.RemoveAll(i => i.Id == model.InventoryItem.Id);
        }
        // Without a unit, the call only pays and drops the item; the rank is left as it was.
        if (unit.HasValue)
        {
            Install(playerCar, category, unit.Value, model);
            // The rank is recomputed after Install so that it counts the new active part.
            playerCar.CarRank = EVTELIX.Upgrade.GetPotentialRank(playerCar.StockCar, playerCar.GetActiveUpgradesResult());
        }
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        onSuccess.Invoke();
    }

    // A spare purchased part is installed by its id; a blueprint or a default part becomes a new
    // purchased part first. The part installed before stays among the purchased ones.
    private void Install(PlayerCar playerCar, UpgradeCategory category, UpgradeUnit unit, UpgradeItemDataModel model)
    {
        // Both tables are created on first use so the lookups below never meet null.
        if (playerCar.PurchasedUpgrades == null)
        {
            playerCar.PurchasedUpgrades = new Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>>();
        }
        if (playerCar.ActiveUpgrades == null)
        {
            playerCar.ActiveUpgrades = new Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, int>>();
        }

        var id = model.PlayerCarUpgradeId;
        // A negative id marks a part that has no purchased entry yet.
        if (id < 0)
        {
            id = 0;
            // The new id is one above the highest id in any category and unit: ids 0 and 3 in one
            // unit and 5 in another give 6, and with none it is 0.
            foreach (var units in playerCar.PurchasedUpgrades.Values)
            {
                foreach (var upgrades in units.Values)
                {
                    foreach (var upgradeId in upgrades.Keys)
                    {
                        id = Math.Max(id, upgradeId + 1);
                    }
                }
            }

            var upgrade = new PlayerCarUpgrade
            {
                Schema = model.InventoryItem != null ? model.InventoryItem.UpgradeBlueprint.Schema : model.DefaultUpgradeSchema,
                PlusPoints = model.PlusPoints
            };
            if (!playerCar.PurchasedUpgrades.ContainsKey(category))
            {
                playerCar.PurchasedUpgrades[category] = new Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>();
            }
            if (!playerCar.PurchasedUpgrades[category].ContainsKey(unit))
            {
                playerCar.PurchasedUpgrades[category][unit] = new Dictionary<int, PlayerCarUpgrade>();
            }
            playerCar.PurchasedUpgrades[category][unit][id] = upgrade;
        }

        if (!playerCar.ActiveUpgrades.ContainsKey(category))
        {
            playerCar.ActiveUpgrades[category] = new Dictionary<UpgradeUnit, int>();
        }
        // Overwrites whichever id the unit pointed to before.
        playerCar.ActiveUpgrades[category][unit] = id;
    }

    public override void UpgradeSuspension(InventoryItem item, Price price, Action onSuccess, Action onFailure)
    {
        Pay(price);
        settings.Profile.InventoryItems.RemoveAll(i => i.Id == item.Id);
        // The installed upgrade replaces the car's one of the same type.
        var car = settings.Profile.PlayerCars.CurrentCar;
        // A car with no suspension upgrades starts with an empty map, which is assigned back to
        // the car below.
        var upgrades = car.SuspensionActiveUpgrades ?? new Dictionary<int, SuspensionTuningUpgrade>();
        // ToList copies the matches so they can be removed while looping. With item 10 of type A
        // and item 11 of type B active, a new type A item 12 leaves 11 and 12.
        foreach (var installed in upgrades.Where(u => u.Value.Type == item.SuspensionTuningUpgrade.Type).ToList())
        {
            upgrades.Remove(installed.Key);
        }
        upgrades[item.Id] = item.SuspensionTuningUpgrade;
        car.SuspensionActiveUpgrades = upgrades;
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        onSuccess.Fire();
    }

    public override void DeleteTuningPresets(GearboxTuningPreset deletePreset, Action onSuccess, Action<Exception> onFailure = null)
    {
        var car = settings.Profile.PlayerCars.CurrentCar;
        if (car.TuningPresets != null)
        {
            // A preset that is missing from the map is ignored.
            car.TuningPresets.Remove(deletePreset);
        }
        onSuccess.Invoke();
    }

    public override void SaveTuningPresets(Dictionary<GearboxTuningPreset, GearboxTuning> tuningPresets, GearboxTuning activeTuning, Action onSuccess, Action<Exception> onFailure = null)
    {
        var car = settings.Profile.PlayerCars.CurrentCar;
        // A null tuning keeps the active one, and a null or empty preset map keeps the old
        // presets.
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
