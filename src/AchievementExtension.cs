using EVTELIX.Network.Thrift.Model;

public static class AchievementExtension
{
    // An achievement without a tracked maximum is complete once the profile holds it.
    public static bool IsCompleted(this Achievement achievement)
    {
        return achievement.MaxProgress <= 0 || achievement.Progress >= achievement.MaxProgress;
    }

    public static bool IsNewAndCompleted(this Achievement achievement)
    {
        return achievement.IsNew && achievement.IsCompleted();
    }

    // For example CAR_FIRST_OF_BRAND value 3 gives "achievement_car_first_of_brand_3_name".
    public static string LocalizationKey(AchievementType type, int? value, string suffix = "name")
    {
        var key = "achievement_" + type.ToString().ToLowerInvariant();
        if (value.HasValue)
        {
            key += "_" + value.Value;
        }
        return key + "_" + suffix;
    }

    // The cup shows what an achievement is worth: bronze below 20 points, silver below 50, gold
    // from 50 on.
    public static string GetAchievementSprite(this int points)
    {
        if (points < 20)
        {
            return "AchievementCupBronze";
        }
        return points < 50 ? "AchievementCupSilver" : "AchievementCupGold";
    }
}
