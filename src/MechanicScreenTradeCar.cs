/*
 * Lists the player's cars as toggle tiles, oldest first, leaving out the car the crew racer is
 * currently using. Selecting a tile asks the mechanic manager for a disassemble quote, which is
 * cached per car and drawn as a reward preview, with the VIP percentage bonus added when it
 * applies. Trading asks for confirmation, and asks again if the VIP bonus ended after the preview
 * was built. It then trades the car, reloads events and opens a reward popup. OnStateOver is
 * raised when the active screen is next shown, or after a failure that is not a network error.
 * Init must run first because it injects dependencies and creates the cache.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using ThriftCar = EVTELIX.Network.Thrift.Model.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

public class MechanicScreenTradeCar : MonoBehaviour {
    [Inject] UIManager uiManager;
    [Inject] Settings settings;
    [Inject] MechanicManager mechanicManager;
    [Inject] RewardsManager rewardsManager;
    [Inject] CrewManager crewManager;
    [Inject] GameEventManager gameEventManager;
    [Inject] VipManager vipManager;

    [SerializeField] private CarTile tilePrefab;
    [SerializeField] private SnapList snapList;
    [SerializeField] private ToggleGroup toggleGroup;

    [Header("Car Name & Model")]
    [SerializeField] private GameObject carNameRoot;
    [SerializeField] private Text boldText;
    [SerializeField] private Text lightText;

    [SerializeField] private RectTransform rewardRoot;
    [SerializeField] private Button tradeButton;

    private PlayerCar selectedCar;
    /// <summary>
    /// Disassemble quotes keyed by car, filled only by SaveResponse; a car already present is never
    /// queried again while this instance lives.
    /// </summary>
    private Dictionary<PlayerCar, CrewMechanicQueryCarDisassembleResponse> cachedQueries;
    /// <summary>
    /// Recomputed on every preview rebuild, so at confirm time it tells whether the shown price
    /// included a VIP bonus that has since lapsed.
    /// </summary>
    private bool vipStatusActiveWhenQuery;
    public event Action OnStateOver;

    public MechanicScreenTradeCar.TestSubjects UITest() {
        return new MechanicScreenTradeCar.TestSubjects {
            TradeButton = tradeButton,
            CarListRoot = snapList.ContentRoot
        };
    }

    public void Init(MechanicScreenStatusBar statusBar) {
        DependencyInjector.Inject(this);

        statusBar.Refresh("btnLabelMechanic".Localize(), "labelCrewMechanicStatusBarSelectCar".Localize());
        cachedQueries = new Dictionary<PlayerCar, CrewMechanicQueryCarDisassembleResponse>();

        // Ordering by TimeCreated puts the oldest car first; skipping the crew racer's active car
        // keeps it out of the tradable list.
        foreach (var car in settings.Profile.PlayerCars.OrderBy(c => c.ThriftPlayerCar.TimeCreated)) {
            if (crewManager.CrewRacerActiveCarId == car.Id) continue;

            var tile = Instantiate(tilePrefab);
            tile.Rect.SetParent(toggleGroup.transform, false);
            tile.Init(car);
            tile.DisableStatusMarks();
            tile.Toggle.group = toggleGroup;
            // Each lambda captures its own loop car; deselection events (false) are ignored in
            // ApplyCarSelected.
            tile.Toggle.onValueChanged.AddListener(v => ApplyCarSelected(v, car));
        }
        snapList.Align(false);
        snapList.SnapToMinBound(0, SnapList.SelectType.SnapImmediate);
        
        // If nothing is selected yet, this only clears the reward area, and UpdateSelectedInfo
        // hides the name block.
        UpdateTradeCarReward();
        UpdateSelectedInfo();
    }

    public void OnTradeCarClick() {
        uiManager.Alert.Confirm("labelCrewMechanicTradeCarConfrim", "labelYes", OnTradeCarConfirmed, "labelNo");
    }

    private void OnTradeCarConfirmed() {
        if (vipStatusActiveWhenQuery && !vipManager.IsVipStatusActive()) {
            // The message quotes DisassembleFunds from the cached, unboosted response, which is
            // what the player gets without the bonus.
            var msg = "labelTradeCarVipBonusEnded".Localize("~" + cachedQueries[selectedCar].DisassembleFunds);
            uiManager.Alert.Confirm(msg, "labelYes", TradeCar, "labelNo", uiManager.ActiveScreen.OnBackPressed);
        } else {
            TradeCar();
        }
    }

    private void TradeCar() { 
        // Balances are snapshotted before the request so the popup can show the increase, e.g.
        // 1000 before and 1450 after gives a funds prize of 450.
        int cachedFunds = settings.Profile.Funds;
        int cachedPrem = settings.Profile.PremiumFunds;
        mechanicManager.TradeCar(selectedCar, response => {
            gameEventManager.ForceReloadEventsForCurrentCar(() => {
                // Subscribed before the popup opens, so OnStateOver fires the next time the screen
                // active at this moment raises OnShown.
                uiManager.ActiveScreen.OnShown += OnStateOver;
                var rewardPrizes = response.ToRewardPrizes();
                if (settings.Profile.Funds > cachedFunds) {
                    rewardPrizes.Add(new RewardPrize(new EVTELIX.PrizeViewWrappers.PrizeFunds { amount = settings.Profile.Funds - cachedFunds }));
                }

                if (settings.Profile.PremiumFunds > cachedPrem) {
                    rewardPrizes.Add(new RewardPrize(new EVTELIX.PrizeViewWrappers.PrizeFunds { amount = settings.Profile.PremiumFunds - cachedPrem }));
                }

                var rewardPopup = uiManager.Open<RewardPopupScreen>();
                rewardPopup.Init(
                    "labelCrewMechanicCarDissasembledRewardHead".Localize(),
                    "labelCrewMechanicCarDissasembledRewardBody".Localize(),
                    rewardPrizes
                );
            });
        }, e => {
            // Network errors leave the player in this state; any other error ends it at once.
            if (!ErrorHandler.IsNetworkError(e)) {
                OnStateOver.Fire();
            }
        });
    }

    private void ApplyCarSelected(bool val, PlayerCar car) {
        if (!val) return;

        selectedCar = car;
        // The count includes the crew racer's car, so trading is enabled only if the profile owns
        // at least two cars.
        tradeButton.interactable = settings.Profile.PlayerCars.Count > 1;
        // The car's name block is refreshed inside UpdateTradeCarReward, once a cached quote
        // exists for this car.
        UpdateTradeCarReward();
    }

    private void UpdateSelectedInfo() {
        carNameRoot.SetActive(selectedCar != null);
        if (selectedCar == null) {
            boldText.text = string.Empty;
            lightText.text = string.Empty;

            return;
        }

        boldText.text = ("brand_" + selectedCar.StockCar.BrandId).Localize();
        lightText.text = selectedCar.StockCar.ShortModelName;

        if (!string.IsNullOrEmpty(selectedCar.Name)) {
            // A custom name is appended in quotes, e.g. model X named Y shows as X "Y".
            lightText.text += " \"" + selectedCar.Name + "\"";
        }
    }

    private void UpdateTradeCarReward() {
        // Old reward widgets are removed first, so an empty selection or a pending query leaves
        // the area blank.
        rewardRoot.transform.DestroyChildren();
        if (selectedCar == null) return;

        if (!cachedQueries.ContainsKey(selectedCar)) {
            // The success lambda reads selectedCar when the reply arrives, not when the request is
            // sent. On error the method runs again, issuing a new query for whatever car is
            // selected at that time.
            mechanicManager.QueryTradeCar(selectedCar, resp => SaveResponse(selectedCar, resp), e => { UpdateTradeCarReward(); return true; });
            return;
        }
        UpdateSelectedInfo();

        // Working on a clone keeps the VIP bonus from piling up on the cached response across
        // rebuilds.
        var resp = cachedQueries[selectedCar].Clone();
        var disassembleBonus = vipManager.GetCarDisassemblePercentageBonus();
        vipStatusActiveWhenQuery = vipManager.IsVipStatusActive() && disassembleBonus > 0;
        if (vipStatusActiveWhenQuery) {
            // The bonus is rounded up, e.g. 1250 funds with a 15 percent bonus adds ceil(187.5) =
            // 188, for 1438.
            resp.DisassembleFunds += (int)Mathf.Ceil(resp.DisassembleFunds * disassembleBonus / 100f);
        }

        rewardsManager.SpawnRewards<MiniRewardController>(resp, rewardRoot.gameObject.transform);
    }

    private void SaveResponse(PlayerCar car, CrewMechanicQueryCarDisassembleResponse resp) {
        // Replies that arrive after the component is disabled are dropped and not cached.
        if (!isActiveAndEnabled) return;

        cachedQueries[car] = resp;
        UpdateTradeCarReward();
    }

    public struct TestSubjects {
        public Button TradeButton;
        public RectTransform CarListRoot;
    }
}
