using EVTELIX.Network.Thrift.Model;

// An improver's stars are the blueprint plus points it serves: UPGRADE_n and MODIFY_n take n.
public static class UpgradeBlueprintImproverExtensions
{
    public static int GetImproverStars(this UpgradeBlueprintImprover improver)
    {
        switch (improver.Type)
        {
            case UpgradeBlueprintImproverType.UPGRADE_1:
            case UpgradeBlueprintImproverType.MODIFY_1:
                return 1;
            case UpgradeBlueprintImproverType.UPGRADE_2:
            case UpgradeBlueprintImproverType.MODIFY_2:
                return 2;
            case UpgradeBlueprintImproverType.MODIFY_3:
                return 3;
            default:
                return 0;
        }
    }
}
