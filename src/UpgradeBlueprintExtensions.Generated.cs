/*
 * Builds icon names for upgrade blueprints. A branded icon comes from UpgradeBrandExtensions when
 * a brand applies. Otherwise the name has the form "c{category}p{unit}" using the enums' numeric
 * values.
 */
using EVTELIX.Network.Thrift.Model;

public static class UpgradeBlueprintExtensions
{
    public static string GetIcon(this UpgradeBlueprint blueprint)
    {
        // Falls back to the unbranded icon when no brand is set or the brand lookup returns null.
        var result = (blueprint.__isset.brand ? blueprint.Brand.GetBlueprintIcon(blueprint) : null)
            ?? GetUnbrandedIcon(blueprint.Category, blueprint.Unit);
        return result;
    }

    public static string GetIcon(this UpgradeCategory category, UpgradeUnit unit, int plusPoints, UpgradeBrand brand)
    {
        // A brand value of 0 or below is treated as unbranded.
        var result = (brand > 0 ? UpgradeBrandExtensions.GetBlueprintIcon(unit, plusPoints, brand)
            : GetUnbrandedIcon(category, unit));
        return result;
    }

    public static string GetUnbrandedIcon(UpgradeCategory category, UpgradeUnit unit)
    {
        // For example, category 2 and unit 3 give "c2p3".
        return "c" + ((int)category) + "p" + (int)unit;
    }

    public static string GetBrandIcon(this UpgradeBlueprint blueprint)
    {
        return blueprint.__isset.brand ? blueprint.Brand.GetBlueprintBrandIcon(blueprint) : null;
    }

    public static string GetBrandIcon(UpgradeBrand brand, int plusPoints)
    {
        return (brand > 0 ? UpgradeBrandExtensions.GetBlueprintBrandIcon(brand, plusPoints) : null);
    }

    public static string GetIcon(this SuspensionTuningUpgrade upgrade)
    {
        // Uses the fixed category prefix 7 with the tuning type's number, for example "c7p1" for
        // type 1.
        return "c7p" + ((int)upgrade.Type);
    }
}
