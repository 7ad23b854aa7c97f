public static class GameEventExtensions
{
    // The event, its cached replies and why its prepare reply does or does not count, for the log.
    public static string Dump(this GameEvent gameEvent)
    {
        return "GameEvent " + gameEvent
            + "\nRacePrepareResponse: " + gameEvent.RacePrepareResponse
            + "\nRaceStartResponse: " + gameEvent.RaceStartResponse
            + "\nRaceEndResponse: " + gameEvent.RaceEndResponse
            + "\n" + gameEvent.GetPrepareValidnessLogString();
    }
}
