/*
 * Shared base for events with entry restrictions and leaderboard times. It overrides the
 * specific-data hook to replace Distance, rebuild the restriction list and read the opponent and
 * player leaderboard entries from a valid race-prepare response. It falls back to zeros and the
 * short opponent game when those entries are missing. It also tightens IsRaceable after the main
 * data has set it.
 */
using EVTELIX.Network.Thrift.Model;

public abstract class GameEventWithRestrictionsModel : GameEventModel
{
    public EventRestrictions EventRestrictions { get; protected set; }
    public int YourPosition { get; protected set; }
    public int OpponentCarId { get; protected set; }
    public bool IsInTop { get; protected set; }
    public bool OpponentIsPlayer { get; protected set; }
    public float YourBestTime { get; protected set; }
    public float NextOpponentRival { get; protected set; }
    public Surface? Surface { get; private set; }

    protected override void UpdateSpecificData(GameEvent gameEvent)
    {
        bool hasRestriction = false;

        // Overwrites the Distance already set from gameEvent.Distance in the main update.
        Distance = gameEvent.ThriftDistance;

        EventRestrictions = new EventRestrictions();

        var gameEventRestrictions = gameEvent.Restrictions;
        if (gameEventRestrictions != null)
        {
            var restrictionErrorCodes = gameEvent.RestrictionErrorCodes;
            // Error codes are read only when restrictions exist, and any code at all makes the
            // event unraceable below.
            hasRestriction = restrictionErrorCodes.Count > 0;
            EventRestrictions.FillRestrictions(restrictionErrorCodes, gameEventRestrictions, this.Settings);
        }

        if (gameEvent.IsRacePrepareResponseValid() && gameEvent.RacePrepareResponse.__isset.opponentLeaderboardEntry)
        {
            OpponentIsPlayer = gameEvent.RacePrepareResponse.OpponentLeaderboardEntry.UserId == this.Settings.Profile.Id;
            OpponentCarId = gameEvent.RacePrepareResponse.OpponentLeaderboardEntry.CarId;
            // Milliseconds become seconds, so 12345 becomes 12.345.
            NextOpponentRival = gameEvent.RacePrepareResponse.OpponentLeaderboardEntry.TimeInMillis / 1000f;
        }
        else
        {
            OpponentIsPlayer = false;
            var shortGame = gameEvent.GetShortOpponentGame();
            // The car ID is 0 unless the short game, its opponent car and that car's ID are all
            // present.
            var carId = shortGame != null && shortGame.__isset.opponentCar && shortGame.OpponentCar.__isset.carId ? shortGame.OpponentCar.CarId : 0;
            OpponentCarId = carId;
            NextOpponentRival = 0f;
        }

        if (gameEvent.IsRacePrepareResponseValid() && gameEvent.RacePrepareResponse.__isset.playerLeaderboardEntry)
        {
            YourBestTime = gameEvent.RacePrepareResponse.PlayerLeaderboardEntry.TimeInMillis / 1000f;
            YourPosition = gameEvent.RacePrepareResponse.PlayerLeaderboardEntry.Rank;
        }
        else
        {
            YourBestTime = 0;
            YourPosition = 0;
        }

        // Never raises the value from the main update; it can only turn it off when restriction
        // errors exist.
        IsRaceable = !hasRestriction && gameEvent.IsRaceable;
        PlacePrizes = gameEvent.PlacePrizes;

        Surface = gameEvent.Surface;
    }
}
