/*
 * Asks the server for a realtime drift opponent and passes the result to the shared
 * DriftRealtimeGameManager.
 */
using System;
using EVTELIX.Network.Thrift.Model;

public class DriftSearchOpponentManager : AbstractSearchOpponentManager
{
    [Inject]
    private DriftRealtimeGameManager realtimeGameManager;

    protected override void Search(Action<OpponentGame, string, bool> onFound, Action onFailure)
    {
        Client.SendWithoutLock(Operation.DRIFT_REALTIME_SEARCH_OPPONENT, new RealtimeSearchOpponentRequest(), delegate(DriftRealtimeSearchOpponentResponse response)
        {
            // This must come before onFound, so the race token is already set on the game manager
            // when the found handler runs.
            realtimeGameManager.SearchResponse = response;
            onFound(response.Race.Opponent, response.Race.Token, false);
        }, e =>
        {
            onFailure();
            return true;
        });
    }
}
