using EVTELIX.Network.Thrift.Model;

public static class TeamBonusTypeExtensions
{
    // The description holds {0} for the signed percent of a variant, e.g. "labelTeamBoosterDescription_CREW_COOLDOWN".
    public static string GetDescription(this TeamBonusType type)
    {
        return ("labelTeamBoosterDescription_" + type).Localize();
    }

    // Booster icons are named after the type, e.g. "TeamBooster-BLUEPRINT_DROP".
    public static string GetIconName(this TeamBonusType type)
    {
        return "TeamBooster-" + type;
    }
}
