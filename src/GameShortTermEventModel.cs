/*
 * Turns a short-term leaderboard's final stats into an event model with no server event behind it,
 * so the result can be listed next to real events.
 */
using EVTELIX.Network.Thrift.Model;

public class GameShortTermEventModel : GameEventWithRestrictionsModel
{
    // A finished event known only from its final stats: completed and unraceable.
    public void SetFakeData(ShortTermLeaderboardStats shortTermStats)
    {
        // Falls back to the localized event type name when the stats carry no localized name.
        EventName = shortTermStats.EventLocalizedName != null ? shortTermStats.EventLocalizedName.ParseServerLocalization() : EventType.SHORT_TERM_LEADERBOARD.ToString().Localize();
        ErrorMessage = string.Empty;
        IsFake = true;
        EventId = shortTermStats.EventId;
        IsReady = false;
        IsLocked = false;
        IsCompleted = true;
        EventType = EventType.SHORT_TERM_LEADERBOARD;
        Distance = Distance.DISTANCE_0;
        DistanceString = Distance.Localize();
        IsReactionRace = false;
        IsHaveBet = false;
        IsStarted = false;
        EventRestrictions = new EventRestrictions();
        // Rank, top status and place prizes are copied straight from the stats.
        YourPosition = shortTermStats.Rank;
        IsInTop = shortTermStats.IsInTop();
        IsRaceable = false;
        PlacePrizes = shortTermStats.PlacePrizes;
    }
}
