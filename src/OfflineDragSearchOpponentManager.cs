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
        var race = new RealtimeRace
        {
            Token = "offline",
            Opponent = offlineModeManager.CreateOpponentGame(),
            Distance = Distance.DISTANCE_1_4,
            RaceTrack = RaceTrack.AmsterdamDay,
            Bot = true
        };
        realtimeGameManager.SearchResponse = new SimpleRealtimeSearchOpponentResponse { Race = race };
        onFound(race.Opponent, race.Token, race.Bot);
    }
}
