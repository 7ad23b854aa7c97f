/*
 * Plays the realtime bet race offline. SendBetRequest returns a fixed test response once
 * SetBetResponse has run; otherwise it drives a local bot round, keyed to the current Token,
 * through raise, call and fold. SendStartRequest charges the entry fee, and SendRaceEndRequest
 * decides the winner by race time and pays the bank through CreateResult. Funds leave and return
 * to the shared profile at each step.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

// Realtime races are answered locally: the bet round is the one a test set with SetBetResponse,
// else the bot's round played from the offline profile; the faster finish wins.
public class OfflineDragRealtimeGameManager : DragRealtimeGameManager
{
    [Inject]
    private Settings settings;
    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;

    // The entry fee of a test's bet response; else the realtime status's.
    private RealtimeBet entryFee;
    /// <summary>
    /// Set by SetBetResponse or by the bot's call, and paid out by CreateResult on a win.
    /// </summary>
    private RealtimeBet prizeWon;
    /// <summary>
    /// Once this is set, every bet request gets this same object and the bot round never runs.
    /// </summary>
    private RealtimeBetResponse betResponse;
    private RealtimeBetResponse botRound;
    /// <summary>
    /// The Token the bot round was started for; a new Token starts a fresh round.
    /// </summary>
    private string botRoundToken;
    private bool botRaised;

    public void SetBetResponse(RealtimeBetState state, RealtimeBetRaiseState? cashRaiseState, RealtimeBetRaiseState? goldRaiseState,
        RealtimeBet bank, RealtimeBet raiseBet, RealtimeBet callBet, RealtimeBet playerTotal, RealtimeBet prizeWon, RealtimeBet entryFee, RealtimeBet bankFee)
    {
        this.entryFee = entryFee;
        this.prizeWon = prizeWon;
        betResponse = new RealtimeBetResponse { State = state, Bank = bank, RaiseBet = raiseBet, CallBet = callBet, PlayerTotal = playerTotal, PrizeWon = prizeWon, EntryFee = entryFee, BankFee = bankFee };
        if (cashRaiseState != null)
        {
            betResponse.CashRaiseState = cashRaiseState.Value;
        }
        if (goldRaiseState != null)
        {
            betResponse.GoldRaiseState = goldRaiseState.Value;
        }
    }

    public override void SendBetRequest(RealtimeBetRequestType type, Action<RealtimeBetResponse> onSuccess, Action onFailure)
    {
        onSuccess.Fire(betResponse ?? PlayBotRound(type));
    }

    // The bot's round: the raise is the entry fee in each currency; the bot raises back once on the
    // player's first raise and calls after that. Each bet leaves the profile at once.
    private RealtimeBetResponse PlayBotRound(RealtimeBetRequestType type)
    {
        if (botRound == null || botRoundToken != Token)
        {
            botRoundToken = Token;
            botRaised = false;
            var fee = EntryFee;
            // With an entry fee of 100 cash and 2 gold, the round starts with a bank of 200 and 4,
            // a raise of 100 and 2 and a player total of 100 and 2. The fee itself is taken from
            // the profile only by SendStartRequest.
            botRound = new RealtimeBetResponse
            {
                State = RealtimeBetState.PLAYER_TURN,
                Bank = new RealtimeBet { Cash = fee.Cash * 2, Gold = fee.Gold * 2 },
                RaiseBet = new RealtimeBet { Cash = fee.Cash, Gold = fee.Gold },
                PlayerTotal = new RealtimeBet { Cash = fee.Cash, Gold = fee.Gold },
                EntryFee = fee,
                BankFee = new RealtimeBet()
            };
        }
        var round = botRound;
        var playerTurn = round.State == RealtimeBetState.PLAYER_TURN || round.State == RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED;
        if (playerTurn && (type == RealtimeBetRequestType.RAISE_CASH || type == RealtimeBetRequestType.RAISE_GOLD))
        {
            var gold = type == RealtimeBetRequestType.RAISE_GOLD;
            var call = round.CallBet ?? new RealtimeBet();
            // The player pays what the bot's raise left owing plus one raise in the chosen
            // currency: with 100 cash owing, a cash raise of 100 bets 200.
            var bet = new RealtimeBet { Cash = call.Cash + (gold ? 0 : round.RaiseBet.Cash), Gold = call.Gold + (gold ? round.RaiseBet.Gold : 0) };
            // If the player cannot afford the bet, the round comes back unchanged.
            if (PlaceBet(round, bet))
            {
                if (botRaised)
                {
                    // After its one raise, the bot calls, adding the player's whole bet to the
                    // bank again.
                    Call(round, bet);
                }
                else
                {
                    botRaised = true;
                    // The bot's raise goes into the bank and becomes the CallBet the player owes.
                    var botBet = new RealtimeBet { Cash = gold ? 0 : round.RaiseBet.Cash, Gold = gold ? round.RaiseBet.Gold : 0 };
                    AddTo(round.Bank, botBet);
                    round.CallBet = botBet;
                    round.State = RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED;
                }
            }
        }
        else if (playerTurn && type == RealtimeBetRequestType.CALL)
        {
            // With nothing owed, the call starts the race at no cost.
            if (round.CallBet == null || PlaceBet(round, round.CallBet))
            {
                Call(round, null);
            }
        }
        else if (playerTurn && type == RealtimeBetRequestType.FOLD)
        {
            // Folding only changes the state; nothing is returned to the player.
            round.State = RealtimeBetState.PLAYER_FOLDED;
        }
        // Request types that do not fit the state leave the round as it was; the raise states are
        // refreshed only while it is still the player's turn.
        if (round.State == RealtimeBetState.PLAYER_TURN || round.State == RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED)
        {
            var call = round.CallBet ?? new RealtimeBet();
            // A raise is possible when funds cover the amount owed plus a raise: 150 cash against
            // 100 owed and a raise of 100 gives PLAYER_HAS_NO_MONEY.
            round.CashRaiseState = settings.Profile.Funds >= call.Cash + round.RaiseBet.Cash ? RealtimeBetRaiseState.RAISE_POSSIBLE : RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY;
            round.GoldRaiseState = settings.Profile.PremiumFunds >= call.Gold + round.RaiseBet.Gold ? RealtimeBetRaiseState.RAISE_POSSIBLE : RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY;
        }
        return round;
    }

    private bool PlaceBet(RealtimeBetResponse round, RealtimeBet bet)
    {
        // Both currencies are checked before either is taken, so a failed bet changes nothing.
        if (settings.Profile.Funds < bet.Cash || settings.Profile.PremiumFunds < bet.Gold)
        {
            return false;
        }
        settings.Profile.Funds -= bet.Cash;
        settings.Profile.PremiumFunds -= bet.Gold;
        AddTo(round.Bank, bet);
        AddTo(round.PlayerTotal, bet);
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        return true;
    }

    // The bot calls: the race is for the bank, less the bank's fee.
    private void Call(RealtimeBetResponse round, RealtimeBet bet)
    {
        if (bet != null)
        {
            AddTo(round.Bank, bet);
        }
        round.CallBet = null;
        round.State = RealtimeBetState.START_RACE;
        // Traced: a bank of 200 becomes 300 after a player raise of 100, 400 after the bot's raise
        // and 500 after the player's call. The bot round's BankFee is empty, so the prize is 500
        // cash.
        round.PrizeWon = new RealtimeBet { Cash = round.Bank.Cash - round.BankFee.Cash, Gold = round.Bank.Gold - round.BankFee.Gold };
        prizeWon = round.PrizeWon;
    }

    private static void AddTo(RealtimeBet sum, RealtimeBet bet)
    {
        sum.Cash += bet.Cash;
        sum.Gold += bet.Gold;
    }

    // The realtime status is the one the offline game event manager keeps on the car's bet event.
    private SimpleRealtimeStatusResponse Status
    {
        get { return settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.REALTIME_BET).RealtimeStatusResponse; }
    }

    private RealtimeBet EntryFee
    {
        get { return entryFee ?? Status.BetEntryFee; }
    }

    public override void SendRealtimeStatusRequest(Action<SimpleRealtimeStatusResponse> onSuccess, Action onFailure)
    {
        onSuccess.Fire(Status);
    }

    public override void SendStartRequest(Action<SimpleRealtimeRaceStartResponse> onSuccess, Action onFailure)
    {
        // The entry fee leaves the profile as the race starts, separately from the bets.
        settings.Profile.Funds -= EntryFee.Cash;
        settings.Profile.PremiumFunds -= EntryFee.Gold;
        onSuccess.Fire(new SimpleRealtimeRaceStartResponse());
    }

    public override void SendEngineStalled(Action<SimpleRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        // A stalled engine counts as a loss with no race details.
        onSuccess.Fire(new SimpleRealtimeRaceEndResponse { Result = CreateResult(null, false) });
    }

    public override void SendRaceEndRequest(RaceDetails details, bool opponentDisconnected, Action<SimpleRealtimeRaceEndResponse> onSuccess, Action<Exception> onFailure)
    {
        var opponentDetails = SearchResponse.Race.Opponent.RaceDetails;
        // The player wins if they finished and the opponent disconnected, has no details, has no
        // set race time or is not faster; equal times go to the player.
        var win = !details.Dnf && (opponentDisconnected || opponentDetails == null || !opponentDetails.__isset.raceTime || details.RaceTime <= opponentDetails.RaceTime);
        onSuccess.Fire(new SimpleRealtimeRaceEndResponse { Result = CreateResult(details, win) });
    }

    private SimpleRealtimeResult CreateResult(RaceDetails details, bool win)
    {
        // The bet race pays the bank won; the next search costs the entry fee of the realtime
        // status kept on the car's bet event.
        var playerCar = settings.Profile.PlayerCars.CurrentCar;
        var awards = new RaceAwards();
        if (win && prizeWon != null)
        {
            awards.TotalFunds = prizeWon.Cash;
            awards.Bet = prizeWon;
            // Prize cash reaches Funds below through awards.TotalFunds; prize gold is added here.
            settings.Profile.PremiumFunds += prizeWon.Gold;
        }
        settings.Profile.Funds += awards.TotalFunds;
        var result = new SimpleRealtimeResult { Win = win, Awards = awards, OpponentRaceDetails = SearchResponse.Race.Opponent.RaceDetails };
        var betEvent = playerCar.FindEventByType(EventType.REALTIME_BET);
        // Without the bet event or its status, the new fee falls back to the test's entry fee.
        result.BetNewEntryFee = betEvent != null && betEvent.RealtimeStatusResponse != null ? betEvent.RealtimeStatusResponse.BetEntryFee : entryFee;
        if (details != null)
        {
            result.RaceDetails = details;
        }
        return result;
    }
}
