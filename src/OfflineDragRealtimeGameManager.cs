using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

// Realtime races are answered locally: the entry fee and prize are the ones a test set with
// SetBetResponse, and the faster finish wins.
public class OfflineDragRealtimeGameManager : DragRealtimeGameManager
{
    [Inject]
    private Settings settings;
    [Inject]
    private OfflineModeManager offlineModeManager;

    // Offline prices are 0, so is the entry fee until a test sets one.
    private RealtimeBet entryFee = new RealtimeBet { Cash = 0, Gold = 0 };
    private RealtimeBet prizeWon;

    public void SetBetResponse(RealtimeBetState state, RealtimeBetRaiseState? cashRaiseState, RealtimeBetRaiseState? goldRaiseState,
        RealtimeBet bank, RealtimeBet raiseBet, RealtimeBet callBet, RealtimeBet playerTotal, RealtimeBet prizeWon, RealtimeBet entryFee, RealtimeBet bankFee)
    {
        this.entryFee = entryFee;
        this.prizeWon = prizeWon;
    }

    public override void SendRealtimeStatusRequest(Action<SimpleRealtimeStatusResponse> onSuccess, Action onFailure)
    {
        var response = new SimpleRealtimeStatusResponse { Distance = Distance.DISTANCE_1_4, PlayersOnline = 1 };
        if (entryFee != null)
        {
            response.BetEntryFee = entryFee;
        }
        onSuccess.Fire(response);
    }

    public override void SendStartRequest(Action<SimpleRealtimeRaceStartResponse> onSuccess, Action onFailure)
    {
        if (entryFee != null)
        {
            settings.Profile.Funds -= entryFee.Cash;
            settings.Profile.PremiumFunds -= entryFee.Gold;
        }
        onSuccess.Fire(new SimpleRealtimeRaceStartResponse());
    }

    public override void SendEngineStalled(Action<SimpleRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        onSuccess.Fire(new SimpleRealtimeRaceEndResponse { Result = CreateResult(null, false) });
    }

    public override void SendRaceEndRequest(RaceDetails details, bool opponentDisconnected, Action<SimpleRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        var opponentDetails = SearchResponse.Race.Opponent.RaceDetails;
        var win = !details.Dnf && (opponentDisconnected || opponentDetails == null || !opponentDetails.__isset.raceTime || details.RaceTime <= opponentDetails.RaceTime);
        onSuccess.Fire(new SimpleRealtimeRaceEndResponse { Result = CreateResult(details, win) });
    }

    private SimpleRealtimeResult CreateResult(RaceDetails details, bool win)
    {
        var playerCar = settings.Profile.PlayerCars.CurrentCar;
        var awards = win ? offlineModeManager.CreateRaceAwards(playerCar) : new RaceAwards();
        if (win && prizeWon != null)
        {
            awards.TotalFunds = prizeWon.Cash;
        }
        settings.Profile.Funds += awards.TotalFunds;
        var result = new SimpleRealtimeResult { Win = win, Awards = awards, OpponentRaceDetails = SearchResponse.Race.Opponent.RaceDetails };
        if (details != null)
        {
            result.RaceDetails = details;
        }
        return result;
    }
}
