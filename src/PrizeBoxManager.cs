/*
 * Runs the prize box flow for the player profile: buying boxes, opening them through the server
 * and showing the reward screens. Opening a box takes the first box in the profile. Boxes in the
 * NEW state are fetched from the server first, and boxes in the SPECIAL state are shown directly.
 * Closing the box reward screen either opens the roulette screen or finishes, and finishing runs
 * the caller's callback and the next ticker. IsPrizeInProgress is set while a box opens and
 * cleared when the flow ends. Car series rewards are shown in a popup that reopens itself until
 * the series prize data is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;

public class PrizeBoxManager
{
    [Inject]
    private Client client;

    [Inject]
    private UIManager uiManager;

    [Inject]
    private Settings settings;

    [Inject]
    private TickersManager tickersManager;

    /// <summary>
    /// Set to true when opening starts. Cleared on a fetch failure, on an unhandled box state, or
    /// once the reward or roulette screen closes.
    /// </summary>
    public bool IsPrizeInProgress;

    /// <summary>
    /// Localization keys per box type. Any type not listed here makes both label getters throw on
    /// the dictionary lookup.
    /// </summary>
    private readonly Dictionary<PrizeBoxType, string> prizeBoxesLabels = new Dictionary<PrizeBoxType, string>
    {
        { PrizeBoxType.BASIC,   "labelCrateNameBasic" },
        { PrizeBoxType.PRO,     "labelCrateNamePro" },
        { PrizeBoxType.ELITE,   "labelCrateNameElite" }
    };

    public virtual void PurchasePrizeBox(PurchasePrizeBox prizeBox, PurchaseSource source, Action onSuccess, Action<Exception> onFailure = null) {
       var request = new PurchasePrizeBoxRequest {
           PrizeBox = prizeBox,
           Source = source
       };

       // The response body is ignored; success only fires onSuccess.
       client.Send<PurchasePrizeBoxRequest, PurchasePrizeBoxResponse>(Operation.PRIZE_BOX_PURCHASE, request, (response) => {
            onSuccess.Fire();
       }, onFailure);
    }

    /// <summary>
    /// The box id and type are passed through unchanged to onSuccess together with the server
    /// response. This lets the caller open the matching reward screen.
    /// </summary>
    public virtual void GetPrizeBox(
        int prizeBoxId, PrizeBoxType boxType,
        int specialPrizeBoxSlotIdx, bool isSpecialPrize,
        Action<int, PrizeBoxType, PrizeBoxResponse> onSuccess,
        Action<Exception> onFailure = null) {
        var request = new PrizeBoxRequest {
            PlayerCarId = settings.Profile.PlayerCars.CurrentCar.Id,
            Id = prizeBoxId
        };

        // The slot index is only set for special prizes; otherwise the request leaves that field
        // unassigned.
        if (isSpecialPrize) request.SpecialPrizeSlotIndex = specialPrizeBoxSlotIdx;  

        client.Send<PrizeBoxRequest, PrizeBoxResponse>(Operation.PRIZE_BOX_OPEN, request, response => onSuccess.Fire(prizeBoxId, boxType, response), onFailure);
    }

    public void ShowCarSeriesReward(Action onClosed) {
        // Finishes at once only when there is neither a profile prize box nor a series award
        // result.
        if (GetFirstClosedPrizeBox() == null && !settings.Profile.CarSeriesSeriePrizeData.__isset.seriePrizeAwardResult) {
            onClosed.Fire();
            return;
        }

        string header, body;
        var prizes = GetCarSeriesOrPrizeBoxRewardPrizes(out header, out body);

        if (prizes != null && prizes.Count > 0) {
            var popup = uiManager.Open<RewardPopupScreen>();
            popup.Init(header, body, prizes);
            // After the popup closes, the series data is replaced with an empty instance and the
            // method runs again. The loop ends once the early-exit check or an empty prize list
            // calls onClosed.
            popup.OnClosed += () => {
                settings.Profile.CarSeriesSeriePrizeData = new EVTELIX.Client.Thrift.Model.CarSeriesSeriePrizeData();
                ShowCarSeriesReward(onClosed);
            };
        } else {
            onClosed.Fire();
        }
    }

    public void OpenFirstClosedPrizeBox(bool closePreviousScreen = false, Action onClosed = null, UIManager.InputLock inputLock = null) {
        var prizeBox = GetFirstClosedPrizeBox();
        if (prizeBox == null) {
            onClosed.Fire();
            return;
        }

        IsPrizeInProgress = true;

        // NEW boxes need the server's award result before the opener is shown. SPECIAL boxes are
        // shown with a null response, so the controller is initialised with a null award.
        if(prizeBox.State == EVTELIX.Network.Thrift.Model.PrizeBoxState.NEW){
            GetPrizeBox(prizeBox.Id, prizeBox.Type, 0, false ,(id, prizeBoxType, response) => ShowPrizeBoxOpener(id, prizeBoxType, response, closePreviousScreen, onClosed ,inputLock), e => {
                IsPrizeInProgress = false;
                onClosed.Fire();
            });
        } else if (prizeBox.State == EVTELIX.Network.Thrift.Model.PrizeBoxState.SPECIAL){
            ShowPrizeBoxOpener(prizeBox.Id, prizeBox.Type, null, closePreviousScreen, onClosed ,inputLock);
        }
        else{
            // Any other state is treated as nothing to open. IsPrizeInProgress is cleared on
            // this path.
            IsPrizeInProgress = false;
            onClosed.Fire();
        }  
    }

    /// <summary>
    /// Returns the first non-null entry in the profile's box list; it does not check the box state.
    /// </summary>
    PrizeBox GetFirstClosedPrizeBox() 
    {
        return settings.Profile.PrizeBoxes.FirstOrDefault(prizeBox => prizeBox != null);
    }

    private void ShowPrizeBoxOpener(int prizeBoxId, PrizeBoxType prizeBoxType, PrizeBoxResponse prizeBoxResponse, bool closePreviousScreen = false, Action onClosed = null, UIManager.InputLock inputLock = null)
    {
        // If a box reward screen is already open, this returns without opening another screen,
        // attaching callbacks or unlocking inputLock.
        if (uiManager.DoesScreenExist<BoxRewardController>()) {
            return;
        }

        var rewardController = uiManager.Open<BoxRewardController>();
        // Init waits for OnStarted, and the input lock is released at that same point.
        rewardController.OnStarted += () => {
            if (inputLock != null)
            {
                inputLock.Unlock();
            }
            rewardController.Init(prizeBoxId, prizeBoxType, prizeBoxResponse != null ? prizeBoxResponse.AwardResult : null);
        };
        rewardController.OnClosed += () => RewardOnClose(closePreviousScreen, onClosed, rewardController);
    }

    public string GetPrizeBoxLabelLocalizedOriginal(PrizeBoxType type) {
        // For example, BASIC gives the key "labelCrateNameBasic_Notif" before localization.
        return (prizeBoxesLabels[type] + "_Notif").Localize();
    }

    public string GetPrizeBoxLabelLocalized(PrizeBoxType type) {
        return prizeBoxesLabels[type].Localize();
    }

    private void RewardOnClose(bool closePreviousScreen, Action onClosed, BoxRewardController rewardController)
    {
        // A roulette win inserts the roulette screen, using the reward controller's prize and
        // sector data, before the shared finish step.
        if (rewardController.RouletteWon)
        {
            var ruletController = uiManager.Open<RuletController>();
            ruletController.OnStarted += () =>
            {
                ruletController.Init(rewardController.RoulettePrize, rewardController.WonRouletteSector, rewardController.NotEnoughStorage);
            };
            ruletController.OnClosed += () => RuletOnClose(closePreviousScreen, onClosed);
        }
        else RuletOnClose(closePreviousScreen, onClosed);
    }

    private void RuletOnClose(bool closePreviousScreen, Action onClosed) {
        IsPrizeInProgress = false;
        tickersManager.CheckAndShowNextTicker();
        // A supplied onClosed takes precedence, so closePreviousScreen is only honoured when no
        // callback was given.
        if (onClosed != null) {
            onClosed.Fire();
        } else if (closePreviousScreen) {
            uiManager.ActiveScreen.CloseScreen();
        }
    }

    private List<RewardPrize> GetCarSeriesOrPrizeBoxRewardPrizes(out string header, out string body) {
        header = string.Empty;
        body = string.Empty;
        // Series award data wins over prize boxes whenever its result flag is set.
        return settings.Profile.CarSeriesSeriePrizeData.__isset.seriePrizeAwardResult ? GetCarSerieRewardPrizes(ref header, ref body) : GetPrizeBoxRewardPrizes(ref header, ref body);
    }

    private List<RewardPrize> GetCarSerieRewardPrizes(ref string header, ref string body) {
        var carSerieName = string.Empty;
        if (settings.Profile.CarSeriesSeriePrizeData.__isset.lastFinishedCarSerieName) {
            carSerieName = settings.Profile.CarSeriesSeriePrizeData.LastFinishedCarSerieName.Localize();
        }
        header = "labelSeriesFinalRewardHeader".Localize(carSerieName);
        body = "labelSeriesFinalRewardBody".Localize();
        
        var rewards = settings.Profile.CarSeriesSeriePrizeData.SeriePrizeAwardResult.ToRewardPrizes();
        // An empty reward list shows the overflow message and clears the series data.
        // ShowCarSeriesReward then sees an empty list and calls onClosed.
        if (rewards.Count == 0) {
            tickersManager.ShowMessage("errorAwardsConsumablesOverflow");
            settings.Profile.CarSeriesSeriePrizeData = new EVTELIX.Client.Thrift.Model.CarSeriesSeriePrizeData();
        }
        return rewards;
    }

    private List<RewardPrize> GetPrizeBoxRewardPrizes(ref string header, ref string body) {
        var prizeBox = GetFirstClosedPrizeBox();
        // Returns null when there is no box; the caller treats that the same as an empty list.
        if (prizeBox == null) return null;
        var vipReward = prizeBox.Source == EVTELIX.Network.Thrift.Model.PrizeSource.VIP_LEVEL;
        header = vipReward ? "labelVipRewardPopupHeader".Localize() : "labelPrizeBoxReadyTitle".Localize();
        body = vipReward ? "labelVipRewardPopupBody".Localize() : "labelPrizeBoxReadyText".Localize();
        // The popup shows the box itself as a single prize of the box's type, not its contents.
        return new List<RewardPrize> { new RewardPrize(new PrizePrizeBox { Type = prizeBox.Type }) };
    }
}
