using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Random = UnityEngine.Random;

public static class LocalizationExtensions
{
    public static string Localize(this string key)
    {
        return Localization.Get(key);
    }

    // Enum values are keyed by their name, as callers do with EventType.ToString().Localize().
    public static string Localize(this Enum value)
    {
        return value.ToString().Localize();
    }

    public static string Localize(this string key, params object[] args)
    {
        return string.Format(Localization.Get(key), args);
    }

    // Keys prefix0, prefix1 … without gaps; one of them is picked at random.
    public static string LocalizeByPrefix(string prefix)
    {
        int count = 0;
        while (Localization.Exists(prefix + count))
        {
            count++;
        }
        return Localization.Get(prefix + Random.Range(0, count));
    }

    public static string GetUpgradeUnitName(this UpgradeCategory category, UpgradeUnit unit, bool withCategory)
    {
        var unitName = ("upgradeUnit_" + category + "_" + unit).Localize();
        return withCategory ? ("upgradeCategory_" + category).Localize() + " " + unitName : unitName;
    }

    public static string GetSpriteName(this Distance distance)
    {
        return distance.ToString();
    }
}
