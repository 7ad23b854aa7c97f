/*
 * Runs the drag opponent search against the server for the base search manager. On success it
 * stores the whole response in the realtime game manager first, so the race token and bot flag are
 * set before onFound starts anything. It then passes the opponent, token and bot flag on.
 */
using System;
using EVTELIX.Network.Thrift.Model;

public class DragSearchOpponentManager : AbstractSearchOpponentManager
{
    [Inject]
    private DragRealtimeGameManager realtimeGameManager;

    protected override void Search(Action<OpponentGame, string, bool> onFound, Action onFailure)
    {
        Client.SendWithoutLock(Operation.REALTIME_SIMPLE_SEARCH_OPPONENT, new RealtimeSearchOpponentRequest(), delegate(SimpleRealtimeSearchOpponentResponse response)
        {
            realtimeGameManager.SearchResponse = response;
            onFound(response.Race.Opponent, response.Race.Token, response.Race.Bot);
        }, e =>
        {
            onFailure();
            return true;
        });
    }
}
