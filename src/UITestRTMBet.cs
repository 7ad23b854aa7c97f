/*
 * Drives the real-time bet flow through UI tests. Each test reaches the drag racing event from the
 * lobby, scripts the offline game manager's next bet round with SetBetResponse, presses buttons,
 * and waits until objects, label texts, button interactability and timer animator flags match. The
 * tests also change Funds and PremiumFunds on the shared profile so that balance labels can be
 * compared with the profile values. The order matters: a round must be scripted before the screen
 * that reads it is waited on, and a second SetBetResponse partway through a test moves the round
 * on to a fold, a win or a race start. Shared coroutines cover the lobby path, the first-turn
 * layout, the three result-popup variants and the new-search state.
 */
using EVTELIX.Network.Thrift.Model;
using System.Collections;
using System.Linq;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Test methods return IEnumerable and are sequences of yields stepped by the test runner. Helpers
/// that return IEnumerator are yielded through StartCoroutine, so in Unity the caller resumes only
/// after the whole helper has finished.
/// </summary>
public class UITestRTMBet : UITestWithRaces
{
    /// <summary>
    /// The profile behind these settings is both seeded and adjusted by the tests. Funds is
    /// compared with the cash labels (prefixed ~) and PremiumFunds with the gold labels (prefixed
    /// №).
    /// </summary>
    private Settings settings;
    /// <summary>
    /// Resolved as DragRealtimeGameManager and cast with 'as', so if the container holds another
    /// implementation this field is null and the first SetBetResponse call throws a
    /// NullReferenceException.
    /// </summary>
    private OfflineDragRealtimeGameManager realtimeGameManager;
    /// <summary>
    /// Read only for TimeoutDuration, the number of seconds the auto-start test waits before it
    /// expects the race scene.
    /// </summary>
    private RealtimeBetStatus betStatus;

    #region names

    /// <summary>
    /// Hierarchy paths passed to GameObject.Find and to the wait conditions. The tests tell a
    /// hidden button, waited on with ObjectDisappeared, apart from a button that is shown but
    /// disabled, checked through CheckInteractableButton.
    /// </summary>
    private const string BUTTON_RAISE_GOLD = "Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-RaiseGold";
    private const string BUTTON_RAISE_CASH = "Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-RaiseCash";
    private const string BUTTON_FOLD = "Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-Fold";
    private const string BUTTON_CALLRACE = "Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-Call&Race";
    private const string BUTTON_RACE = "Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-Race";

    /// <summary>
    /// Exit, New Search and Return buttons of the bet result popup. Which ones the tests expect
    /// depends on the scripted state: Return is expected after the player's own Fold press, and
    /// hidden once PLAYER_FOLDED is scripted.
    /// </summary>
    private const string BUTTON_POPUP_LOBBY = "Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-ExitLobby";
    private const string BUTTON_POPUP_NEWSEARCH = "Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-NewSearch";
    private const string BUTTON_POPUP_RESUME = "Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-Return";

    /// <summary>
    /// Price texts in the popup's money list. The fee row is expected hidden in the player-fold and
    /// player-lost popups, and shown with the bank fee when the opponent folds.
    /// </summary>
    private const string LABEL_PUPUP_CASH = "Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-01-Cash/Text-Price";
    private const string LABEL_PUPUP_GOLD = "Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-03-Gold/Text-Price";
    private const string LABEL_PUPUP_FEE = "Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-02-BankFee/Text-Price";
    private const string LABEL_PUPUP_TOTAL_CASH = "Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Total/FinalPrice/Text-TotalCash";
    private const string LABEL_PUPUP_TOTAL_GOLD = "Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Total/FinalPrice/TotslGold-Object/Text-TotalGold";

    /// <summary>
    /// Animator names read by CheckTimerAnimationState: a bool parameter and a state name on layer
    /// 0.
    /// </summary>
    private const string TIMER_PLAYER_TURN = "Is Player Turn";
    private const string TIMER_WAIT = "Wait";

    private const string LABEL_RACE_TO_QUALIFY = "Screen-RTMBetBriefing/Content/Briefing/Briefing/HasLeaugue/Text-RaceToQuality";
    private const string LABEL_PLAYER_POINTS = "Screen-RTMBetBriefing/Content/Briefing/Briefing/HasLeaugue/RTMPoints/Points/Text-Points";

    /// <summary>
    /// Pressing this after SetBetResponse has scripted a round leads to SearchOpponentScreen, or to
    /// NotEnoughFundsController when the cash check fails.
    /// </summary>
    private const string DRAG_RACING_EVENT_BUTTON = "DragRacing/Button";

    #endregion names

    /// <summary>
    /// Set-up for the fixture. It fetches the shared services from DependencyInjector and seeds the
    /// profile with 6000 cash and 6000 gold. The worked balances in the tests below start from
    /// these values.
    /// </summary>
    [UISetUp]
    public void Init()
    {
        offlineModeManager = DependencyInjector.Resolve<OfflineModeManager>();
        // The 'as' cast gives null rather than throwing when the resolved manager is not the
        // offline variant.
        realtimeGameManager = DependencyInjector.Resolve<DragRealtimeGameManager>() as OfflineDragRealtimeGameManager;
        settings = DependencyInjector.Resolve<Settings>();
        betStatus = DependencyInjector.Resolve<RealtimeBetStatus>();
        settings.Profile.Funds = 6000;
        settings.Profile.PremiumFunds = 6000;
        // Gives the current car the events built by the offline mode manager. ToList turns the
        // sequence into a concrete list for the profile to hold.
        settings.Profile.PlayerCars.CurrentCar.Events = offlineModeManager.CreateEvents().ToList();
        settings.Profile.CrossSessionData.LastPlayedEventType = 41;
    }

    /// <summary>
    /// Shared entry path. It loads the lobby scene, waits for LobbyScreen, presses a navigation
    /// button and the REALTIME_BET tile, and finishes once RTMSelectScreen is visible. Because
    /// callers yield it through StartCoroutine, their next step runs only on the select screen.
    /// </summary>
    IEnumerator OpenBriefing()
    {
        yield return LoadScene(SceneName.Lobby);
        yield return this.WaitScreenAppeared<LobbyScreen>();
        yield return Press("NavigationButtons/Button-3");
        yield return Press("EventTile-REALTIME_BET");
        yield return this.WaitScreenAppeared<RTMSelectScreen>();
    }

    /// <summary>
    /// With zero cash, the drag racing event is expected to open the not-enough-funds controller
    /// instead of the bet screen.
    /// </summary>
    [UITest]
    public IEnumerable PlayerHasNoCashForEnteryFee()
    {
        yield return StartCoroutine(OpenBriefing());
        settings.Profile.Funds = 0;
        // Scripts a first-turn round with the cash raise marked PLAYER_HAS_NO_MONEY and a
        // cash-only bet of 100 in the ninth slot.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN, RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY, RealtimeBetRaiseState.RAISE_POSSIBLE, FillBet(100, 100), FillBet(100, 100), null, null, null, FillBet(100, 0), null);
        // Funds is zeroed after the select screen has opened, so the test backs out and goes
        // through the navigation again before pressing the event button.
        yield return Press("TopPanel/Button-Back");
        yield return Press("NavigationButtons/Button-3");
        yield return Press("EventTile-REALTIME_BET");
        yield return this.WaitScreenAppeared<RTMSelectScreen>();
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<NotEnoughFundsController>();
    }

    /// <summary>
    /// First turn with a null gold raise state. The gold raise and Call&amp;Race buttons are
    /// expected hidden, and Fold present but disabled. Pressing Fold is still expected to raise a
    /// ticker that refuses to leave on the first turn.
    /// </summary>
    [UITest]
    public IEnumerable PlayerFirstTurnGoldBetDisabled()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(200, 0);
        var bank = FillBet(200, 0);
        var fee = FillBet(100, 0);
        // The compound assignment charges the 100 fee on the profile and stores the result. From
        // the 6000 seeded by Init, Funds and money both become 5900, so the balance label is
        // expected to read ~5,900 (n0 adds group separators; the comma shown is for an English
        // culture).
        var money = settings.Profile.Funds -= fee.Cash;
        // Argument slots as the assertions in this class read them: state, cash raise state, gold
        // raise state, bank (the BankAmount label), raise bet (the raise button prices), the bet
        // shown on Call&Race, player totals in the popup, prize won, fee (the New Search price)
        // and bank fee.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            bank,
            raiseBet,
            null, null, null,
            fee,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        // true makes the helper expect the animator's player-turn flag to be set, because it is
        // the player who acts in PLAYER_TURN.
        yield return StartCoroutine(CheckTimerAnimationState(true));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        // The help text is compared with the localized string, so the assertion follows the
        // current localization rather than a fixed phrase.
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurn"));
        yield return WaitFor(new ObjectAppeared("BankBG"));
        yield return AssertLabel("Text-BANK", LocalizationExtensions.Localize("labelProRTStake"));
        // Throughout these assertions, cash amounts carry a ~ prefix and gold amounts a № prefix.
        yield return AssertLabel("BankAmount/Bank", "~" + string.Format("{0:n0}", bank.Cash));
        yield return WaitFor(new ObjectAppeared("YourBalance"));
        yield return AssertLabel("Text-YourBalance", LocalizationExtensions.Localize("labelProRTYourBalance"));
        yield return AssertLabel("YourBalance/BalanceAmount/Balance", "~" + string.Format("{0:n0}", money));

        // With the gold raise state passed as null, the gold raise button is expected to be absent
        // rather than disabled.
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_GOLD));
        yield return WaitFor(new ObjectDisappeared(BUTTON_CALLRACE));

        // Fold is expected present but not interactable on the first turn. Pressing it below must
        // still produce the ticker message.
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, true));
        yield return AssertLabel("Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-RaiseCash/BtnLbl/Text", LocalizationExtensions.Localize("labelProRTBet"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        // The raise price is concatenated without n0 formatting, while the bank and balance labels
        // use n0. Values of 1000 or more would therefore compare differently in the two kinds of
        // label.
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        // The press is made on a disabled Fold button, and the ticker that follows is what the
        // test checks.
        yield return Press(BUTTON_FOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTNoLeaveFrsTicker"));
    }

    /// <summary>
    /// Starts from the first-turn state set up by CheckFirstPlayerTurn, scripts OPPONENT_TURN with
    /// a bank of 400 and presses Raise Cash. It then expects the waiting layout: timer in opponent
    /// mode, raise and race buttons disabled, Fold and Call&amp;Race hidden.
    /// </summary>
    [UITest]
    public IEnumerable FirstPlayerRaisedCash()
    {
        yield return StartCoroutine(CheckFirstPlayerTurn());
        var raiseBet = FillBet(200, 100);
        var raiseBetNew = FillBet(200, 0);
        // The bank is the first raise plus the new one: 200 + 200 = 400, expected as ~400 in the
        // bank label.
        var bankNew = FillBet(raiseBet.Cash + raiseBetNew.Cash, 0);
        // Mirrors the raise in the profile so the balance assertion matches: 6000 − 100 (fee
        // charged in CheckFirstPlayerTurn) − 200 = 5700, shown as ~5,700.
        settings.Profile.Funds -= raiseBetNew.Cash;
        // Scripted before the press, so the next round is already in place when Raise Cash is
        // handled.
        realtimeGameManager.SetBetResponse(RealtimeBetState.OPPONENT_TURN,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            bankNew, raiseBetNew, null, null, null, null, null);
        yield return Press(BUTTON_RAISE_CASH);
        // false: after the raise, the timer's player-turn flag is expected off while the opponent
        // acts.
        yield return StartCoroutine(CheckTimerAnimationState(false));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, false));
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return WaitFor(new ObjectDisappeared(BUTTON_CALLRACE));
        // While the player waits for the opponent, both raise buttons are expected to switch their
        // caption to labelProRTButton_3.
        yield return AssertLabel("Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-RaiseGold/BtnLbl/Text", LocalizationExtensions.Localize("labelProRTButton_3"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-RaiseCash/BtnLbl/Text", LocalizationExtensions.Localize("labelProRTButton_3"));
        yield return AssertLabel("YourBalance/BalanceAmount/Balance", "~" + string.Format("{0:n0}", settings.Profile.Funds));
        yield return AssertLabel("BankAmount/Bank", "~" + string.Format("{0:n0}", bankNew.Cash));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusWaiting"));
    }

    /// <summary>
    /// Gold counterpart of FirstPlayerRaisedCash: Raise Gold is pressed and the bank and balance
    /// labels are expected in gold.
    /// </summary>
    [UITest]
    public IEnumerable FirstPlayerRaisedGold()
    {
        yield return StartCoroutine(CheckFirstPlayerTurn());
        var raiseBet = FillBet(200, 120);
        var raiseBetNew = FillBet(0, 160);
        // Gold bank = 120 + 160 = 280, expected as №280.
        var bankNew = FillBet(0, raiseBet.Gold + raiseBetNew.Gold);
        // Charges the 160 gold raise: 6000 − 0 (the entry fee has no gold) − 160 = 5840, expected
        // as №5,840.
        settings.Profile.PremiumFunds -= raiseBetNew.Gold;
        realtimeGameManager.SetBetResponse(RealtimeBetState.OPPONENT_TURN,
             RealtimeBetRaiseState.RAISE_POSSIBLE,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            bankNew, raiseBetNew, null, null, null, null, null);
        yield return Press(BUTTON_RAISE_GOLD);
        yield return StartCoroutine(CheckTimerAnimationState(false));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, false));
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return WaitFor(new ObjectDisappeared(BUTTON_CALLRACE));
        // The balance label is expected to switch to the gold prefix after a gold raise.
        yield return AssertLabel("YourBalance/BalanceAmount/Balance", "№" + string.Format("{0:n0}", settings.Profile.PremiumFunds));
        yield return AssertLabel("BankAmount/Bank", "№" + string.Format("{0:n0}", bankNew.Gold));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusWaiting"));
    }

    /// <summary>
    /// Opens directly into PLAYER_TURN_OPPONENT_RAISED with only a cash raise possible. Fold, Raise
    /// Cash and Call&amp;Race are expected enabled, Race and Raise Gold hidden, and the help text
    /// is expected to be labelProRTMStatusBetFull.
    /// </summary>
    [UITest]
    public IEnumerable PlayerTurnOpponentRaisedCash()
    {
        // The new raise (420) is expected on the raise button price, and the opponent's raise
        // (200, passed in the sixth slot) on the Call&Race price. The bank is 400.
        var raiseBetNew = FillBet(420, 0);
        var bankNew = FillBet(400, 0);
        var raiseBet = FillBet(200, 0);

        yield return StartCoroutine(OpenBriefing());
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            RealtimeBetRaiseState.RAISE_POSSIBLE, null,
            bankNew, raiseBetNew,
            raiseBet,
            null, null, null, null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return StartCoroutine(CheckTimerAnimationState(true));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusBetFull"));
        yield return WaitFor(new ObjectAppeared("BankBG"));
        yield return AssertLabel("Text-BANK", LocalizationExtensions.Localize("labelProRTStake"));
        yield return AssertLabel("BankAmount/Bank", "~" + string.Format("{0:n0}", bankNew.Cash));
        yield return WaitFor(new ObjectAppeared("YourBalance"));
        yield return AssertLabel("Text-YourBalance", LocalizationExtensions.Localize("labelProRTYourBalance"));
        // No fee is scripted and the profile is left alone, so the balance label is expected to
        // show the seeded Funds, ~6,000.
        yield return AssertLabel("YourBalance/BalanceAmount/Balance", "~" + string.Format("{0:n0}", settings.Profile.Funds));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_CALLRACE, true));
        // Race is replaced by Call&Race in an opponent-raised round, so Race is expected hidden.
        yield return WaitFor(new ObjectDisappeared(BUTTON_RACE));
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_GOLD));
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBetNew.Cash);
        yield return AssertLabel("LowMenu/BTN-Call&Race/BtnLbl/Text-Price", "~" + raiseBet.Cash);
    }

    /// <summary>
    /// Gold mirror of PlayerTurnOpponentRaisedCash, with the cash raise state null so Raise Cash is
    /// expected hidden.
    /// </summary>
    [UITest]
    public IEnumerable PlayerTurnOpponentRaisedGold()
    {
        // Gold-only amounts: 75 on Raise Gold, 25 on Call&Race and a bank of №50.
        var raiseBetNew = FillBet(0, 75);
        var bankNew = FillBet(0, 50);
        var raiseBet = FillBet(0, 25);

        yield return StartCoroutine(OpenBriefing());
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
             null, RealtimeBetRaiseState.RAISE_POSSIBLE,
            bankNew, raiseBetNew,
            raiseBet,
            null, null, null, null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return StartCoroutine(CheckTimerAnimationState(true));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusBetFull"));
        yield return WaitFor(new ObjectAppeared("BankBG"));
        yield return AssertLabel("Text-BANK", LocalizationExtensions.Localize("labelProRTStake"));
        // Because the bank holds only gold, the bank label is expected with the gold prefix and
        // the gold value.
        yield return AssertLabel("BankAmount/Bank", "№" + string.Format("{0:n0}", bankNew.Gold));
        yield return WaitFor(new ObjectAppeared("YourBalance"));
        yield return AssertLabel("Text-YourBalance", LocalizationExtensions.Localize("labelProRTYourBalance"));
        yield return AssertLabel("YourBalance/BalanceAmount/Balance", "№" + string.Format("{0:n0}", settings.Profile.PremiumFunds));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_CALLRACE, true));
        yield return WaitFor(new ObjectDisappeared(BUTTON_RACE));
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_CASH));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBetNew.Gold);
        yield return AssertLabel("LowMenu/BTN-Call&Race/BtnLbl/Text-Price", "№" + raiseBet.Gold);
    }

    /// <summary>
    /// Opens the briefing itself, so callers script SetBetResponse before running it. It enters the
    /// bet screen, presses Fold and checks the fold popup: timer and all three buttons enabled, fee
    /// on New Search, plTotal in both money rows and the totals, and no fee row.
    /// </summary>
    private IEnumerator CheckBetResultPopupPlayerFold(RealtimeBet fee, RealtimeBet plTotal)
    {
        yield return StartCoroutine(OpenBriefing());
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        // The fold happens from the bet screen straight after BetsController appears, with no
        // other checks first.
        yield return Press(BUTTON_FOLD);
        yield return WaitFor(new ObjectAppeared<BetResultController>());
        // The popup timer is expected here; in the player-lost variant it is expected gone.
        yield return WaitFor(new ObjectAppeared("BetResultPopup/Timer"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_LOBBY, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_NEWSEARCH, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_RESUME, true));
        yield return AssertLabel("BetResultPopup/Text", LocalizationExtensions.Localize("labelProRTMLeaveBody1A"));
        // fee.Cash is concatenated without n0, so a fee of 100 is compared as ~100.
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-NewSearch/BtnLabels/price", "~" + fee.Cash);
        yield return AssertLabel(LABEL_PUPUP_CASH, "~" + plTotal.Cash);
        yield return AssertLabel(LABEL_PUPUP_GOLD, "№" + plTotal.Gold);
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-01-Cash/Text-Name", LocalizationExtensions.Localize("labelProRTMCash"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-03-Gold/Text-Name", LocalizationExtensions.Localize("labelProRTMGold"));
        // The bank-fee row is expected hidden when the player folds.
        yield return WaitFor(new ObjectDisappeared(LABEL_PUPUP_FEE));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Total/Text-Total", LocalizationExtensions.Localize("labelProRTMTotal"));
        yield return AssertLabel(LABEL_PUPUP_TOTAL_CASH, "~" + plTotal.Cash);
        yield return AssertLabel(LABEL_PUPUP_TOTAL_GOLD, "№" + plTotal.Gold);
    }

    /// <summary>
    /// Checks the popup after PLAYER_FOLDED is scripted: Return and timer gone, body text
    /// labelProRTMLeaveBody1B, Exit and New Search enabled, and the same money rows as the fold
    /// popup. It does no navigation, so the caller must already be on the bet screen or the fold
    /// popup.
    /// </summary>
    private IEnumerator CheckBetResultPopupPlayerLost(RealtimeBet fee, RealtimeBet plTotal)
    {
        yield return WaitFor(new ObjectAppeared<BetResultController>());
        // Return is the first difference from the fold popup, so waiting for it to go confirms the
        // popup has switched variants.
        yield return WaitFor(new ObjectDisappeared(BUTTON_POPUP_RESUME));
        yield return AssertLabel("BetResultPopup/Text", LocalizationExtensions.Localize("labelProRTMLeaveBody1B"));
        yield return WaitFor(new ObjectDisappeared("BetResultPopup/Timer"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_LOBBY, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_NEWSEARCH, true));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-NewSearch/BtnLabels/price", "~" + fee.Cash);
        yield return AssertLabel(LABEL_PUPUP_CASH, "~" + plTotal.Cash);
        yield return AssertLabel(LABEL_PUPUP_GOLD, "№" + plTotal.Gold);
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-01-Cash/Text-Name", LocalizationExtensions.Localize("labelProRTMCash"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-03-Gold/Text-Name", LocalizationExtensions.Localize("labelProRTMGold"));
        yield return WaitFor(new ObjectDisappeared(LABEL_PUPUP_FEE));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Total/Text-Total", LocalizationExtensions.Localize("labelProRTMTotal"));
        yield return AssertLabel(LABEL_PUPUP_TOTAL_CASH, "~" + plTotal.Cash);
        yield return AssertLabel(LABEL_PUPUP_TOTAL_GOLD, "№" + plTotal.Gold);
    }

    /// <summary>
    /// Checks the win popup after OPPONENT_FOLDED: bag image shown, timer gone, cash row with the
    /// bank cash, fee row with the bank fee, and totals with the prize. With the callers' bankFill
    /// 400, bankFee 20 and prizeWon 380, the rows read ~400 and ~20 and the cash total reads ~380.
    /// </summary>
    private IEnumerator CheckBetResultPopupOpponentLost(RealtimeBet fee, RealtimeBet prizeWon, RealtimeBet bankFee, RealtimeBet bankFill)
    {
        yield return WaitFor(new ObjectAppeared<BetResultController>());
        yield return WaitFor(new ObjectDisappeared("BetResultPopup/Timer"));
        // The bag image is expected only in this opponent-lost variant.
        yield return WaitFor(new ObjectAppeared("BetResultPopup/BagMoney"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_NEWSEARCH, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_LOBBY, true));
        yield return AssertLabel("BetResultPopup/Text", LocalizationExtensions.Localize("labelProRTMLeaveBody3"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-NewSearch/BtnLabels/price", "~" + fee.Cash);
        // The cash row uses the bank figure while the gold row uses prizeWon, so in
        // OpponentLostExitLobby both gold figures read №10.
        yield return AssertLabel(LABEL_PUPUP_CASH, "~" + bankFill.Cash);
        yield return AssertLabel(LABEL_PUPUP_GOLD, "№" + prizeWon.Gold);
        yield return AssertLabel(LABEL_PUPUP_FEE, "~" + bankFee.Cash);
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-02-BankFee/Text-Name", LocalizationExtensions.Localize("labelProRtmBriefCharge"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-01-Cash/Text-Name", LocalizationExtensions.Localize("labelProRTMCash"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Stat-03-Gold/Text-Name", LocalizationExtensions.Localize("labelProRTMGold"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/MoneyList/Total/Text-Total", LocalizationExtensions.Localize("labelProRTMTotal"));
        yield return AssertLabel(LABEL_PUPUP_TOTAL_CASH, "~" + prizeWon.Cash);
        yield return AssertLabel(LABEL_PUPUP_TOTAL_GOLD, "№" + prizeWon.Gold);
    }

    /// <summary>
    /// Expected state after a new search. It scripts a fresh PLAYER_TURN with both raises possible,
    /// a bank of 1000 and raise prices ~150 and №6, then waits for the search screen and checks the
    /// first-turn layout.
    /// </summary>
    private IEnumerator CheckNewSearch()
    {
        var newBank = FillBet(1000, 0);
        var newBet = FillBet(150, 6);
        // Scripted before the screen wait so the new round is ready when the search screen builds
        // its bet view.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN,
                    RealtimeBetRaiseState.RAISE_POSSIBLE,
                    RealtimeBetRaiseState.RAISE_POSSIBLE,
                   newBank,
                    newBet,
                    null, null, null, null, null);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return StartCoroutine(CheckTimerAnimationState(true));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurn"));
        yield return WaitFor(new ObjectAppeared("BankBG"));
        yield return AssertLabel("Text-BANK", LocalizationExtensions.Localize("labelProRTStake"));
        yield return AssertLabel("BankAmount/Bank", "~" + string.Format("{0:n0}", newBank.Cash));
        yield return WaitFor(new ObjectAppeared("YourBalance"));
        yield return AssertLabel("Text-YourBalance", LocalizationExtensions.Localize("labelProRTYourBalance"));
        // Compared with whatever Funds the caller left, so callers adjust the profile beforehand
        // to match the charge they expect.
        yield return AssertLabel("YourBalance/BalanceAmount/Balance", "~" + string.Format("{0:n0}", settings.Profile.Funds));
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return WaitFor(new ObjectDisappeared(BUTTON_CALLRACE));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + newBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + newBet.Cash);
    }

    /// <summary>
    /// Builds a RealtimeBet from a cash and a gold amount. Each call returns a new instance, and
    /// the tests create every bet amount through it.
    /// </summary>
    private RealtimeBet FillBet(int cash, int gold)
    {
        var bet = new RealtimeBet();
        bet.Cash = cash;
        bet.Gold = gold;
        return bet;
    }

    /// <summary>
    /// The player folds from an opponent-raised gold round and presses Return, and the popup is
    /// expected to close.
    /// </summary>
    [UITest]
    public IEnumerable BetResultPopupPlayerFoldResume()
    {
        // The seventh slot, 200 cash and 10 gold, is the plTotal the popup is then expected to
        // show.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(200, 10),
            FillBet(0, 20),
            FillBet(0, 15),
            FillBet(200, 10),
            null,
            FillBet(100, 0),
            null);
        // The fee and totals passed here match the ninth and seventh slots scripted above.
        yield return StartCoroutine(CheckBetResultPopupPlayerFold(FillBet(100, 0), FillBet(200, 10)));
        yield return Press(BUTTON_POPUP_RESUME);
        yield return WaitFor(new ObjectDisappeared("BetResultPopup"));
    }

    [UITest]
    public IEnumerable BetResultPopupPlayerFoldExitLobby()
    {
        // Gold-only bank and raises with a cash-only total of 100 in the seventh slot. The popup's
        // gold rows are therefore expected to read №0.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(0, 6),
            FillBet(0, 8),
            FillBet(0, 4),
            FillBet(100, 0),
            null,
            FillBet(100, 0),
            null);
        yield return StartCoroutine(CheckBetResultPopupPlayerFold(FillBet(100, 0), FillBet(100, 0)));
        yield return Press(BUTTON_POPUP_LOBBY);
        // Exit is expected to close both controllers and the search screen and then bring back
        // RTMSelectScreen.
        yield return WaitFor(new ObjectDisappeared<BetResultController>());
        yield return WaitFor(new ObjectDisappeared<BetsController>());
        yield return this.WaitScreenDisappeared<SearchOpponentScreen>();
        yield return this.WaitScreenAppeared<RTMSelectScreen>();
    }

    /// <summary>
    /// Fold, then New Search, then the first-turn state of the next round.
    /// </summary>
    [UITest]
    public IEnumerable BetResultPopupPlayerFoldNewSearch()
    {
        var fee = FillBet(100, 0);
        var plTotal = FillBet(100, 0);
        // Charges the 100 fee on the profile, so CheckNewSearch expects ~5,900 from Init's 6000.
        var money = settings.Profile.Funds -= fee.Cash;

        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(0, 6),
            FillBet(0, 8),
            FillBet(0, 4),
            plTotal,
            null,
            fee,
            null);
        yield return StartCoroutine(CheckBetResultPopupPlayerFold(fee, plTotal));
        // Pressed while the fold popup is open; the popup must close before CheckNewSearch starts
        // its waits.
        yield return Press(BUTTON_POPUP_NEWSEARCH);
        yield return WaitFor(new ObjectDisappeared<BetResultController>());
        yield return StartCoroutine(CheckNewSearch());
    }

    /// <summary>
    /// With Funds at 100 and a fee of 100, the fee is subtracted after the event button is pressed,
    /// leaving 0. New Search is then expected disabled, and pressing it is expected to show
    /// labelNotEnoughFunds on the ticker.
    /// </summary>
    [UITest]
    public IEnumerable BetResultPopupPlayerFoldNewSearchNoMoney()
    {
        yield return StartCoroutine(OpenBriefing());
        var fee = FillBet(100, 0);
        // Exactly the fee, so the event itself can still be entered.
        settings.Profile.Funds = 100;

        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(0, 6),
            FillBet(0, 8),
            FillBet(0, 4),
            FillBet(100, 0),
            null,
            fee,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        // Runs after the press, so the event is entered while Funds still holds 100.
        settings.Profile.Funds -= fee.Cash;
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return Press(BUTTON_FOLD);
        yield return WaitFor(new ObjectAppeared<BetResultController>());
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_LOBBY, true));
        // Exit and Return stay enabled while only New Search is blocked by the empty balance.
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_NEWSEARCH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_RESUME, true));

        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-NewSearch/BtnLabels/price", "~" + fee.Cash);
        // A press on the disabled button is still expected to show the ticker.
        yield return Press(BUTTON_POPUP_NEWSEARCH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelNotEnoughFunds"));
    }

    /// <summary>
    /// Two phases. The fold popup is checked under PLAYER_TURN_OPPONENT_RAISED; then PLAYER_FOLDED
    /// is scripted with the same totals and fee, the lost popup is expected, and Exit returns to
    /// the select screen.
    /// </summary>
    [UITest]
    public IEnumerable BetResultPopupPlayerLostBetTimeoutExitLobby()
    {
        var fee = FillBet(100, 0);
        var plTotal = FillBet(200, 8);
        // Takes the totals off both balances up front: 6000 − 200 = 5800 cash and 6000 − 8 = 5992
        // gold.
        var money = settings.Profile.Funds -= plTotal.Cash;
        var premiumMoney = settings.Profile.PremiumFunds -= plTotal.Gold;

        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(200, 10),
            FillBet(0, 10),
            FillBet(0, 90),
            plTotal,
            null,
            fee,
            null);
        yield return StartCoroutine(CheckBetResultPopupPlayerFold(fee, plTotal));

        // Scripted while the fold popup is still open; the next helper waits for the popup to
        // switch to the lost variant.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_FOLDED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(200, 20),
            FillBet(0, 10),
            FillBet(0, 100),
            plTotal,
            null,
            fee,
            null);
        // Uses the same fee and totals, so only the popup layout and body text differ from the
        // fold phase.
        yield return StartCoroutine(CheckBetResultPopupPlayerLost(fee, plTotal));
        yield return Press(BUTTON_POPUP_LOBBY);
        yield return WaitFor(new ObjectDisappeared<BetsController>());
        yield return this.WaitScreenDisappeared<SearchOpponentScreen>();
        yield return this.WaitScreenAppeared<RTMSelectScreen>();
    }

    /// <summary>
    /// Same two phases as the exit-lobby variant, in a cash-only round, ending in New Search.
    /// </summary>
    [UITest]
    public IEnumerable BetResultPopupPlayerLostBetTimeoutNewSearch()
    {
        var fee = FillBet(100, 0);
        var plTotal = FillBet(200, 0);
        // Charges totals and fee together: 6000 − (200 + 100) = 5700, which CheckNewSearch later
        // expects as ~5,700.
        var money = settings.Profile.Funds -= plTotal.Cash + fee.Cash;

        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            FillBet(600, 0),
            FillBet(200, 0),
            FillBet(800, 0),
            plTotal,
            null,
            fee,
            null);
        yield return StartCoroutine(CheckBetResultPopupPlayerFold(fee, plTotal));

        // The state moves to PLAYER_FOLDED while all other slots repeat the first response.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_FOLDED,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            FillBet(600, 0),
            FillBet(200, 0),
            FillBet(800, 0),
            plTotal,
            null,
            fee,
            null);
        // The lost popup is expected over the same bet screen on which the fold popup was shown.
        yield return StartCoroutine(CheckBetResultPopupPlayerLost(fee, plTotal));

        yield return Press(BUTTON_POPUP_NEWSEARCH);
        yield return WaitFor(new ObjectDisappeared<BetResultController>());
        yield return StartCoroutine(CheckNewSearch());
    }

    /// <summary>
    /// The player never presses Fold. PLAYER_FOLDED is scripted while the bet screen is open, and
    /// the lost popup is expected to appear on its own.
    /// </summary>
    [UITest]
    public IEnumerable PlayerLostTimeoutNewSearch()
    {
        yield return StartCoroutine(OpenBriefing());
        var fee = FillBet(100, 0);
        var plTotal = FillBet(200, 0);
        // 6000 − 200 = 5800, the cash balance CheckNewSearch expects.
        var money = settings.Profile.Funds -= plTotal.Cash;

        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            FillBet(400, 0),
            FillBet(400, 0),
            FillBet(200, 0),
            null,
            null,
            null,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        // The seventh and ninth slots, null in the first response, now carry the totals and fee
        // that the popup is expected to show.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_FOLDED,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            FillBet(400, 0),
            FillBet(400, 0),
            FillBet(200, 0),
            plTotal,
            null,
            fee,
            null);
        // Waits for the popup before the helper, which waits for it again; the second wait passes
        // at once.
        yield return WaitFor(new ObjectAppeared<BetResultController>());
        yield return StartCoroutine(CheckBetResultPopupPlayerLost(fee, plTotal));
        yield return Press(BUTTON_POPUP_NEWSEARCH);
        yield return WaitFor(new ObjectDisappeared<BetResultController>());

        yield return StartCoroutine(CheckNewSearch());
    }

    /// <summary>
    /// Timed-out loss with no money left: New Search is expected disabled and Return hidden.
    /// </summary>
    [UITest]
    public IEnumerable PlayerLostTimeoutNewSearchNoMoney()
    {
        yield return StartCoroutine(OpenBriefing());
        var fee = FillBet(100, 0);
        settings.Profile.Funds = 100;

        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
           RealtimeBetRaiseState.RAISE_POSSIBLE,
           null,
           FillBet(400, 0),
           FillBet(400, 0),
           FillBet(200, 0),
           null,
           null,
           null,
           null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        // 100 − 100 leaves Funds at 0 before the folded state is scripted, so the popup is
        // expected to disable New Search.
        settings.Profile.Funds -= fee.Cash;
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_FOLDED,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            FillBet(400, 0),
            FillBet(400, 0),
            FillBet(200, 0),
            FillBet(200, 0),
            null,
            fee,
            null);
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_LOBBY, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_POPUP_NEWSEARCH, false));
        // Return is expected hidden in this variant, unlike the fold popup, where it stays
        // enabled.
        yield return WaitFor(new ObjectDisappeared(BUTTON_POPUP_RESUME));
        yield return AssertLabel("Screen-SearchOpponent/Content/BetResultPopup/Buttons/Button-NewSearch/BtnLabels/price", "~" + fee.Cash);
        yield return Press(BUTTON_POPUP_NEWSEARCH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelNotEnoughFunds"));
    }

    /// <summary>
    /// Gold-round timed-out loss that ends with Exit back to the select screen.
    /// </summary>
    [UITest]
    public IEnumerable PlayerLostTimeoutExitLobby()
    {
        yield return StartCoroutine(OpenBriefing());
        var fee = FillBet(100, 0);
        var plTotal = FillBet(200, 30);
        // After the totals, 5800 cash and 5970 gold remain.
        var money = settings.Profile.Funds -= plTotal.Cash;
        var premiumMoney = settings.Profile.PremiumFunds -= plTotal.Gold;
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(0, 50),
            FillBet(0, 30),
            FillBet(0, 25),
            null,
            null,
            null,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        // Mid-round switch to PLAYER_FOLDED with the same bank and bets, now adding totals and
        // fee.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_FOLDED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            FillBet(0, 50),
            FillBet(0, 30),
            FillBet(0, 25),
            plTotal,
            null,
            fee,
            null);
        yield return WaitFor(new ObjectAppeared<BetResultController>());
        yield return StartCoroutine(CheckBetResultPopupPlayerLost(fee, plTotal));
        yield return Press(BUTTON_POPUP_LOBBY);
        yield return WaitFor(new ObjectDisappeared<BetsController>());
        yield return this.WaitScreenDisappeared<SearchOpponentScreen>();
        yield return this.WaitScreenAppeared<RTMSelectScreen>();
    }

    /// <summary>
    /// The opponent folds during their turn, and the win popup is expected; Exit then returns to
    /// the select screen.
    /// </summary>
    [UITest]
    public IEnumerable OpponentLostExitLobby()
    {
        yield return StartCoroutine(OpenBriefing());
        var fee = FillBet(100, 0);
        var prizeWon = FillBet(380, 10);
        var bankFee = FillBet(20, 0);
        var bankFill = FillBet(400, 10);

        // Credits the prize: 6000 + 380 = 6380 cash and 6000 + 10 = 6010 gold.
        var money = settings.Profile.Funds += prizeWon.Cash;
        var premiumMoney = settings.Profile.PremiumFunds += prizeWon.Gold;

        realtimeGameManager.SetBetResponse(RealtimeBetState.OPPONENT_TURN,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            bankFill,
            FillBet(0, 20),
            FillBet(200, 10),
            null,
            prizeWon,
            fee,
            bankFee);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        // false: during OPPONENT_TURN the timer's player-turn flag is expected off.
        yield return StartCoroutine(CheckTimerAnimationState(false));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        // Holds the opponent-turn state for two seconds of real time before OPPONENT_FOLDED is
        // scripted.
        yield return new WaitForSeconds(2f);
        // The prize, fee and bank fee slots are the same as in the first response, and the popup
        // reads them.
        realtimeGameManager.SetBetResponse(RealtimeBetState.OPPONENT_FOLDED,
            null,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            bankFill,
            FillBet(0, 20),
            FillBet(0, 10),
            null,
            prizeWon,
            fee,
            bankFee);
        // Right after the switch, the waiting help text is still expected, before the result popup
        // is checked.
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusWaiting"));
        yield return StartCoroutine(CheckBetResultPopupOpponentLost(fee, prizeWon, bankFee, bankFill));
        yield return Press(BUTTON_POPUP_LOBBY);
        yield return WaitFor(new ObjectDisappeared<BetsController>());
        yield return this.WaitScreenDisappeared<SearchOpponentScreen>();
        yield return this.WaitScreenAppeared<RTMSelectScreen>();
    }

    /// <summary>
    /// Enters directly into OPPONENT_FOLDED, so the win popup is expected straight after the event
    /// button is pressed, with no bet round in between.
    /// </summary>
    [UITest]
    public IEnumerable OpponentLostNewSearch()
    {
        yield return StartCoroutine(OpenBriefing());
        var fee = FillBet(100, 0);
        var prizeWon = FillBet(380, 0);
        var bankFee = FillBet(20, 0);
        var bankFill = FillBet(400, 0);

        // Net change is prize minus fee: 6000 + (380 − 100) = 6280, the balance CheckNewSearch
        // then expects.
        var money = settings.Profile.Funds += prizeWon.Cash - fee.Cash;

        realtimeGameManager.SetBetResponse(RealtimeBetState.OPPONENT_FOLDED,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            bankFill,
            FillBet(400, 0),
            FillBet(200, 0),
            null,
            prizeWon,
            fee,
            bankFee);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        // There is no wait for SearchOpponentScreen here; the helper starts by waiting for
        // BetResultController.
        yield return StartCoroutine(CheckBetResultPopupOpponentLost(fee, prizeWon, bankFee, bankFill));
        yield return Press(BUTTON_POPUP_NEWSEARCH);
        yield return WaitFor(new ObjectDisappeared<BetResultController>());

        yield return StartCoroutine(CheckNewSearch());
    }

    /// <summary>
    /// A first turn with no action runs into START_RACE after the bet timeout. The race is run, and
    /// Restart is expected to lead into a new search.
    /// </summary>
    [UITest]
    public IEnumerable FirstPlayerTurnAutoStartRTMBetRace()
    {
        var raiseBet = FillBet(200, 0);
        // Charges 200 before the shared helper charges its own 100 fee, so the balance label it
        // checks is 6000 − 200 − 100 = 5700.
        settings.Profile.Funds -= raiseBet.Cash;
        yield return StartCoroutine(CheckFirstPlayerTurn());
        // Scripted after the first-turn checks. The buttons are then expected disabled and the
        // help text to be labelProRTMStatusStartRace.
        realtimeGameManager.SetBetResponse(RealtimeBetState.START_RACE,
             RealtimeBetRaiseState.RAISE_POSSIBLE,
             null,
            FillBet(200, 0),
            FillBet(200, 120),
            null, null,
            null,
            raiseBet,
            null);
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusStartRace"));
        // Waits the full bet timeout from RealtimeBetStatus before expecting a scene whose name
        // starts with Race.
        yield return new WaitForSeconds(betStatus.TimeoutDuration);
        yield return WaitFor(new SceneLoadedStartsWith("Race"));
        yield return WaitFor(new ObjectAppeared<RaceRealTime>());
        // StartRaceScene and RunRTMRace drive the race through to the rewards screen, which holds
        // the restart button.
        yield return StartCoroutine(StartRaceScene());
        yield return StartCoroutine(RunRTMRace());
        yield return WaitFor(new ObjectAppeared("View-RaceRewardsScreen/Content/RTMButtons/BtnRestart"));
        // The restart price is expected as ~100, the same figure as the entry fee in
        // CheckFirstPlayerTurn.
        yield return AssertLabel("Label-price", "~" + 100);
        yield return Press("RTMButtons/BtnRestart");
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return StartCoroutine(CheckNewSearch());
    }

    /// <summary>
    /// The player calls with exactly the cash they hold, races, and is then refused a restart for
    /// lack of funds.
    /// </summary>
    [UITest]
    public IEnumerable CallAndRaceNoMoneyToNewSearchFromRaceResult()
    {
        yield return StartCoroutine(OpenBriefing());
        // Starts with exactly 200 cash, equal to the call amount in the ninth slot.
        settings.Profile.Funds = 200;
        var raiseBet = FillBet(200, 0);
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            FillBet(100, 0),
            FillBet(200, 120),
            FillBet(200, 0),
            null,
            null,
            raiseBet,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        // Brings Funds to 0 once the bet screen is up, so the restart after the race is expected
        // to fail.
        settings.Profile.Funds -= raiseBet.Cash;
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_CALLRACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, true));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusBetFull"));
        yield return Press(BUTTON_CALLRACE);

        // Scripted after the Call&Race press. The start-race help text is expected next, and there
        // is no timeout wait before the race scene.
        realtimeGameManager.SetBetResponse(RealtimeBetState.START_RACE,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            null,
            FillBet(200, 0),
            FillBet(200, 120),
            FillBet(200, 0),
            null,
            null,
            raiseBet,
            null);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusStartRace"));
        yield return WaitFor(new SceneLoadedStartsWith("Race"));
        yield return WaitFor(new ObjectAppeared<RaceRealTime>());
        yield return StartCoroutine(StartRaceScene());
        yield return StartCoroutine(RunRTMRace());
        yield return WaitFor(new ObjectAppeared("View-RaceRewardsScreen/Content/RTMButtons/BtnRestart"));
        yield return AssertLabel("Label-price", "~" + 100);
        yield return Press("RTMButtons/BtnRestart");
        // Instead of a new search screen, the restart press is expected to show the
        // labelNotEnoughFunds ticker.
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelNotEnoughFunds"));
    }

    /// <summary>
    /// Runs the race with perfect inputs through the base helper, then clicks through the result
    /// screen to the rewards screen. Callers expect the restart button there.
    /// </summary>
    private IEnumerator RunRTMRace()
    {
        yield return StartCoroutine(RunRaceOnPerfects());
        yield return this.WaitScreenAppeared<RaceResultScreenController>();
        yield return Press("Label-BtnContinue");
        yield return this.WaitScreenAppeared<RaceRewardsScreenController>();
    }

    /// <summary>
    /// Finds the Timer object once it exists, then waits until its animator is in the Wait state on
    /// layer 0 and the Is Player Turn bool equals isPlayerTurn. Both conditions are polled, so a
    /// state that arrives late still passes.
    /// </summary>
    private IEnumerator CheckTimerAnimationState(bool isPlayerTurn)
    {
        yield return WaitFor(new ObjectAppeared("Timer"));
        // GameObject.Find returns the first active object named Timer; the WaitFor above ensures
        // one exists before GetComponent runs.
        Animator anim = GameObject.Find("Timer").GetComponent<Animator>();
        // IsName matches the current state of layer 0 only, so during a transition the wait
        // continues until the Wait state is current.
        yield return WaitFor(() => anim.GetCurrentAnimatorStateInfo(0).IsName(TIMER_WAIT));
        yield return WaitFor(() => anim.GetBool(TIMER_PLAYER_TURN) == isPlayerTurn);
    }

    /// <summary>
    /// Waits for the object at the path, then polls the Button's interactable flag until it equals
    /// the expected value.
    /// </summary>
    private IEnumerator CheckInteractableButton(string name, bool interactable)
    {
        yield return WaitFor(new ObjectAppeared(name));
        // The Button is looked up once, so the poll that follows watches this instance.
        Button btn = GameObject.Find(name).GetComponent<Button>();
        yield return WaitFor(() => btn.interactable == interactable);
    }

    /// <summary>
    /// Shared starting point for the raise tests. It opens the briefing, charges a 100 entry fee to
    /// the profile, scripts PLAYER_TURN with both raises possible, enters the bet screen and checks
    /// the first-turn layout with raise prices ~200 and №120. A caller that changes Funds before
    /// calling it shifts the expected balance.
    /// </summary>
    private IEnumerator CheckFirstPlayerTurn()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(200, 120);
        var firstBank = FillBet(200, 0);
        var enterBet = FillBet(100, 0);
        // From Init's 6000 this leaves 5900 cash; gold is unchanged because the fee holds 0 gold.
        settings.Profile.Funds -= enterBet.Cash;
        settings.Profile.PremiumFunds -= enterBet.Gold;
        // The fee is passed in the ninth slot to match the amount charged on the profile just
        // above.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            RealtimeBetRaiseState.RAISE_POSSIBLE,
            firstBank,
            raiseBet,
            null, null, null,
            enterBet,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return StartCoroutine(CheckTimerAnimationState(true));
        yield return WaitFor(new ObjectAppeared("Timer/ContentTimer"));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurn"));
        yield return WaitFor(new ObjectAppeared("BankBG"));
        yield return AssertLabel("Text-BANK", LocalizationExtensions.Localize("labelProRTStake"));
        yield return AssertLabel("BankAmount/Bank", "~" + string.Format("{0:n0}", firstBank.Cash));
        yield return WaitFor(new ObjectAppeared("YourBalance"));
        yield return AssertLabel("Text-YourBalance", LocalizationExtensions.Localize("labelProRTYourBalance"));
        // Compared with the profile after the charge, normally ~5,900.
        yield return AssertLabel("YourBalance/BalanceAmount/Balance", "~" + string.Format("{0:n0}", settings.Profile.Funds));
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return WaitFor(new ObjectDisappeared(BUTTON_CALLRACE));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, true));
        yield return AssertLabel("Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-RaiseGold/BtnLbl/Text", LocalizationExtensions.Localize("labelProRTBet"));
        yield return AssertLabel("Screen-SearchOpponent/Content/BET/LowMenuAnchor/LowMenu/BTN-RaiseCash/BtnLbl/Text", LocalizationExtensions.Localize("labelProRTBet"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
    }

    /// <summary>
    /// Both raise states are OPPONENT_HAS_NO_MONEY. Both raise buttons are expected shown but
    /// disabled with their prices, and each press is expected to show labelProRtmWarnNoMoney4Rise
    /// on the ticker.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaiseOpponentHasNoMoney()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 25);
        // The bank is 200 cash and the raise prices are 500 and 25, with no fee or totals
        // scripted.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY
                                     , RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY
                                     , FillBet(200, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurnNoMoneyEnemy"));
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
        // Waits for the first ticker to go before the second press, so the next ObjectAppeared
        // check sees a new ticker.
        yield return WaitFor(new ObjectDisappeared<Ticker>());
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
    }

    /// <summary>
    /// The opponent cannot cover a cash raise and the gold state is null. Raise Gold is expected
    /// hidden, Raise Cash disabled with the opponent warning, and Fold disabled with the no-leave
    /// ticker.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaiseOpponentHasNoMoneyGoldBetDisabled()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 25);
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY
                                     , null
                                     , FillBet(200, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurnNoMoneyEnemy"));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, false));
        // A null gold state means the gold button is expected gone, not just disabled.
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_GOLD));
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
        yield return WaitFor(new ObjectDisappeared<Ticker>());
        // On the first turn, Fold is expected to give the no-leave ticker, as in
        // PlayerFirstTurnGoldBetDisabled.
        yield return Press(BUTTON_FOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTNoLeaveFrsTicker"));
    }


    /// <summary>
    /// Only cash is blocked by the opponent. Raise Gold stays enabled and the help text is the
    /// ordinary first-turn one, while Raise Cash is disabled and warns when pressed.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaiseOpponentHasNoCash()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 10);
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY
                                     , RealtimeBetRaiseState.RAISE_POSSIBLE
                                     , FillBet(200, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurn"));
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
    }

    /// <summary>
    /// Gold mirror of FirstTurnRaiseOpponentHasNoCash: Raise Cash stays enabled and Raise Gold
    /// warns when pressed.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaiseOpponentHasNoGold()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 25);
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.RAISE_POSSIBLE
                                     , RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY
                                     , FillBet(200, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurn"));
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
    }

    /// <summary>
    /// Opponent-raised round with the opponent short of cash. The help text is expected to be
    /// labelProRTMStatusNoMoney, Fold and Call&amp;Race enabled, and Raise Cash disabled with the
    /// opponent warning.
    /// </summary>
    [UITest]
    public IEnumerable RaiseOpponentHasNoCash()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 10);

        // The 150 in the sixth slot is the Call&Race amount, and 500 is the raise price expected
        // on Raise Cash.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
             RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY,
             null,
            FillBet(350, 0),
            raiseBet,
            FillBet(150, 0),
            null,
            null,
            null,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_GOLD));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_CALLRACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusNoMoney"));
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
    }

    /// <summary>
    /// Gold mirror of RaiseOpponentHasNoCash, with a gold bank of 400 and Raise Cash expected
    /// hidden.
    /// </summary>
    [UITest]
    public IEnumerable RaiseOpponentHasNoGold()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 10);

        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED,
            null,
            RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY,
            FillBet(0, 400),
            raiseBet,
            FillBet(0, 200),
            null,
            null,
            null,
            null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_CASH));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_CALLRACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusNoMoney"));
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
    }

    /// <summary>
    /// Same layout as RaiseOpponentHasNoCash, but PLAYER_HAS_NO_MONEY changes the ticker to
    /// labelProRTMrnomoneyriseTicker. In this class the player-side and opponent-side raise states
    /// are told apart only by the ticker text.
    /// </summary>
    [UITest]
    public IEnumerable RaisePlayerHasNoCash()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 10);
        // The cash-only bank of 1000 and the raise of 500 stay the same; only the cash raise state
        // marks the player as short.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , null
                                     , FillBet(1000, 0)
                                     , raiseBet
                                     , FillBet(200, 0)
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_GOLD));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_CALLRACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusNoMoney"));
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
    }

    /// <summary>
    /// Gold mirror of RaisePlayerHasNoCash: Raise Cash is expected hidden and Raise Gold disabled
    /// with the player warning.
    /// </summary>
    [UITest]
    public IEnumerable RaisePlayerHasNoGold()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(500, 10);
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN_OPPONENT_RAISED
                                     , null
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , FillBet(0, 50)
                                     , raiseBet
                                     , FillBet(0, 1000)
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_CASH));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_CALLRACE, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, true));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusNoMoney"));
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
    }

    /// <summary>
    /// The player lacks both currencies on the first turn. The help text is expected to be
    /// labelProRTMStatusFrstTurnNoMoneyPlayer, both raises disabled, Race enabled and Fold hidden.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaisePlayerHasNoMoney()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(50, 75);
        // Both raise states are PLAYER_HAS_NO_MONEY, so each raise press is expected to give the
        // player-side ticker.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , FillBet(1000, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        settings.Profile.Funds = 0;
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurnNoMoneyPlayer"));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
        yield return WaitFor(new ObjectDisappeared<Ticker>());
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
    }

    /// <summary>
    /// Unlike the both-currency case, Fold is expected present but disabled here, and pressing it
    /// gives the no-leave ticker. The null gold state hides Raise Gold.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaisePlayerHasNoMoneyGoldBetDisabled()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(50, 1);
        // With a gold price of only 1, the null gold raise state is what makes the gold button go
        // away.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , null
                                     , FillBet(1000, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        settings.Profile.Funds = 0;
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_FOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return WaitFor(new ObjectDisappeared(BUTTON_RAISE_GOLD));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurnNoMoneyPlayer"));
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
        yield return WaitFor(new ObjectDisappeared<Ticker>());
        yield return Press(BUTTON_FOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTNoLeaveFrsTicker"));
    }

    /// <summary>
    /// Only cash is short, so the ordinary first-turn help text is expected and Raise Gold stays
    /// enabled.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaisePlayerHasNoCash()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(50, 75);
        // The gold state RAISE_POSSIBLE keeps Raise Gold enabled while the cash state blocks Raise
        // Cash.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , RealtimeBetRaiseState.RAISE_POSSIBLE
                                     , FillBet(1000, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurn"));
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
    }

    /// <summary>
    /// Gold mirror of FirstTurnRaisePlayerHasNoCash: Raise Cash enabled, Raise Gold disabled with
    /// the player warning.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaisePlayerHasNoGold()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(50, 75);
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.RAISE_POSSIBLE
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , FillBet(1000, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, true));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurn"));
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
    }

    /// <summary>
    /// Mixed case: cash is blocked by the opponent and gold by the player. The help text is
    /// expected to be labelProRTMStatusFrstTurnNoMoney, and each raise press gives the ticker for
    /// its own cause: the opponent warning for cash, the player one for gold.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaisePlayerHasNoGoldHasCashOpponentHasNoCashHasGold()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(50, 75);
        // PremiumFunds is zeroed before the event is entered, matching the player-side gold state
        // scripted below.
        settings.Profile.PremiumFunds = 0;
        // The cash and gold raise states come from different sides, which is what selects the
        // combined no-money help text.
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , FillBet(1000, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurnNoMoney"));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
        yield return WaitFor(new ObjectDisappeared<Ticker>());
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
    }

    /// <summary>
    /// The reverse of the previous test: the cash press is expected to give the player message and
    /// the gold press the opponent message.
    /// </summary>
    [UITest]
    public IEnumerable FirstTurnRaisePlayerHasNoCashHasGoldOpponentHasNoGoldHasCash()
    {
        yield return StartCoroutine(OpenBriefing());
        var raiseBet = FillBet(50, 75);
        realtimeGameManager.SetBetResponse(RealtimeBetState.PLAYER_TURN
                                     , RealtimeBetRaiseState.PLAYER_HAS_NO_MONEY
                                     , RealtimeBetRaiseState.OPPONENT_HAS_NO_MONEY
                                     , FillBet(1000, 0), raiseBet
                                     , null
                                     , null
                                     , null
                                     , null
                                     , null);
        yield return Press(DRAG_RACING_EVENT_BUTTON);
        yield return this.WaitScreenAppeared<SearchOpponentScreen>();
        yield return WaitFor(new ObjectAppeared<BetsController>());
        yield return WaitFor(new ObjectDisappeared(BUTTON_FOLD));
        // Funds is zeroed only after Fold is confirmed hidden, matching the player-side cash
        // state.
        settings.Profile.Funds = 0;
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_CASH, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RAISE_GOLD, false));
        yield return StartCoroutine(CheckInteractableButton(BUTTON_RACE, true));
        yield return AssertLabel("Content/Info/HelpTips/Text-Help", LocalizationExtensions.Localize("labelProRTMStatusFrstTurnNoMoney"));
        yield return AssertLabel("LowMenu/BTN-RaiseGold/BtnLbl/Text-Price", "№" + raiseBet.Gold);
        yield return AssertLabel("LowMenu/BTN-RaiseCash/BtnLbl/Text-Price", "~" + raiseBet.Cash);
        yield return Press(BUTTON_RAISE_CASH);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRTMrnomoneyriseTicker"));
        yield return WaitFor(new ObjectDisappeared<Ticker>());
        yield return Press(BUTTON_RAISE_GOLD);
        yield return WaitFor(new ObjectAppeared<Ticker>());
        yield return AssertLabel("Ticker/BG-Ticker/Text", LocalizationExtensions.Localize("labelProRtmWarnNoMoney4Rise"));
    }
}
