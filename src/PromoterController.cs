/*
 * NGUI screen for the promoter crew member, with two tabs. One offers four consumable multiplier
 * options, where option 0 is the free one limited by config. The other unlocks the race club
 * (CLAN_TOURNAMENT) or drivers battle event for the current car. The fields selectedTab,
 * selectedMultiplier and selectedEvent are shared by the tab buttons, the status text and the
 * accept flow. Accepting first validates the selection. UseCrewMember then supplies an unlock
 * price, and UseCrewPromoter combines it with the multiplier price through CheckEnoughFunds, locks
 * input and calls UsePromoter. Success shows a ticker and closes, after reloading events on the
 * events tab; failure unlocks input and closes.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class PromoterController : NguiScreenController {
    [Inject]
    private CrewManager crewManager;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private GameEventManager gameEventManager;

    [SerializeField]
    private UnityEngine.GameObject tabConsumables;
    [SerializeField]
    private UnityEngine.GameObject tabEvents;

    [SerializeField]
    private UnityEngine.GameObject lockObject;

    [SerializeField]
    private UILabel labelEventInfo;
    [SerializeField]
    private UILabel labelLockTimer;

    [SerializeField]
    private UISprite tabConsumablesSelection;
    [SerializeField]
    private UISprite tabEventsSelection;

    [SerializeField]
    private UISprite[] consumableSelection;
    [SerializeField]
    private UILabel[] consumablePriceLabels;

    [SerializeField]
    private NoBindingButton acceptButton;

    [SerializeField]
    private NoBindingButton raceClubEventButton;
    [SerializeField]
    private UISprite raceClubEventSelection;

    [SerializeField]
    private NoBindingButton driversBattleEventButton;
    [SerializeField]
    private UISprite driversBattleEventSelection;

    [SerializeField]
    private UITexture promoterImage;

    /// <summary>
    /// Price id of the chosen paid multiplier; null for the free option and while the events tab is
    /// open.
    /// </summary>
    private int? selectedMultiplier;
    private NDataCrewMember crew;
    /// <summary>
    /// Null until an event button is pressed; cleared when returning to the consumable tab.
    /// </summary>
    private EventType? selectedEvent;
    /// <summary>
    /// Held from the UsePromoter request until OnUseFail or Close releases it.
    /// </summary>
    private UIManager.InputLock inputLock;
    private PromoterTab selectedTab;

    /// <summary>
    /// Starts true, but OnStart forces UpdateCrewLock, which sets the real state.
    /// </summary>
    private bool crewLocked = true;

    private enum PromoterTab {
        ConsumableMultiplier,
        UnlockEvents
    }

    /// <summary>
    /// Used only for the warning in OnAcceptClicked about nearing the free races limit.
    /// </summary>
    private const int FREE_MULTIPLIERS = 3;

    protected override void OnStart() {
        // SelectMultiplier maps each index to its price id, which fills the price labels. Index 0
        // leaves selectedMultiplier null, so a new Price is used for it. Both arrays need at least
        // four entries.
        for (int i = 0; i < 4; i++) {
            SelectMultiplier(i);
            Price price = selectedMultiplier != null
                ? settings.GetPrice(selectedMultiplier.Value)
                : new Price();
            consumablePriceLabels[i].text = price.PremiumAmount == 0
                ? "labelFree".Localize()
                : price.PremiumAmount.ToString("0");
        }
        SelectMultiplier(0);

        crew = crewManager.CreateCrewMemberProperty(CrewSpeciality.PROMOTER);
        UpdateCrewLock(true);
        // With andActive false, each button is enabled only when its event is present, its group
        // is unlocked and it is not yet raceable.
        raceClubEventButton.SetEnabled(IsPromoterEventAvailable(EventType.CLAN_TOURNAMENT, false), true);
        driversBattleEventButton.SetEnabled(IsPromoterEventAvailable(EventType.DRIVERS_BATTLE, false), true);
        selectedEvent = null;
        selectedMultiplier = null;

        // Marking this tab as selected makes OpenConsumableTab return early until the events tab
        // has been opened.
        selectedTab = PromoterTab.ConsumableMultiplier;
        UpdateStatusText();

        settings.Profile.CrossSessionData.CrewMemberPromoterReadyMark = false;
    }

    public override void OnBackPressed() {
        CloseScreen();
    }

    private void UpdateCrewLock(bool force) {
        // The promoter counts as locked whenever its cooldown text is non-empty.
        var lockStatus = !string.IsNullOrEmpty(crew.CooldownTime);
        // Update calls this every frame without force, so the lock UI is touched only when the
        // state changes.
        if (!force && crewLocked == lockStatus) {
            return;
        }
        crewLocked = lockStatus;
        lockObject.SetActive(crewLocked);
        promoterImage.color = crewLocked ? UnityEngine.Color.black : UnityEngine.Color.white;
    }

    private void UpdateStatusText() {
        if (selectedTab == PromoterTab.UnlockEvents) {
            if (selectedEvent == null) {
                // When both events are already raceable, there is nothing left to unlock, and the
                // first label is shown.
                if (IsPromoterEventAvailable(EventType.CLAN_TOURNAMENT, true) && IsPromoterEventAvailable(EventType.DRIVERS_BATTLE, true)) {
                    labelEventInfo.text = "labelPromoterEventSUnAvblStaus".Localize();
                } else {
                    labelEventInfo.text = "labelPromoterEventSAvblStaus".Localize();
                }
            } else {
                var eventNameString = selectedEvent.Value.ToString().Localize();
                // For a selected event, the status is one of three: already raceable, not offered
                // on this car, or ready to unlock.
                if (IsPromoterEventAvailable(selectedEvent.Value, true)) {
                    labelEventInfo.text = "labelPromoterEventUnAvblStaus".Localize(eventNameString);
                } else if (!IsPromoterEventAvailable(selectedEvent.Value, false)) {
                    labelEventInfo.text = "labelPromoterEventCarlater".Localize();
                } else {
                    labelEventInfo.text = "labelPromoterEventAvblStaus".Localize(eventNameString);
                }
            }
        } else {
            // On the consumable tab, the status shows how many promoter races remain, or the
            // inactive text at zero.
            var racesCount = this.settings.Profile.PromoterRacesCount;
            labelEventInfo.text = racesCount > 0
                ? "labelPromoterConsBonusActive".Localize(racesCount)
                : "labelPromoterConsBonusUnActv".Localize();
        }
    }

    private void Update() {
        if (crew == null) return;

        UpdateCrewLock(false);
        // The label is rewritten only when the cooldown text differs, not on every frame.
        if (crewLocked && labelLockTimer.text != crew.CooldownTime) {
            labelLockTimer.text = crew.CooldownTime;
        }
    }

    /// <summary>
    /// Since ^ binds tighter than &amp;&amp;, both event branches require an unlocked group, an
    /// event on the current car, and andActive XOR not raceable. So andActive false asks whether
    /// the event is locked and can be unlocked, and andActive true asks whether it is already
    /// raceable.
    /// </summary>
    private bool IsPromoterEventAvailable(EventType eventType, bool andActive) {
        var promoterEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(eventType);
        if (eventType == EventType.CLAN_TOURNAMENT) {
            return settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_DAILY)
                    && promoterEvent != null
                    && andActive ^ !promoterEvent.IsRaceable;
        }

        if (eventType == EventType.DRIVERS_BATTLE) {
            return settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_DAILY_NEW)
                    && promoterEvent != null
                    && andActive ^ !promoterEvent.IsRaceable;
        }

        // Any other event type is never available.
        return false;
    }

    #region Button flow

    public void OpenConsumableTab() {
        // Returning early keeps the current selection when the tab is already open.
        if (selectedTab == PromoterTab.ConsumableMultiplier) return;
        tabEvents.SetActive(false);
        tabEventsSelection.gameObject.SetActive(false);
        tabConsumables.SetActive(true);
        tabConsumablesSelection.gameObject.SetActive(true);

        selectedEvent = null;
        selectedTab = PromoterTab.ConsumableMultiplier;
        SelectMultiplier(0);
        UpdateStatusText();
        UpdateCrewLock(true);
        // This enables accept after SelectMultiplier(0) set it from the free limit;
        // OnAcceptClicked still blocks the free option at the limit.
        acceptButton.SetEnabled(true);
    }

    public void OpenEventsTab() {
        if (selectedTab == PromoterTab.UnlockEvents) return;
        tabConsumables.SetActive(false);
        tabConsumablesSelection.gameObject.SetActive(false);
        tabEvents.SetActive(true);
        tabEventsSelection.gameObject.SetActive(true);

        selectedMultiplier = null;
        selectedTab = PromoterTab.UnlockEvents;
        // Accept stays disabled and both highlights are hidden until an event is picked.
        acceptButton.SetEnabled(false);
        raceClubEventSelection.gameObject.SetActive(false);
        driversBattleEventSelection.gameObject.SetActive(false);
        UpdateStatusText();
    }

    public void BuyConsumablesMultiplier1() {
        SelectMultiplier(0);
    }

    public void BuyConsumablesMultiplier2() {
        SelectMultiplier(1);
    }

    public void BuyConsumablesMultiplier3() {
        SelectMultiplier(2);
    }

    public void BuyConsumablesMultiplier4() {
        SelectMultiplier(3);
    }

    public void SelectRaceClub() {
        selectedEvent = EventType.CLAN_TOURNAMENT;
        raceClubEventSelection.gameObject.SetActive(true);
        driversBattleEventSelection.gameObject.SetActive(false);
        // Accept is enabled only if the picked event can still be unlocked.
        acceptButton.SetEnabled(IsPromoterEventAvailable(selectedEvent.Value, false));
    }

    public void SelectDriversBattle() {
        selectedEvent = EventType.DRIVERS_BATTLE;
        raceClubEventSelection.gameObject.SetActive(false);
        driversBattleEventSelection.gameObject.SetActive(true);
        acceptButton.SetEnabled(IsPromoterEventAvailable(selectedEvent.Value, false));
    }

    private void SelectMultiplier(int num) {
        for (int i = 0; i < 4; i++) {
            // Only the chosen option's highlight is shown.
            consumableSelection[i].gameObject.SetActive(i == num);
        }
        switch (num) {
            case 0:
                selectedMultiplier = null;
                // The free option can be accepted only while PromoterRacesCount is below
                // FreePromoterRacesLimit.
                acceptButton.SetEnabled(settings.Profile.PromoterRacesCount < settings.Config.FreePromoterRacesLimit, "labelEnoughDoublePrizesAlready");
                break;
            case 1:
                selectedMultiplier = network_crewConstants.CREW_PROMOTER_10_RACES_PRICE_ID;
                acceptButton.SetEnabled(true);
                break;
            case 2:
                selectedMultiplier = network_crewConstants.CREW_PROMOTER_50_RACES_PRICE_ID;
                acceptButton.SetEnabled(true);
                break;
            case 3:
                selectedMultiplier = network_crewConstants.CREW_PROMOTER_200_RACES_PRICE_ID;
                acceptButton.SetEnabled(true);
                break;
        }
    }

    public void OnAcceptClicked() {
        // && binds tighter than ||, so this returns on the events tab with no pick, or when the
        // picked event cannot be unlocked.
        if (selectedEvent == null && selectedTab == PromoterTab.UnlockEvents || selectedEvent != null && !IsPromoterEventAvailable(selectedEvent.Value, false)) {
            return;
        }

        if (selectedMultiplier == null && selectedTab == PromoterTab.ConsumableMultiplier) {
            // multiplier not selected, but tab opened (default free multipliers)
            if (settings.Profile.PromoterRacesCount >= settings.Config.FreePromoterRacesLimit) {
                tickersManager.ShowMessage("labelEnoughDoublePrizesAlready");
                return;
            }

            if (settings.Profile.PromoterRacesCount + FREE_MULTIPLIERS >= settings.Config.FreePromoterRacesLimit) {
                // just informer for user in order to not cause beliefs in his mind (your bonuses will be added anyway)

                tickersManager.ShowMessage("labelEnoughDoublePrizesAlready");
            }
        }

        // The success callback receives the unlock price. If this screen is not shown at that
        // moment, the purchase waits for OnShown.
        crewManager.UseCrewMember(CrewSpeciality.PROMOTER, price => {
            if (Shown) {
                UseCrewPromoter(price);
            } else {
                OnShown += () => UseCrewPromoter(price);
            }
        }, () => {
            // cancelled
        });
    }

    private void UseCrewPromoter(Price unlockPrice) {
        // The free option and the events tab contribute a new, empty Price.
        var skipMultiplierPrice = selectedMultiplier != null 
            ? settings.GetPrice(selectedMultiplier.Value) 
            : new Price();

        // Input is locked just before the request, and every outcome releases it. A funds check
        // failure goes through OnUseFail and closes the screen.
        crewManager.CheckEnoughFunds(skipMultiplierPrice, unlockPrice, settings.Profile.PlayerCars.CurrentCar.StockCar, (finalPrice) => {
            inputLock = uiManager.LockInput();
            crewManager.UsePromoter(finalPrice, selectedMultiplier, selectedEvent, OnUseSuccess, OnUseFail);
        }, OnUseFail);
    }

    private void OnUseFail() {
        // The lock is released and cleared so it cannot be released twice.
        if (inputLock != null) {
            inputLock.Unlock();
            inputLock = null;
        }
        CloseScreen();
    }

    private void OnUseSuccess() {
        if (selectedTab == PromoterTab.ConsumableMultiplier) {
            tickersManager.ShowMessage("labelPromoterMultipActivTiker");
            Close();
        } else if (selectedTab == PromoterTab.UnlockEvents) {
            // The events tab reloads the car's events before closing so the unlocked event
            // appears.
            tickersManager.ShowLocalizedMessage("labelPromoterEventUnlTiker".Localize(selectedEvent.Value.ToString().Localize()));
            gameEventManager.ForceReloadEventsForCurrentCar(Close);
        }
    }

    private void Close() {
        // Input may not be locked if Close runs on a path where no request was made.
        if (inputLock != null) {
            inputLock.Unlock();
        }
        CloseScreen();
    }
    #endregion
}
