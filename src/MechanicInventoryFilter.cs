/*
 * Groups the inventory's eligible blueprints into ordered display sections by car, by category or
 * by plus points. Each Apply method returns FilterEntry values whose FilterKey has only the field
 * for its mode set. Their Items are sorted by the remaining blueprint fields, highest first.
 * FilterKey.GetFilterMode recovers the mode from whichever field is set.
 */
using System.Collections.Generic;
using System.Linq;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;

public class MechanicInventoryFilter
{
    public struct FilterKey
    {
        public int? StockCarId;
        public UpgradeCategory? Category;
        public int? PlusPoints;

        /// <summary>
        /// Checks car first, then category, and falls back to ByPlusPoints even when PlusPoints is
        /// null.
        /// </summary>
        public FilterMode GetFilterMode()
        {
            if (StockCarId != null)
                return FilterMode.ByCar;
            else if (Category != null)
                return FilterMode.ByCategory;
            return FilterMode.ByPlusPoints;
        }

        /// <summary>
        /// A key is valid when at least one of its fields is set.
        /// </summary>
        public bool IsValid()
        {
            return StockCarId != null || Category != null || PlusPoints != null;
        }
    }

    public struct FilterEntry
    {
        public FilterKey FilterKey;
        /// <summary>
        /// Holds a LINQ ordering, which is evaluated only when enumerated.
        /// </summary>
        public IEnumerable<InventoryItem> Items;
    }

    public enum FilterMode
    {
        ByCar,
        ByCategory,
        ByPlusPoints,
    }

    /// <summary>
    /// The current car's group comes first, followed by the rest in GroupBy's first-seen order. For
    /// example, blueprints for cars 3, 7, 3 with current car 7 give entries for 7 and then 3.
    /// </summary>
    public static List<FilterEntry> ApplyCar(MechanicInventory inventory, Car current)
    {
        var byStockCar = inventory.BlueprintsWithAvailableImprover.GroupBy(i => i.UpgradeBlueprint.CarId);
        var byStockCarList = new List<FilterEntry>(byStockCar.Count());

        // add current stock car first
        var currentGroup = byStockCar.FirstOrDefault(g => g.Key == current.Id);
        // There is no group when the current car has no eligible blueprint, and then every group
        // is added in order.
        if (currentGroup != null)
        {
            AddCarEntry(byStockCarList, currentGroup);
        }

        foreach (var group in byStockCar)
        {
            // Skips the current car's group so that it is not added twice.
            if (currentGroup == null || currentGroup.Key != group.Key)
            {
                AddCarEntry(byStockCarList, group);
            }
        }

        return byStockCarList;
    }

    /// <summary>
    /// Sorts items by plus points, then category, then unit, all descending.
    /// </summary>
    private static void AddCarEntry(ICollection<FilterEntry> list, IGrouping<int, InventoryItem> group)
    {
        var entry = new FilterEntry
        {
            FilterKey = new FilterKey
            {
                StockCarId = group.Key
            },
            Items = group
                .OrderByDescending(i => i.UpgradeBlueprint.PlusPoints)
                .ThenByDescending(i => i.UpgradeBlueprint.Category)
                .ThenByDescending(i => i.UpgradeBlueprint.Unit)
        };

        list.Add(entry);
    }

    public static List<FilterEntry> ApplyCategory(MechanicInventory inventory)
    {
        // Sections run in ascending category order; within each, items are sorted by plus points,
        // car id and unit, all descending.
        var byCategory = inventory.BlueprintsWithAvailableImprover.GroupBy(i => i.UpgradeBlueprint.Category)
                .OrderBy(g => g.Key);

        return byCategory.Select(group => new FilterEntry
            {
                FilterKey = new FilterKey
                {
                    Category = group.Key
                },
                Items = group
                    .OrderByDescending(i => i.UpgradeBlueprint.PlusPoints)
                    .ThenByDescending(i => i.UpgradeBlueprint.CarId)
                    .ThenByDescending(i => i.UpgradeBlueprint.Unit)
            })
            .ToList();
    }

    public static List<FilterEntry> ApplyPlusPoints(MechanicInventory inventory)
    {
        // Sections run in descending plus points order, so the highest-value blueprints come
        // first.
        var byPlusPoints = inventory.BlueprintsWithAvailableImprover.GroupBy(i => i.UpgradeBlueprint.PlusPoints)
            .OrderByDescending(g => g.Key);

        return byPlusPoints.Select(group => new FilterEntry
            {
                FilterKey = new FilterKey
                {
                    PlusPoints = group.Key
                },
                Items = group
                    .OrderByDescending(i => i.UpgradeBlueprint.Category)
                    .ThenByDescending(i => i.UpgradeBlueprint.CarId)
                    .ThenByDescending(i => i.UpgradeBlueprint.Unit)
            })
            .ToList();
    }
}
