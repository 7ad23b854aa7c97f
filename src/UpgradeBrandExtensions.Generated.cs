/*
 * Maps an upgrade brand and its plus points to icon names. Blueprint icons append a suffix for the
 * unit to the brand icon.
 */
using EVTELIX.Network.Thrift.Model;

public static class UpgradeBrandExtensions
{
    public static string GetBlueprintBrandIcon(this UpgradeBrand brand, UpgradeBlueprint blueprint)
    {
        return GetBlueprintBrandIcon(brand, blueprint.PlusPoints);
    }

    public static string GetBlueprintBrandIcon(UpgradeBrand brand, int plusPoints)
    {
        // HANKOOK picks its icon by plus points 1 to 3, and any other count falls through to null.
        // TOYO ignores plus points.
        if (brand == UpgradeBrand.HANKOOK) {
            switch (plusPoints) {
                case 1:
                    return "hankook-v12-evo";
                case 2:
                    return "hankook-v12-evo2";
                case 3:
                    return "hankook-s1-evo";
            }
        } else if (brand == UpgradeBrand.TOYO) {
            return "toyo";
        }
        return null;
    }

    public static string GetBlueprintIcon(this UpgradeBrand brand, UpgradeBlueprint blueprint)
    {
        return GetBlueprintIcon(blueprint.Unit, blueprint.PlusPoints, brand);
    }

    public static string GetBlueprintIcon(UpgradeUnit unit, int plusPoints, UpgradeBrand brand)
    {
        // C# concatenation treats a null base as empty. So TOYO with UNIT_1 gives "toyo-width",
        // while HANKOOK with 4 plus points and UNIT_2 gives just "-height".
        var iconBase = GetBlueprintBrandIcon(brand, plusPoints);
        switch (unit) {
            case UpgradeUnit.UNIT_1:
                iconBase += "-width";
                break;
            case UpgradeUnit.UNIT_2:
                iconBase += "-height";
                break;
            case UpgradeUnit.UNIT_3:
                iconBase += "-compound";
                break;
        }
        // A unit other than the three listed leaves the brand icon unchanged, which may be null.
        return iconBase;
    }
}
