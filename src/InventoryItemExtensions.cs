using EVTELIX.Network.Thrift.Model;

// What an inventory item holds. Improvers of the UPGRADE types raise a blueprint's plus points
// (upgraders); the MODIFY types redraw it (redrawers).
public static class InventoryItemExtensions
{
    public static bool IsBlueprint(this InventoryItem item)
    {
        return item.__isset.upgradeBlueprint;
    }

    public static bool IsWildCard(this InventoryItem item)
    {
        return item.__isset.wildCard;
    }

    public static bool IsUpgrader(this InventoryItem item)
    {
        return item.__isset.upgradeBlueprintImprover
            && (item.UpgradeBlueprintImprover.Type == UpgradeBlueprintImproverType.UPGRADE_1
                || item.UpgradeBlueprintImprover.Type == UpgradeBlueprintImproverType.UPGRADE_2);
    }

    public static bool IsRedrawer(this InventoryItem item)
    {
        return item.__isset.upgradeBlueprintImprover && !item.IsUpgrader();
    }
}
