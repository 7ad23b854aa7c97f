using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The maintenance of the current car after a race, part by part: the race's maintenance cost is
/// shared over the upgrade categories, each weighing one for its stock part plus one for each
/// upgrade installed in it. "maintenance1" to "maintenance7" are the categories in their order and
/// "maintenance8" the total.
/// </summary>
public class MaintenanceCalculator
{
    public const string TOTAL_KEY = "maintenance8";

    [Inject]
    private Settings settings;

    public Dictionary<string, int> Maintenances
    {
        get
        {
            var race = UnityEngine.Object.FindObjectOfType<TwoCarRace>();
            var car = settings.Profile.PlayerCars.CurrentCar;
            return Calculate(race != null ? race.MaintenanceCost : 0, car != null ? car.ActiveUpgrades : null);
        }
    }

    public static Dictionary<string, int> Calculate(int total, Dictionary<UpgradeCategory, Dictionary<UpgradeUnit, int>> upgrades)
    {
        var categories = (UpgradeCategory[])Enum.GetValues(typeof(UpgradeCategory));
        var weights = new int[categories.Length];
        int weightSum = 0;
        for (int i = 0; i < categories.Length; i++)
        {
            Dictionary<UpgradeUnit, int> units;
            weights[i] = 1 + (upgrades != null && upgrades.TryGetValue(categories[i], out units) && units != null ? units.Count : 0);
            weightSum += weights[i];
        }

        // Each share is rounded down; what rounding leaves goes to the last category, so the parts
        // add up to the total.
        var maintenances = new Dictionary<string, int>();
        int given = 0;
        for (int i = 0; i < categories.Length; i++)
        {
            int share = i < categories.Length - 1 ? total * weights[i] / weightSum : total - given;
            maintenances["maintenance" + (i + 1)] = share;
            given += share;
        }
        maintenances[TOTAL_KEY] = total;
        return maintenances;
    }
}
