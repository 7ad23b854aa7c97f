using System;
using System.Globalization;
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

    public static bool IsLocalizationKeyExists(this string key)
    {
        return Localization.Exists(key);
    }

    // Seconds with a fixed number of decimals, e.g. 12.345 s; the unit comes from "labelSec".
    public static string ToLocalizedSec(this float seconds, int decimals = 3, bool withUnit = true)
    {
        var text = seconds.ToString("F" + decimals, CultureInfo.InvariantCulture);
        return withUnit ? text + " " + (Localization.Exists("labelSec") ? "labelSec".Localize() : "s") : text;
    }

    // Month 1..12 from the keys labelMonth1..labelMonth12, else its English name.
    public static string ToLocalizedMonth(this int month)
    {
        var key = "labelMonth" + month;
        return Localization.Exists(key) ? key.Localize() : CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month);
    }

    // The unlock hint names the career stage and race, counted from 1, where the content unlocks.
    public static string LocalizeUnlockMessage(this EVTELIX.Settings settings, string key, UnlockableContent content)
    {
        System.Collections.Generic.KeyValuePair<int, int> stageRace;
        if (settings.CareerUnlocks != null && settings.CareerUnlocks.TryGetValue(content, out stageRace))
        {
            return key.Localize(stageRace.Key + 1, stageRace.Value + 1);
        }
        return key.Localize();
    }
}
