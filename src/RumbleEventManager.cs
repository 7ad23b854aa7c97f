using EVTELIX;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// The rumble event runs once it is unlocked and the server has sent its sets (kept in the
/// session, like the rumble the player is in).
/// </summary>
public class RumbleEventManager
{
    public class RumbleInfo
    {
        public Rumble Rumble;
        public RumbleState State;
    }

    [Inject]
    protected Settings settings;

    public virtual bool IsActive()
    {
        return IsUnlocked() && settings.Profile.Session.RumbleSets != null;
    }

    protected bool IsUnlocked()
    {
        return settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_RUMBLE);
    }
}
