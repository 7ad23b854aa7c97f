using System;

// Server time (UTC). The offline mode replaces it with its own clock.
public class TimeManager
{
    public virtual DateTime Time
    {
        get { return DateTime.UtcNow; }
    }
}
