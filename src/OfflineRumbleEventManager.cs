/// <summary>
/// Offline there are no rumble sets to wait for: the event runs once it is unlocked and the offline
/// config carries a rumble config.
/// </summary>
public class OfflineRumbleEventManager : RumbleEventManager
{
    public override bool IsActive()
    {
        return IsUnlocked() && settings.Config.RumbleConfig != null;
    }
}
