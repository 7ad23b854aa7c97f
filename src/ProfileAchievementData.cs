using EVTELIX.Network.Thrift.Model;

/// <summary>
/// One level of an achievement as the profile's achievement list shows it. Value is the level's
/// key in the config (an index or an event type), null where the key is negative.
/// </summary>
public class ProfileAchievementData
{
    public AchievementType Type;
    public int? Value;
    public int Points;
    public string AchievementSpriteName;
}
