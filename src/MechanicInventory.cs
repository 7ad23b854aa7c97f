/*
 * Builds a snapshot of the player's inventory for the mechanic screens. It counts wild cards by
 * type, counts improvers by type and by (type, car id) pair, keeps one sample item per key, and
 * collects the blueprints that an improver the player holds can upgrade or redraw. BuildArgs is
 * the only way to create an instance, and it fills every collection before the lookup methods run,
 * because UpgradersForBp and RedrawersForBp read ImproversForCarCount. FilterBlueprints passes the
 * result to MechanicInventoryFilter and uses the stored settings to find the current car.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;

public class MechanicInventory
{
    /// <summary>
    /// After BuildArgs' second pass this holds only blueprints for owned stock cars that have a
    /// nonzero upgrade or redraw improver count for that car.
    /// </summary>
    public List<InventoryItem> BlueprintsWithAvailableImprover { get; private set; }
    /// <summary>
    /// Every WildCardType value has an entry starting at 0, so indexing never throws.
    /// </summary>
    public Dictionary<WildCardType, int> WildCardsCount { get; private set; }
    /// <summary>
    /// Keyed by (improver type, car id); only pairs seen in the inventory have entries, so lookups
    /// check ContainsKey first.
    /// </summary>
    public Dictionary<KeyValuePair<UpgradeBlueprintImproverType, int>, int> ImproversForCarCount { get; private set; }
    /// <summary>
    /// Seeded with every improver type at 0.
    /// </summary>
    public Dictionary<UpgradeBlueprintImproverType, int> TotalImproversCount { get; private set; }

    /// <summary>
    /// Holds the last item seen of each wild card type, or null when the player holds none.
    /// </summary>
    public Dictionary<WildCardType, InventoryItem> OneWildCard { get; private set; }
    /// <summary>
    /// Holds the last item seen for each (type, car id) pair.
    /// </summary>
    public Dictionary<KeyValuePair<UpgradeBlueprintImproverType, int>, InventoryItem> OneImproverForCar { get; private set; }

    private EVTELIX.Settings settings;

    /// <summary>
    /// Private so that instances come only from BuildArgs, which initializes every collection.
    /// </summary>
    private MechanicInventory()
    {
    }

    /// <summary>
    /// Counts the improvers that match the blueprint's upgrade type and its car. For example, two
    /// such improvers for car 5 and a blueprint for car 5 give 2; a pair with no entry gives 0.
    /// </summary>
    public int UpgradersForBp(UpgradeBlueprint bp)
    {
        var type = bp.GetBpUpgradeType();
        // A null type returns 0 without touching the dictionary.
        if (type == null)
            return 0;

        var pair = new KeyValuePair<UpgradeBlueprintImproverType, int>((UpgradeBlueprintImproverType) type, bp.CarId);
        return ImproversForCarCount.ContainsKey(pair) ? ImproversForCarCount[pair] : 0;
    }

    /// <summary>
    /// Does the same lookup as UpgradersForBp, keyed by the redraw type instead.
    /// </summary>
    public int RedrawersForBp(UpgradeBlueprint bp)
    {
        var type = bp.GetBpRedrawType();
        if (type == null)
            return 0;

        var pair = new KeyValuePair<UpgradeBlueprintImproverType, int>((UpgradeBlueprintImproverType) type, bp.CarId);
        return ImproversForCarCount.ContainsKey(pair) ? ImproversForCarCount[pair] : 0;
    }

    public bool HasWildCards()
    {
        // True when any wild card type has a nonzero count.
        return WildCardsCount.Any(pair => pair.Value != 0);
    }

    public List<MechanicInventoryFilter.FilterEntry> FilterBlueprints(MechanicInventoryFilter.FilterMode filter)
    {
        switch (filter)
        {
            case MechanicInventoryFilter.FilterMode.ByCar:
                // ByCar needs the player's current car so that its group can be listed first.
                return MechanicInventoryFilter.ApplyCar(this, settings.Profile.PlayerCars.CurrentCar.StockCar);
            case MechanicInventoryFilter.FilterMode.ByCategory:
                return MechanicInventoryFilter.ApplyCategory(this);
            case MechanicInventoryFilter.FilterMode.ByPlusPoints:
                return MechanicInventoryFilter.ApplyPlusPoints(this);
            default:
                // Any other mode value throws.
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Works in two passes: the first counts everything and gathers every blueprint, and the second
    /// filters those blueprints, because the improver counts must be complete before UpgradersForBp
    /// and RedrawersForBp can answer.
    /// </summary>
    public static MechanicInventory BuildArgs(EVTELIX.Settings settings)
    {
        var inventory = new MechanicInventory
        {
            settings = settings,
            BlueprintsWithAvailableImprover = new List<InventoryItem>(),
            WildCardsCount = new Dictionary<WildCardType, int>(),
            TotalImproversCount = new Dictionary<UpgradeBlueprintImproverType, int>(),
            OneWildCard = new Dictionary<WildCardType, InventoryItem>(),
            OneImproverForCar = new Dictionary<KeyValuePair<UpgradeBlueprintImproverType, int>, InventoryItem>(),
            ImproversForCarCount = new Dictionary<KeyValuePair<UpgradeBlueprintImproverType, int>, int>()
        };

        // Seeding every enum value lets the increments below read the current count without a
        // ContainsKey check.
        foreach (WildCardType type in Enum.GetValues(typeof(WildCardType)))
        {
            inventory.WildCardsCount[type] = 0;
            inventory.OneWildCard[type] = null;
        }

        foreach (UpgradeBlueprintImproverType type in Enum.GetValues(typeof(UpgradeBlueprintImproverType)))
        {
            inventory.TotalImproversCount[type] = 0;
        }

        foreach (var item in settings.Profile.InventoryItems)
        {
            // Each set section of an item is handled on its own, so one item can feed more than
            // one collection.
            if (item.__isset.upgradeBlueprint)
            {
                inventory.BlueprintsWithAvailableImprover.Add(item);
            }

            if (item.__isset.wildCard)
            {
                var type = item.WildCard.Type;

                inventory.WildCardsCount[type] = inventory.WildCardsCount[type] + 1;
                // Overwritten on every match, so the last matching item wins.
                inventory.OneWildCard[type] = item;
            }

            if (item.__isset.upgradeBlueprintImprover)
            {
                var improver = item.UpgradeBlueprintImprover;

                inventory.TotalImproversCount[improver.Type] = inventory.TotalImproversCount[improver.Type] + 1;

                var pair = new KeyValuePair<UpgradeBlueprintImproverType, int>(improver.Type, improver.CarId);

                inventory.OneImproverForCar[pair] = item;
                // Pairs are not pre-seeded, so the first occurrence starts the count at 1.
                inventory.ImproversForCarCount[pair] = inventory.ImproversForCarCount.ContainsKey(pair)
                    ? inventory.ImproversForCarCount[pair] + 1
                    : 1;
            }
        }

        // Copied before clearing so that the loop can walk the full candidate list.
        var bps = new List<InventoryItem>(inventory.BlueprintsWithAvailableImprover);

        inventory.BlueprintsWithAvailableImprover.Clear();
        
        foreach (var item in bps)
        {
            var inStock = settings.Profile.PlayerCars.HasStockCar(item.UpgradeBlueprint.CarId, -1);
            // Blueprints for cars the player does not own are dropped.
            if (!inStock)
                continue;

            // A blueprint is kept if either an upgrader or a redrawer exists for it; the else-if
            // stops the same item from being added twice.
            if (inventory.UpgradersForBp(item.UpgradeBlueprint) != 0)
                inventory.BlueprintsWithAvailableImprover.Add(item);
            else if (inventory.RedrawersForBp(item.UpgradeBlueprint) != 0)
                inventory.BlueprintsWithAvailableImprover.Add(item);
        }

        return inventory;
    }
}
