/*
 * Drives the mechanic screen's entry state. Three buttons raise events to create a blueprint,
 * manage blueprints or trade a car, and a cooldown panel shows a countdown with a paid reset. Init
 * injects dependencies, stores the inventory and animator, jumps to the Main or Cooldown state and
 * wires the buttons. UpdateWelcomeScreen plays the matching state and stores the cooldown deadline
 * as a Time.time value. Button interactability is set only after that animation finishes. Update
 * refreshes the countdown once a second and re-runs UpdateWelcomeScreen when the deadline passes;
 * app resume and a cooldown reset also trigger it.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MechanicScreenWelcomeState : MonoBehaviour {
    [Inject] private Settings settings;
    [Inject] private SpriteManager rewardAssets;
    [Inject] private MechanicManager mechanicManager;
    [Inject] private UIManager uiManager;
    [Inject] private CrewManager crewManager;
    [Inject] private PriceManager priceManager;
    [Inject] private TickersManager tickerManager;
    [Inject] private ApplicationEventDispatcher appEvents;

    [SerializeField] private RectTransform mainPointRoot;
    [SerializeField] private RectTransform cooldownRoot;

    [Header("Button Panel")]
    [SerializeField] private Button createNewBtn;
    [SerializeField] private Button manageBtn;
    [SerializeField] private Button tradeCarBtn;

    [Header("Cooldown")]
    [SerializeField] private Text cooldownTimeTxt;
    [SerializeField] private Text cooldownResetPriceTxt;
    [SerializeField] private Button cooldownBtn;

    /// <summary>
    /// Time.time at which the countdown labels are next refreshed; it starts at 0, so the first
    /// cooldown frame refreshes at once.
    /// </summary>
    private float nextTimerUpd;
    /// <summary>
    /// -1 means no deadline is pending; otherwise it is the Time.time at which Update re-evaluates
    /// the cooldown.
    /// </summary>
    private float cooldownEnd = -1;

    public MechanicInventory Inventory { get; set; }
    
    private Planimator animator;

    public event Action OnCreateBp;
    public event Action OnManageBp;
    public event Action OnTradeCar;

    /// <summary>
    /// For example, three cars always qualify, and two cars qualify only while the crew racer has
    /// no active car (id 0), because that car is left out of the trade list.
    /// </summary>
    private bool TradeCarAvailable => 
        settings.Profile.PlayerCars.Count > 2 ||
        settings.Profile.PlayerCars.Count == 2 && crewManager.CrewRacerActiveCarId == 0;

    /// <summary>
    /// Reads Inventory, so it is valid only after Init has assigned it.
    /// </summary>
    private bool ManageAvailable => Inventory.BlueprintsWithAvailableImprover.Count != 0;

    private void Awake() {
        // Awake injects only if injection has not happened yet, so it can subscribe to resume
        // before Init runs; Init injects again regardless.
        if (appEvents == null) DependencyInjector.Inject(this);
        appEvents.OnResume += OnResume;
    }

    private void OnDestroy() {
        appEvents.OnResume -= OnResume;
    }

    private void OnResume() {
        if (mainPointRoot.gameObject.activeSelf) {
            UpdateWelcomeScreen();
        }
    }

    public void Init(MechanicInventory inventory, Planimator animator) {
        DependencyInjector.Inject(this);

        Inventory = inventory;
        this.animator = animator;

        var initState = mechanicManager.InCooldown ? "Cooldown" : "Main";
        // Sampling at time 0 shows the starting state immediately, without a transition.
        animator.Sample(initState, 0);

        UpdateWelcomeScreen();
        createNewBtn.AlwaysListenClick(() => {
            // Each handler ignores clicks during cooldown. Locked features show a ticker message
            // instead of raising their event.
            if (mechanicManager.InCooldown) return;
            if (createNewBtn.interactable) OnCreateBp.Fire();
        });
        manageBtn.AlwaysListenClick(() => {
            if (mechanicManager.InCooldown) return;
            if (ManageAvailable && manageBtn.interactable) OnManageBp.Fire();
            if (!ManageAvailable) {
                tickerManager.ShowMessage("labelCrewMechanic_ManageBlueprintLocked_Ticker");
            }
        });
        tradeCarBtn.AlwaysListenClick(() => {
            if (mechanicManager.InCooldown) return;
            if (TradeCarAvailable && tradeCarBtn.interactable) OnTradeCar.Fire();
            if (!TradeCarAvailable) {
                tickerManager.ShowMessage("labelCrewMechanic_TradeCarLocked_Ticker");
            }
        });
    }

    public void UpdateWelcomeScreen(Action callback = null) {
        var state = string.Empty;
        if (mechanicManager.InCooldown) {
            // For example, Time.time 100 with 3600 seconds left stores 3700 as the deadline
            // checked in Update.
            cooldownEnd = Time.time + mechanicManager.CooldownTimeLeftSec;
            state = "Cooldown";
        } else {
            state = "Main";
            cooldownEnd = -1;
        }
        animator.Play(state, () => {
            // Buttons change only once the state animation completes, so they keep their previous
            // interactability while it plays.
            UpdateBtnInteractable(!mechanicManager.InCooldown);
            callback.Fire();
        });
        // Persists whether the mechanic is in cooldown in cross-session profile data.
        settings.Profile.CrossSessionData.MechanicScheduleIconNotification = mechanicManager.InCooldown;
    }

    public void EnableMainScreen(bool enable) {
        mainPointRoot.gameObject.SetActive(enable);
        cooldownRoot.gameObject.SetActive(enable);
    }

    public void OnResetCooldownClick() {
        // The reset is requested only after CheckFunds accepts the price. Success and failure both
        // schedule the same delayed refresh.
        priceManager.CheckFunds(mechanicManager.ResetCooldownPrice, () => {
            mechanicManager.ResetCooldown(r => {
                DelayScreenUpd();
            }, e => {
                DelayScreenUpd();
            });
        });
    }

    private void DelayScreenUpd() {
        StartCoroutine(DelayScreenUpd_Coroutine());
    }

    private IEnumerator DelayScreenUpd_Coroutine() {
        // The refresh runs only after two frames have finished, not inside the reset callback.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        UpdateWelcomeScreen();
    }

    private void Update() {
        // The labels update at most once a second while cooldown lasts.
        if (mechanicManager.InCooldown && nextTimerUpd < Time.time) {
            cooldownTimeTxt.text = DateUtils.FormatTime(mechanicManager.CooldownTimeLeftSec, DateUtils.TimeFormat.DHMS);
            cooldownResetPriceTxt.text = "№" + mechanicManager.ResetCooldownPrice.PremiumAmount;
            nextTimerUpd = Time.time + 1f;
        }

        // If the manager still reports cooldown, UpdateWelcomeScreen stores a new deadline;
        // otherwise it resets to -1 and these calls stop.
        if (cooldownEnd > 0 && Time.time > cooldownEnd) {
            UpdateWelcomeScreen();
        }
    }

    private void UpdateBtnInteractable(bool mechanicAvailable) {
        createNewBtn.interactable = mechanicAvailable;
        manageBtn.interactable = mechanicAvailable && ManageAvailable;
        tradeCarBtn.interactable = mechanicAvailable && TradeCarAvailable;

        // Passes all four buttons, including the cooldown reset, so gamepad focus can follow the
        // new interactable states.
        uiManager.ActiveScreen.UpdateGamepadSelected(createNewBtn, manageBtn, tradeCarBtn, cooldownBtn);
    }

    public struct TestSubjects {
        public Button Create;
        public Button Manage;
        public Button TradeCar;
    }

    public TestSubjects UITest() {
        return new TestSubjects {
            Create = createNewBtn,
            Manage = manageBtn,
            TradeCar = tradeCarBtn
        };
    }
}
