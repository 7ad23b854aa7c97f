/*
 * Holds the race matched by the opponent search and makes the server calls of a realtime drift
 * race: starting it, placing bets and ending it. Setting SearchResponse also sets the inherited
 * Token, which the start and end requests carry. So the search response must be stored before
 * those requests are sent.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class DriftRealtimeGameManager : AbstractRealtimeGameManager
{
    // Kept from the realtime race for its replay.
    public List<DriftTickData> playerTicksData;
    public List<DriftTickData> opponentTicksData;

    private DriftRealtimeSearchOpponentResponse searchResponse;

    public DriftRealtimeSearchOpponentResponse SearchResponse
    {
        get { return searchResponse; }
        set
        {
            searchResponse = value;
            // A null response, or a response without a race, clears Token to null rather than
            // keeping the old race's token.
            Token = (value != null && value.Race != null) ? value.Race.Token : null;
        }
    }

    public override void StartRace()
    {
        // Requires SearchResponse and its Race to be set. The realtime race screen is loaded with
        // the race track the match response gave.
        UIManager.LoadRace<RealtimeDriftRace>(searchResponse.Race.RaceTrack);
    }

    public override void SendBetRequest(RealtimeBetRequestType type, Action<RealtimeBetResponse> onSuccess, Action onFailure)
    {
        SendBet(Operation.DRIFT_REALTIME_BET, type, onSuccess, onFailure);
    }

    public virtual void SendStartRequest(Action<DriftRealtimeRaceStartResponse> onSuccess, Action onFailure)
    {
        // Token comes from the last SearchResponse assigned.
        RealtimeRaceStartRequest request = new RealtimeRaceStartRequest { Token = Token };
        Client.SendWithoutLock(Operation.DRIFT_REALTIME_RACE_START, request, onSuccess, e =>
        {
            onFailure.Fire();
            return false;
        });
    }

    /// <summary>
    /// Unlike the start request, the failure callback here receives the exception.
    /// </summary>
    public virtual void SendRaceEndRequest(DriftRaceDetails details, bool opponentDisconnected, Action<DriftRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        // The opponentDisconnected flag travels with the race details, so the server learns how
        // the race ended.
        DriftRealtimeRaceEndRequest request = new DriftRealtimeRaceEndRequest { Token = Token, RaceDetails = details, OpponentDisconnected = opponentDisconnected };
        Client.SendWithoutLock(Operation.DRIFT_REALTIME_RACE_END, request, onSuccess, e =>
        {
            onFailure.Fire(e);
            return true;
        });
    }
}
