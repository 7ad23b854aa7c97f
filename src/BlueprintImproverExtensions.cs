using EVTELIX.Network.Thrift.Model;

// The improvers a blueprint takes by its plus points: blue and yellow can be upgraded a step,
// blue, yellow and black redrawn; white takes none.
public static class BlueprintImproverExtensions
{
    public static UpgradeBlueprintImproverType? GetBpUpgradeType(this UpgradeBlueprint bp)
    {
        switch (bp.PlusPoints)
        {
            case 1: return UpgradeBlueprintImproverType.UPGRADE_1;
            case 2: return UpgradeBlueprintImproverType.UPGRADE_2;
            default: return null;
        }
    }

    public static UpgradeBlueprintImproverType? GetBpRedrawType(this UpgradeBlueprint bp)
    {
        switch (bp.PlusPoints)
        {
            case 1: return UpgradeBlueprintImproverType.MODIFY_1;
            case 2: return UpgradeBlueprintImproverType.MODIFY_2;
            case 3: return UpgradeBlueprintImproverType.MODIFY_3;
            default: return null;
        }
    }
}
