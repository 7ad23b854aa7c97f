using System;
using EVTELIX.Network.Thrift.Model;

// Offline the search always finds a bot made by the offline mode.
public class OfflineDragSearchOpponentManager : DragSearchOpponentManager
{
    [Inject]
    private DragRealtimeGameManager realtimeGameManager;
    [Inject]
    private OfflineModeManager offlineModeManager;

    protected override void Search(Action<OpponentGame, string, bool> onFound, Action onFailure)
    {
        var opponent = offlineModeManager.CreateOpponentGame();
        // The offline details time the bot's launch from a reaction race's light; this drag race's
        // light is at DragRace.START_TICK, so the launch moves with it.
        opponent.RaceDetails.StartTick += DragRace.START_TICK - opponent.RaceDetails.RaceStartTick;
        var race = new RealtimeRace
        {
            Token = "offline",
            Opponent = opponent,
            Distance = Distance.DISTANCE_1_4,
            RaceTrack = RaceTrack.AmsterdamDay,
            Bot = true
        };
        realtimeGameManager.SearchResponse = new SimpleRealtimeSearchOpponentResponse { Race = race };
        onFound(race.Opponent, race.Token, race.Bot);
    }
}
