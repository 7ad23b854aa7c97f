/*
 * Handles the client side of a one-on-one realtime drag race. The search result is stored in
 * SearchResponse, whose setter also copies the race token. StartRace loads the race track from
 * that result, and the status, start, bet and end requests then go to the server. Engine-stalled
 * and normal race-end reports share one end operation and one failure path through SendEnd.
 */
using System;
using EVTELIX.Network.Thrift.Model;

public class DragRealtimeGameManager : AbstractRealtimeGameManager
{
    private SimpleRealtimeSearchOpponentResponse searchResponse;

    public SimpleRealtimeSearchOpponentResponse SearchResponse
    {
        get { return searchResponse; }
        set
        {
            // The token always follows the response and becomes null when there is no response or
            // race.
            searchResponse = value;
            Token = (value != null && value.Race != null) ? value.Race.Token : null;
        }
    }

    // A bot race has no opponent on the line; its car is driven locally.
    public bool BotRace
    {
        get { return searchResponse != null && searchResponse.Race != null && searchResponse.Race.Bot; }
    }

    public override void StartRace()
    {
        // Needs a SearchResponse with a Race; without one the dereference throws.
        UIManager.LoadRace<RaceRealTime>(searchResponse.Race.RaceTrack);
    }

    public override void SendBetRequest(RealtimeBetRequestType type, Action<RealtimeBetResponse> onSuccess, Action onFailure)
    {
        SendBet(Operation.REALTIME_BET, type, onSuccess, onFailure);
    }

    public virtual void SendRealtimeStatusRequest(Action<SimpleRealtimeStatusResponse> onSuccess, Action onFailure)
    {
        // The failure callback gets no exception details.
        Client.Send(Operation.REALTIME_SIMPLE_STATUS, new SimpleRealtimeStatusRequest(), onSuccess, e => onFailure.Fire());
    }

    public virtual void SendStartRequest(Action<SimpleRealtimeRaceStartResponse> onSuccess, Action onFailure)
    {
        RealtimeRaceStartRequest request = new RealtimeRaceStartRequest { Token = Token };
        // The start request carries only the token. Its failure handler returns false, while
        // SendEnd's handler returns true.
        Client.SendWithoutLock(Operation.REALTIME_SIMPLE_RACE_START, request, onSuccess, e =>
        {
            onFailure.Fire();
            return false;
        });
    }

    public virtual void SendEngineStalled(Action<SimpleRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        // A stalled engine is reported through the same end operation as a finished race, with no
        // race details.
        SendEnd(new SimpleRealtimeRaceEndRequest { Token = Token, EngineStalled = true }, onSuccess, onFailure);
    }

    public virtual void SendRaceEndRequest(RaceDetails details, bool opponentDisconnected, Action<SimpleRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        SendEnd(new SimpleRealtimeRaceEndRequest { Token = Token, RaceDetails = details, OpponentDisconnected = opponentDisconnected }, onSuccess, onFailure);
    }

    private void SendEnd(SimpleRealtimeRaceEndRequest request, Action<SimpleRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        Client.SendWithoutLock(Operation.REALTIME_SIMPLE_RACE_END, request, onSuccess, e =>
        {
            onFailure.Fire(e);
            return true;
        });
    }
}
