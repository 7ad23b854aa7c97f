using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using Thrift.Collections;

// What a profile has unlocked. The profile sends its unlocked content as a bit set (bit n of byte
// n / 8 for the content of value n); the set here is a copy, so changing it leaves the source alone.
public class Locks
{
    public readonly THashSet<UnlockableContent> UnlockedContent = new THashSet<UnlockableContent>();

    public Locks(byte[] unlockedContent, Settings settings)
    {
        Settings = settings;
        if (unlockedContent == null)
        {
            return;
        }
        for (int i = 0; i < unlockedContent.Length * 8; i++)
        {
            if ((unlockedContent[i / 8] & (1 << (i % 8))) != 0 && Enum.IsDefined(typeof(UnlockableContent), i))
            {
                UnlockedContent.Add((UnlockableContent)i);
            }
        }
    }

    public Settings Settings { get; private set; }

    public bool IsUnlocked(UnlockableContent content)
    {
        return UnlockedContent.Contains(content);
    }

    // The UPGRADE_ contents follow the order of UpgradeCategory.
    public bool IsUnlockedUpgrade(UpgradeCategory category)
    {
        return IsUnlocked(UnlockableContent.UPGRADE_ENGINE + (int)category);
    }

    // A car needs its tier and its class in that tier, where such an unlock exists.
    public bool IsCarUnlocked(EVTELIX.Cars.Car car)
    {
        return IsCarUnlocked(car.CarClassTier);
    }

    public bool IsCarUnlocked(CarClassTier classTier)
    {
        UnlockableContent content;
        if (Enum.TryParse("TIER_" + classTier.Tier, out content) && !IsUnlocked(content))
        {
            return false;
        }
        var classContent = "CAR_CLASS_" + classTier.Tier.ToString().Substring(0, 1) + "_" + classTier.CarClass;
        return !Enum.TryParse(classContent, out content) || IsUnlocked(content);
    }

    // Assets marked BuyingUnlockable can be bought only once the profile has them unlocked for purchase.
    public bool IsPurchaseForbidden(CustomizationAsset asset)
    {
        var profile = Settings.Profile;
        return asset.BuyingUnlockable && (profile == null || !profile.CustomizationAssetsUnlockedForPurchase.Contains(asset.Id));
    }

    public bool IsPurchaseForbiddenByAchievementLevel(CustomizationAsset asset)
    {
        var profile = Settings.Profile;
        if (profile == null)
        {
            return false;
        }
        var levels = Settings.Config.CustomizationAssetsUnlocksByAchievementLevels(profile.AchievementLevelVersion);
        return levels != null && levels.ContainsKey(asset.Id) && profile.AchievementLevel < levels[asset.Id];
    }
}
