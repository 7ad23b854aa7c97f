/// <summary>
/// Stages of a real-time race, in the order a race goes through them; callers compare them.
/// </summary>
public enum RealtimeRaceState
{
    Empty,
    Loaded,
    Initialized,
    ReadyForRace,
    Precountdown,
    Countdown,
    Started,
    Finished,
}
