/*
 * StartBetsProcess picks the drag or drift realtime manager and sends a status request at once,
 * then repeats it every STATUS_INTERVAL seconds. Every request, whether a poll or a button press,
 * answers through OnBetResponse. That method stores the latest response and redraws the panel from
 * its state. Update counts down a local turn timer and acts for the player when it runs out.
 * EndRound sets roundOver and stops polling, after which late answers are ignored; Leave and
 * LoadRace both go through it before raising OnRematch or OnLoadRace.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

// The bets panel of the realtime search: once a match is found the two racers raise in cash or
// gold, call or fold in turns against the turn's timer; the round ends in the race or in the result
// popup, whose new search asks the screen for a rematch.
// Each button takes its taps through an EventTrigger, so a locked button still tells why it is.
public class BetsController : MonoBehaviour
{
    /// <summary>
    /// Seconds between status polls, and also the delay before the first repeated poll.
    /// </summary>
    private const float STATUS_INTERVAL = 1f;
    /// <summary>
    /// Animator parameter and state names for the turn timer; they must match the names in the
    /// timer's Animator controller.
    /// </summary>
    private const string TIMER_PLAYER_TURN = "Is Player Turn";
    private const string TIMER_WAIT = "Wait";

    public event Action OnRematch;
    public event Action OnLoadRace;

    [Inject]
    private RealtimeBetStatus betStatus;
    [Inject]
    private Settings settings;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private DragRealtimeGameManager dragRealtimeGameManager;
    [Inject]
    private DriftRealtimeGameManager driftRealtimeGameManager;

    [SerializeField]
    private Animator timer;
    [SerializeField]
    private Text timerLabel;
    [SerializeField]
    private Text helpLabel;
    [SerializeField]
    private Text bankName;
    [SerializeField]
    private RealtimeBetLabel bank;
    [SerializeField]
    private Text balanceName;
    [SerializeField]
    private RealtimeBetLabel balance;
    [SerializeField]
    private Button raiseGoldButton;
    [SerializeField]
    private Text raiseGoldText;
    [SerializeField]
    private RealtimeBetLabel raiseGoldPrice;
    [SerializeField]
    private Button raiseCashButton;
    [SerializeField]
    private Text raiseCashText;
    [SerializeField]
    private RealtimeBetLabel raiseCashPrice;
    [SerializeField]
    private Button foldButton;
    [SerializeField]
    private Button callRaceButton;
    [SerializeField]
    private RealtimeBetLabel callRacePrice;
    [SerializeField]
    private Button raceButton;
    [SerializeField]
    private BetResultController betResult;

    private string token;
    private bool isDriftRace;
    private AbstractRealtimeGameManager realtimeGameManager;
    private RealtimeBetResponse response;
    /// <summary>
    /// Set by EndRound; while true, answers and the countdown are ignored, until StartBetsProcess
    /// clears it.
    /// </summary>
    private bool roundOver;
    /// <summary>
    /// Seconds left in the current turn, counted down in Update and reset whenever the state or the
    /// bank changes.
    /// </summary>
    private float turnTimeLeft;
    /// <summary>
    /// The state and bank of the turn being timed; each new response is compared with them to
    /// detect a new turn or a new bet.
    /// </summary>
    private RealtimeBetState turnState;
    private RealtimeBet turnBank;

    private bool IsPlayerTurn
    {
        // True only once an answer has arrived and the server says it is the player's move, with
        // or without a pending raise.
        get { return response != null && (response.State == RealtimeBetState.PLAYER_TURN || response.State == RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED); }
    }

    public void StartBetsProcess(string token, bool isDriftRace)
    {
        // Injection runs on every start, filling the [Inject] fields before realtimeGameManager is
        // chosen from them.
        DependencyInjector.Inject(this);
        this.token = token;
        this.isDriftRace = isDriftRace;
        realtimeGameManager = isDriftRace ? (AbstractRealtimeGameManager)driftRealtimeGameManager : dragRealtimeGameManager;
        // Clearing response makes the first answer restart the timer; until that answer arrives,
        // Update leaves the timer text alone.
        response = null;
        roundOver = false;
        betResult.Hide();
        gameObject.SetActive(true);
        bankName.text = "labelProRTStake".Localize();
        balanceName.text = "labelProRTYourBalance".Localize();
        SendBetRequest(RealtimeBetRequestType.STATUS);
        // The round is the server's: it is polled, and the opponent's moves show as they come.
        CancelInvoke("RequestStatus");
        // CancelInvoke before this keeps a restart from stacking a second repeating poll; with
        // STATUS_INTERVAL at 1, polls follow at 1 s, 2 s, 3 s after the start.
        InvokeRepeating("RequestStatus", STATUS_INTERVAL, STATUS_INTERVAL);
    }

    private void RequestStatus()
    {
        SendBetRequest(RealtimeBetRequestType.STATUS);
    }

    private void SendBetRequest(RealtimeBetRequestType type)
    {
        // Every request type answers through OnBetResponse, so a raise or a fold shows up the same
        // way a poll does.
        realtimeGameManager.SendBetRequest(type, OnBetResponse, null);
    }

    private void OnBetResponse(RealtimeBetResponse newResponse)
    {
        // Drops answers that arrive after EndRound, and answers that IsNullOrInactive rejects for
        // this panel.
        if (roundOver || this.IsNullOrInactive())
        {
            return;
        }
        // A new turn, or a new bet in it, restarts the timer.
        var bankNow = newResponse.Bank ?? new RealtimeBet();
        // turnBank is read only when response is not null, and it is always set on the first
        // answer. For example, a bank going from 100 cash to 200 cash restarts the timer at
        // betStatus.TimeoutDuration even though the state stays the same.
        if (response == null || turnState != newResponse.State || turnBank.Cash != bankNow.Cash || turnBank.Gold != bankNow.Gold)
        {
            turnTimeLeft = betStatus.TimeoutDuration;
            turnState = newResponse.State;
            // A new object holding the values, so later changes to the response's Bank don't alter
            // what is compared.
            turnBank = new RealtimeBet { Cash = bankNow.Cash, Gold = bankNow.Gold };
        }
        response = newResponse;
        switch (response.State)
        {
            // A fold by either side ends the round and opens the result popup without redrawing
            // the buttons.
            case RealtimeBetState.PLAYER_FOLDED:
                EndRound();
                betResult.ShowPlayerLost(response, CanPayEntryFee());
                return;
            case RealtimeBetState.OPPONENT_FOLDED:
                EndRound();
                betResult.ShowOpponentLost(response, CanPayEntryFee());
                return;
        }
        timer.SetBool(TIMER_PLAYER_TURN, IsPlayerTurn);
        timer.Play(TIMER_WAIT);
        bank.ParseBet(response.Bank);
        // The balance shows gold when the bank holds any gold, and cash otherwise; a bank of 500
        // cash and 2 gold shows the gold balance.
        if (response.Bank != null && response.Bank.Gold != 0)
        {
            balance.SetGold(settings.Profile.PremiumFunds);
        }
        else
        {
            balance.SetCash(settings.Profile.Funds);
        }
        helpLabel.text = GetHelpKey().Localize();
        switch (response.State)
        {
            case RealtimeBetState.PLAYER_TURN:
                // The first turn races or raises; a missing raise leaves its place to the fold,
                // which the first turn refuses.
                ShowRaise(raiseGoldButton, raiseGoldText, raiseGoldPrice, response.__isset.goldRaiseState, response.GoldRaiseState);
                ShowRaise(raiseCashButton, raiseCashText, raiseCashPrice, response.__isset.cashRaiseState, response.CashRaiseState);
                raiseGoldPrice.SetGold(response.RaiseBet.Gold);
                raiseCashPrice.SetCash(response.RaiseBet.Cash);
                foldButton.gameObject.SetActive(!response.__isset.goldRaiseState || !response.__isset.cashRaiseState);
                foldButton.interactable = false;
                callRaceButton.gameObject.SetActive(false);
                raceButton.gameObject.SetActive(true);
                raceButton.interactable = true;
                break;
            case RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED:
                ShowRaise(raiseGoldButton, raiseGoldText, raiseGoldPrice, response.__isset.goldRaiseState, response.GoldRaiseState);
                ShowRaise(raiseCashButton, raiseCashText, raiseCashPrice, response.__isset.cashRaiseState, response.CashRaiseState);
                raiseGoldPrice.SetGold(response.RaiseBet.Gold);
                raiseCashPrice.SetCash(response.RaiseBet.Cash);
                foldButton.gameObject.SetActive(true);
                foldButton.interactable = true;
                callRaceButton.gameObject.SetActive(true);
                callRaceButton.interactable = true;
                callRacePrice.ParseBet(response.CallBet);
                raceButton.gameObject.SetActive(false);
                break;
            default:
                // The opponent's turn, or the race agreed: nothing to press until it changes.
                raiseGoldButton.interactable = false;
                raiseCashButton.interactable = false;
                foldButton.interactable = false;
                callRaceButton.interactable = false;
                raceButton.interactable = false;
                // Only the opponent's turn relabels the raise buttons; after the agreed race they
                // keep their last text.
                if (response.State == RealtimeBetState.OPPONENT_TURN)
                {
                    raiseGoldText.text = "labelProRTButton_3".Localize();
                    raiseCashText.text = "labelProRTButton_3".Localize();
                }
                break;
        }
    }

    private void ShowRaise(Button button, Text text, RealtimeBetLabel price, bool isSet, RealtimeBetRaiseState state)
    {
        button.gameObject.SetActive(isSet);
        // A raise the server reports but won't allow, such as PLAYER_HAS_NO_MONEY, stays visible
        // and locked; OnRaisePressed then shows the reason when it is tapped.
        button.interactable = state == RealtimeBetRaiseState.RAISE_POSSIBLE;
        text.text = "labelProRTBet".Localize();
    }

    private string GetHelpKey()
    {
        switch (response.State)
        {
            case RealtimeBetState.PLAYER_TURN:
                if (CanRaise())
                {
                    return "labelProRTMStatusFrstTurn";
                }
                // Reached only when neither currency can be raised. With cash at
                // PLAYER_HAS_NO_MONEY and gold unset, OPPONENT_HAS_NO_MONEY is absent, so the
                // player's no-money key is returned. With cash at PLAYER_HAS_NO_MONEY and gold at
                // OPPONENT_HAS_NO_MONEY, both states are present and the last key is returned.
                if (!HasRaiseState(RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY))
                {
                    return "labelProRTMStatusFrstTurnNoMoneyPlayer";
                }
                if (!HasRaiseState(RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY))
                {
                    return "labelProRTMStatusFrstTurnNoMoneyEnemy";
                }
                return "labelProRTMStatusFrstTurnNoMoney";
            case RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED:
                return CanRaise() ? "labelProRTMStatusBetFull" : "labelProRTMStatusNoMoney";
            case RealtimeBetState.START_RACE:
                return "labelProRTMStatusStartRace";
            default:
                return "labelProRTMStatusWaiting";
        }
    }

    private bool CanRaise()
    {
        return HasRaiseState(RealtimeBetRaiseState.RAISE_POSSIBLE);
    }

    private bool HasRaiseState(RealtimeBetRaiseState state)
    {
        // A state counts only if the server set that field; && binds tighter than ||, so each
        // currency is tested on its own and a match in either is enough.
        return response.__isset.cashRaiseState && response.CashRaiseState == state || response.__isset.goldRaiseState && response.GoldRaiseState == state;
    }

    private bool CanPayEntryFee()
    {
        // Only the cash part of the entry fee is compared with the player's funds; with no fee,
        // the next search is always affordable.
        return response.EntryFee == null || settings.Profile.Funds >= response.EntryFee.Cash;
    }

    private void Update()
    {
        // There is nothing to time before the first answer or after the round has ended.
        if (response == null || roundOver)
        {
            return;
        }
        turnTimeLeft -= Time.deltaTime;
        // Shows whole seconds rounded up, never below zero; 2.3 s left shows 3, and -0.1 shows 0.
        timerLabel.text = Mathf.CeilToInt(Mathf.Max(turnTimeLeft, 0f)).ToString();
        if (turnTimeLeft > 0f)
        {
            return;
        }
        // Resetting before acting means an expired turn sends one request per timeout rather than
        // one every frame while the answer is awaited.
        turnTimeLeft = betStatus.TimeoutDuration;
        // A first turn let run out goes on to the race, a raise let run out folds; the agreed race
        // starts when its timer ends.
        switch (response.State)
        {
            case RealtimeBetState.PLAYER_TURN:
                SendBetRequest(RealtimeBetRequestType.CALL);
                break;
            case RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED:
                SendBetRequest(RealtimeBetRequestType.FOLD);
                break;
            case RealtimeBetState.START_RACE:
                LoadRace();
                break;
        }
    }

    private void EndRound()
    {
        roundOver = true;
        CancelInvoke("RequestStatus");
    }

    public void OnRaiseCashPressed()
    {
        if (IsPlayerTurn)
        {
            // Raise taps are ignored outside the player's turn; within it, the state of the
            // pressed currency decides what happens.
            OnRaisePressed(response.__isset.cashRaiseState, response.CashRaiseState, RealtimeBetRequestType.RAISE_CASH);
        }
    }

    public void OnRaiseGoldPressed()
    {
        if (IsPlayerTurn)
        {
            OnRaisePressed(response.__isset.goldRaiseState, response.GoldRaiseState, RealtimeBetRequestType.RAISE_GOLD);
        }
    }

    private void OnRaisePressed(bool isSet, RealtimeBetRaiseState state, RealtimeBetRequestType type)
    {
        // A currency the server left unset has no raise, so a tap on it does nothing.
        if (!isSet)
        {
            return;
        }
        switch (state)
        {
            case RealtimeBetRaiseState.RAISE_POSSIBLE:
                SendBetRequest(type);
                break;
            case RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY:
                tickersManager.ShowMessage("labelProRTMrnomoneyriseTicker");
                break;
            case RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY:
                tickersManager.ShowMessage("labelProRtmWarnNoMoney4Rise");
                break;
        }
    }

    public void OnCallRacePressed()
    {
        if (IsPlayerTurn)
        {
            SendBetRequest(RealtimeBetRequestType.CALL);
        }
    }

    public void OnFoldPressed()
    {
        // A fold before the first answer is ignored. In the first turn a ticker refuses it, and
        // after a raise it only opens the popup; the FOLD request goes out later through Leave,
        // when the player picks new search or exit.
        if (response == null)
        {
            return;
        }
        if (response.State == RealtimeBetState.PLAYER_TURN)
        {
            tickersManager.ShowMessage("labelProRTNoLeaveFrsTicker");
        }
        else if (response.State == RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED)
        {
            betResult.ShowFold(response, CanPayEntryFee());
        }
    }

    public void OnResumePressed()
    {
        // Resume only closes the popup; the round, the polling and the timer keep running behind
        // it.
        betResult.Hide();
    }

    public void OnNewSearchPressed()
    {
        // Checked before Leave, so a player who can't pay stays in the popup and the round is left
        // unchanged.
        if (!CanPayEntryFee())
        {
            tickersManager.ShowMessage("labelNotEnoughFunds");
            return;
        }
        Leave();
        if (OnRematch != null)
        {
            OnRematch();
        }
    }

    public void OnExitLobbyPressed()
    {
        // The parent screen is looked up before Leave deactivates this panel.
        var screen = GetComponentInParent<SearchOpponentScreen>();
        Leave();
        screen.CloseScreen();
    }

    // Leaving a round still open folds it.
    private void Leave()
    {
        // A round that already ended, by a fold or by the race, sends nothing more.
        if (!roundOver)
        {
            SendBetRequest(RealtimeBetRequestType.FOLD);
        }
        EndRound();
        betResult.Hide();
        gameObject.SetActive(false);
    }

    private void LoadRace()
    {
        // Polling stops before the race is requested, so no late answer redraws the hidden panel.
        EndRound();
        gameObject.SetActive(false);
        if (OnLoadRace != null)
        {
            OnLoadRace();
        }
    }
}
