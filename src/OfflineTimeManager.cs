using System;

// Offline mode has no server to correct the clock by, so the device's UTC clock is the time.
public class OfflineTimeManager : TimeManager
{
    public override DateTime Time
    {
        get { return DateTime.UtcNow; }
    }
}
