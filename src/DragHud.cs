/*
 * Drives the drag-race heads-up display: owners push car state in through setters and methods
 * (rpm, speed, gear, nitro, race time, path positions) and subscribe to pointer events on the
 * accelerator, gear-up, nitro, launch and cheat triggers, which AddTrigger wires into EventTrigger
 * entries. SetRevLimiter sets the tachometer scale that SetOptimalRpm and SetRpm divide by, so it
 * has to run before them. Buttons change interactability over the race: Awake locks launch, nitro
 * and gear-up, StartCountdown unlocks launch in semaphore mode, and StartRace unlocks nitro and
 * gear-up while locking accelerator and launch. The rpm grade against the optimal band colours the
 * indicator and picks shift and launch messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drift;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragHud : Hud
{
    [Inject]
    private SystemTools systemTools;
    [Inject]
    private UIAssetManager assetManager;

    [Header("Buttons"), SerializeField]
    private EventTrigger accelerator;
    [SerializeField]
    private EventTrigger gearUp;
    [SerializeField]
    private EventTrigger launch;
    [SerializeField]
    private EventTrigger cheat;
    [SerializeField]
    private EventTrigger nitro;
    [SerializeField]
    private Animator nitroAnim;

    [Header("RPM"), SerializeField]
    private Text rpmText;
    [SerializeField]
    private Planimator rpmAnim;

    [Header("Optimal RPM"), SerializeField]
    private MeshImage optimalRpmMark;
    [SerializeField]
    private Sprite optimalRpmMarkSprite;
    [SerializeField]
    private Sprite optimalRpmMarkHighlightSprite;
    [SerializeField]
    private Image optimalRpmIndicator;
    [SerializeField]
    private MeshImage redMarkup;
    [SerializeField]
    private Transform markupDigitsParent;

    [Header("Speed"), SerializeField]
    private Text speed;
    [SerializeField]
    private Text speedName;
    [SerializeField]
    private Planimator speedAnim;

    [Header("Gears"), SerializeField]
    private Transform gearsParent;
    [SerializeField]
    private Planimator gearsAnim;
    [SerializeField]
    private Image tractionControlIndicator;

    [Header("Paths"), SerializeField]
    private Planimator playerPathAnim;
    [SerializeField]
    private Planimator opponentPathAnim;

    [Header("Time/Distance"), SerializeField]
    private Text time;
    [SerializeField]
    private Text reactionTime;
    [SerializeField]
    private Image distance;

    [Header("Launch"), SerializeField]
    private Planimator countdownAnim;
    [SerializeField]
    private GameObject semaphore;
    [SerializeField]
    private Planimator semaphorePlanimator;
    [SerializeField]
    private string semaphoreDisqualified;
    [SerializeField]
    private string semaphoreHide;

    [Header("Messages"), SerializeField]
    private Animator shiftMessageAnim;
    [SerializeField]
    private Planimator engineBlownAnim;
    [SerializeField]
    private Planimator engineStalledAnim;
    [SerializeField]
    private Planimator disqualifiedAnim;
    [SerializeField]
    private Planimator waitingOpponentAnim;
    [SerializeField]
    private Planimator opponentDisconnectedAnim;
    [SerializeField]
    private Planimator opponentDisconnectedMessage;

    [Header("Tutorial"), SerializeField]
    private Planimator tutorialPlanimator;
    [SerializeField]
    private CanvasGroup tutorPointerAccel;
    [SerializeField]
    private CanvasGroup tutorPointerGear;
    [SerializeField]
    private CanvasGroup tutorPointerNitro;

    [Header("Smiles"), SerializeField]
    private GameObject smiles;
    [SerializeField]
    private GameObject smilesButton;

    [SerializeField]
    private GameObject rainIcon;

    public event Action<SmileType> OnSmile;

    /// <summary>
    /// Highest gear, set through GearsCount; the Gear setter locks gear-up once this is reached.
    /// </summary>
    private int gearsCount;
    /// <summary>
    /// Starts at 1, so the first Gear change animates from gear 1's frame.
    /// </summary>
    private int gear = 1;
    /// <summary>
    /// Last speed rounded up, which SetSpeed compares against to skip redraws when the rounded
    /// value is unchanged.
    /// </summary>
    private int currentSpeed;
    private float rpm;
    private float optimalRpm;
    private float optimalRpmSize;
    /// <summary>
    /// Tachometer full scale, a whole number of thousands from SetRevLimiter; it is zero until that
    /// call, and SetOptimalRpm and SetRpm divide by it.
    /// </summary>
    private float tachometerMaxRpm;
    private bool gearTutorPointerEnabled;
    private bool accelTutorPointerEnabled;
    private bool nitroTutorPointerEnabled;
    private NumericString raceTimeStr;
    private NumericString rpmStr;
    private NumericString speedStr;
    /// <summary>
    /// Maps each subscribed Action to the wrapper delegate registered on its trigger entry, so
    /// RemoveTrigger can hand RemoveListener the same delegate instance.
    /// </summary>
    private readonly Dictionary<Action, UnityEngine.Events.UnityAction<BaseEventData>> buttonListeners = new Dictionary<Action, UnityEngine.Events.UnityAction<BaseEventData>>();

    public bool HasNitro { get; set; }
    public bool RaceStarted { get; set; }
    public bool OpponentCrashed { get; set; }
    public bool SmilesEnabled { set { smiles.SetActive(value); } }
    public bool CheatEnabled { set { cheat.gameObject.SetActive(value); } }
    public bool PlayerPathEnabled { set { playerPathAnim.gameObject.SetActive(value); } }
    public bool OpponentPathEnabled { set { opponentPathAnim.gameObject.SetActive(value); } }

    public float ReactionTime
    {
        set
        {
            // Three decimals, e.g. 0.2456 is shown as "0.246".
            reactionTime.text = value.ToString("0.000");
        }
    }

    public float PlayerPathPosition { set { playerPathAnim.Sample(value); } }
    public float OpponentPathPosition { set { opponentPathAnim.Sample(value); } }

    public Distance Distance
    {
        set
        {
            // The sprite is looked up by the distance's sprite name in the "HUD" atlas.
            distance.sprite = assetManager.LoadSpriteFromAtlas(value.GetSpriteName(), "HUD");
        }
    }

    public Grade RpmGrade
    {
        // Graded on demand from the rpm last passed to SetRpm, so Gear and StartRace get the grade
        // at the moment they run.
        get { return StatisticsUtils.CalculateRpmGrade(rpm, optimalRpm, optimalRpmSize); }
    }

    public bool WaitingForOpponent
    {
        set
        {
            if (value)
            {
                waitingOpponentAnim.PlayDefault();
            }
            else
            {
                waitingOpponentAnim.Stop();
                // Besides stopping the animation, the object is deactivated so it is no longer
                // shown.
                waitingOpponentAnim.gameObject.SetActive(false);
            }
        }
    }

    public bool AccelTutorPointerEnabled
    {
        get
        {
            return accelTutorPointerEnabled;
        }
        set
        {
            // Repeated sets of the same value return here, so a caller that assigns every frame,
            // as RaceTutorialHelper.Update does, starts the pointer fade only when the value
            // actually changes.
            if (accelTutorPointerEnabled == value)
            {
                return;
            }
            accelTutorPointerEnabled = value;
            EnableTutor(tutorPointerAccel, value);
        }
    }

    public bool GearTutorPointerEnabled
    {
        get
        {
            return gearTutorPointerEnabled;
        }
        set
        {
            if (gearTutorPointerEnabled == value)
            {
                return;
            }
            gearTutorPointerEnabled = value;
            EnableTutor(tutorPointerGear, value);
        }
    }

    public bool NitroTutorPointerEnabled
    {
        get
        {
            return nitroTutorPointerEnabled;
        }
        set
        {
            if (value == NitroTutorPointerEnabled)
            {
                return;
            }
            nitroTutorPointerEnabled = value;
            EnableTutor(tutorPointerNitro, value);
        }
    }

    public bool AccelTutor
    {
        set
        {
            AccelTutorPointerEnabled = value;
            if (value)
            {
                // The gear-up button is hidden during the acceleration lesson; GearUpTutor shows
                // it again.
                gearUp.gameObject.SetActive(false);
                tutorialPlanimator.Play("Tutorial Acceleration");
            }
            else
            {
                tutorialPlanimator.Stop();
            }
        }
    }

    public bool GearUpTutor
    {
        set
        {
            GearTutorPointerEnabled = value;
            if (value)
            {
                gearUp.gameObject.SetActive(true);
                // Sampling frame zero first rewinds the clip so it plays from its start.
                tutorialPlanimator.Sample("Tutorial Gear Up", 0);
                tutorialPlanimator.Play("Tutorial Gear Up");
            }
            else
            {
                tutorialPlanimator.Stop();
            }
        }
    }

    public int GearsCount
    {
        set
        {
            gearsCount = value;
            // Children named Gear1 through Gear8 are toggled by number, e.g. a value of 5 shows
            // Gear1 to Gear5 and hides Gear6 to Gear8; values above 8 show all of them.
            for (var i = 1; i <= 8; i++)
            {
                gearsParent.Find("Gear" + i).gameObject.SetActive(i <= value);
            }
        }
    }

    public int Gear
    {
        get { return gear; }
        set
        {
            if (gear == value)
            {
                return;
            }
            // The first state's frame range runs from the old gear's position to the new one: at
            // 30 frames per second, going from gear 2 to 3 plays frames 60 to 90.
            var state = gearsAnim.States[0];
            state.RangeStart = Mathf.CeilToInt(gear*state.Animation.frameRate);
            state.RangeEnd = Mathf.CeilToInt(value*state.Animation.frameRate);
            gearsAnim.PlayDefault();
            gear = value;
            // Reaching the top gear locks gear-up so no further shift can be requested.
            if (value >= gearsCount)
            {
                SetInteractable(gearUp, false);
            }
            // Graded at the rpm when the shift is reported; below the good band this gives
            // EarlyShift.
            ShowOptimalRpmMessage("EarlyShift", "GoodShift", "PerfectShift", "OverRev");
        }
    }

    public bool TractionControl
    {
        set
        {
            var color = tractionControlIndicator.color;
            // Fully opaque when on, faint at 0.1 alpha when off.
            color.a = value ? 1 : 0.1f;
            tractionControlIndicator.color = color;
        }
    }

    public bool LaunchEnabled
    {
        set
        {
            launch.gameObject.SetActive(value);
            // The reaction-time panel is shown whatever value is passed.
            reactionTime.transform.parent.gameObject.SetActive(true);
        }
    }

    public bool SemaphoreEnabled
    {
        get { return semaphore.activeSelf; }
        set
        {
            // Hiding an active semaphore plays the hide clip and deactivates it only in the
            // completion callback, so SemaphoreEnabled still reads true until the clip ends.
            if (semaphore.activeSelf && !value)
            {
                semaphorePlanimator.Play(semaphoreHide, () => semaphore.SetActive(false));
            }
            else
            {
                semaphore.SetActive(value);
            }
        }
    }

    public float NitroTime
    {
        set
        {
            // A positive duration shows nitro and hides the smiles button; zero or negative does
            // the reverse and leaves HasNitro as it was.
            var hasNitro = value > 0;
            nitro.gameObject.SetActive(hasNitro);
            smilesButton.SetActive(!hasNitro);
            if (value > 0)
            {
                // Animation speed is the reciprocal of the duration, e.g. 2 seconds gives 0.5.
                nitroAnim.SetFloat("NitroSpeed", 1f/value);
                HasNitro = true;
            }
        }
    }

    public Surface Surface
    {
        set {
            // Only wet asphalt shows the rain icon; every other surface hides it.
            var wet = value == Surface.WET_ASPHALT;
            rainIcon.SetActive(wet);
        }
    }

    /// <summary>
    /// Each button event forwards to AddTrigger or RemoveTrigger with a fixed trigger and pointer
    /// phase; only the accelerator listens to both press and release.
    /// </summary>
    public event Action OnAcceleratorDown
    {
        add { AddTrigger(accelerator, EventTriggerType.PointerDown, value); }
        remove { RemoveTrigger(accelerator, EventTriggerType.PointerDown, value); }
    }

    public event Action OnAcceleratorUp
    {
        add { AddTrigger(accelerator, EventTriggerType.PointerUp, value); }
        remove { RemoveTrigger(accelerator, EventTriggerType.PointerUp, value); }
    }

    public event Action OnGear
    {
        add { AddTrigger(gearUp, EventTriggerType.PointerDown, value); }
        remove { RemoveTrigger(gearUp, EventTriggerType.PointerDown, value); }
    }

    public event Action OnNitro
    {
        add { AddTrigger(nitro, EventTriggerType.PointerDown, value); }
        remove { RemoveTrigger(nitro, EventTriggerType.PointerDown, value); }
    }

    public event Action OnLaunch
    {
        add { AddTrigger(launch, EventTriggerType.PointerDown, value); }
        remove { RemoveTrigger(launch, EventTriggerType.PointerDown, value); }
    }

    public event Action OnCheat
    {
        add { AddTrigger(cheat, EventTriggerType.PointerDown, value); }
        remove { RemoveTrigger(cheat, EventTriggerType.PointerDown, value); }
    }

    protected override void Awake()
    {
        // Base Awake injects dependencies, which must be done before assetManager or systemTools
        // are used.
        base.Awake();

        opponentDisconnectedMessage.gameObject.SetActive(false);
        OpponentCrashed = false;
        speedStr = new NumericString();
        rpmStr = new NumericString();
        raceTimeStr = new NumericString("00", "000", '.');

        accelerator.gameObject.SetActive(true);
        gearUp.gameObject.SetActive(true);
        nitro.gameObject.SetActive(false);
        launch.gameObject.SetActive(false);
        semaphore.SetActive(false);

        speed.text = "000";
		speedAnim.Sample(0);

		// Picks the localisation key "speed" or "speed-metric" by the unit option.
		speedName.text = ("speed" + (Options.IsMetric ? "-metric" : string.Empty)).Localize();

		gearsAnim.Sample(0);

        // Launch, nitro and gear-up start locked until StartCountdown or StartRace unlocks them.
        SetInteractable(launch, false);
        SetInteractable(nitro, false);
        SetInteractable(gearUp, false);
        // The HUD's own nitro handler locks the button after a press and fires the animation
        // trigger, so nitro can be pressed once until StartRace unlocks it again.
        OnNitro += () =>
                   {
                       SetInteractable(nitro, false);
                       nitroAnim.SetTrigger("Nitro");
                   };

        rainIcon.SetActive(false);
    }

    public void SetOptimalRpm(float rpm, float size)
    {
        optimalRpm = rpm;
        optimalRpmSize = size;

        // Sizes and shifts the mark's sprite rect against the tachometer scale: with max 8000, rpm
        // 6000 and size 500, width is 8000/500/3 ≈ 5.33 and offset is -(5500)·5.33/8000 + 0.5 -
        // 1/6 ≈ -3.33. While tachometerMaxRpm is still zero the width comes out zero.
        var width = tachometerMaxRpm/size/3;
        var offset = -(rpm - size)*width/tachometerMaxRpm + 0.5f - (1/6f);
        optimalRpmMark.SpriteRect = new Rect(offset, 0, width, 1);
    }

    public void StartCountdown()
    {
        // In semaphore mode the player launches by pressing the launch button; otherwise the
        // countdown animation runs instead.
        if (SemaphoreEnabled)
        {
            SetInteractable(launch, true);
        }
        else
        {
            countdownAnim.PlayDefault();
        }
    }

    public void ActivateSemaphoreLight(float timeCoef)
    {
        semaphorePlanimator.Sample(timeCoef);
    }

    public void Disqualify()
    {
        disqualifiedAnim.PlayDefault();
        if (SemaphoreEnabled)
        {
            semaphorePlanimator.Play(semaphoreDisqualified);
        }
        // Colours the reaction time dark red.
        reactionTime.color = new Color(0.7f, 0, 0);
    }

    public void StartRace()
    {
        RaceStarted = true;
        SetInteractable(nitro, true);
        SetInteractable(gearUp, true);
        SetInteractable(accelerator, false);
        SetInteractable(launch, false);
        // Goes through the SemaphoreEnabled setter, so an active semaphore plays its hide clip
        // before disappearing.
        SemaphoreEnabled = false;
        // Passing null for the early case means a launch below the good band shows no message.
        ShowOptimalRpmMessage(null, "GoodLaunch", "PerfectLaunch", "OverRev");
    }

    public void PlayerFinished()
    {
        // Hides the whole race-time panel by deactivating the text's parent.
        time.transform.parent.gameObject.SetActive(false);
    }

    public void EngineBlown()
    {
        engineBlownAnim.PlayDefault();
        SetInteractable(gearUp, false);
        SetInteractable(nitro, false);
    }

    public void EngineStalled()
    {
        engineStalledAnim.PlayDefault();
        SetInteractable(gearUp, false);
        SetInteractable(nitro, false);
    }

    public void OpponentDisconnected()
    {
        WaitingForOpponent = false;
        opponentDisconnectedAnim.PlayDefault();
        // The disconnect message is shown only when the opponent did not crash first.
        if (!OpponentCrashed)
        {
            opponentDisconnectedMessage.gameObject.SetActive(true);
            opponentDisconnectedMessage.PlayDefault();
        }
    }

    public void ShowSmile(string smileType)
    {
        // The string must exactly match a SmileType member name; Enum.Parse is case-sensitive and
        // throws ArgumentException otherwise.
        OnSmile.Fire((SmileType) Enum.Parse(typeof(SmileType), smileType));
    }

    public void SetRaceTime(float value)
    {
        time.SetNumber(raceTimeStr, value);
    }

    public void SetRpm(float rpm)
    {
        this.rpm = rpm;
        // Needle position is rpm over full scale, clamped to 0..1, e.g. 4500 on a 9000 scale
        // samples 0.5.
        rpmAnim.Sample(Mathf.Clamp01(rpm/tachometerMaxRpm));
        rpmText.SetNumber(rpmStr, (int) rpm);
        var rpmGrade = RpmGrade;
        // Red for over-rev, green for perfect, yellow for good, and a faint translucent black
        // below the band.
        optimalRpmIndicator.color = rpmGrade == Grade.OVERREV
            ? Color.red
            : rpmGrade == Grade.PERFECT
                ? Color.green
                : rpmGrade == Grade.GOOD ? Color.yellow : new Color(0, 0, 0, 0.2f);
        // While the gear or accelerator tutor pointer is up, the mark keeps whatever sprite it
        // last had.
        if (!GearTutorPointerEnabled && !AccelTutorPointerEnabled)
        {
            optimalRpmMark.Sprite = rpmGrade == Grade.PERFECT
                            ? optimalRpmMarkHighlightSprite
                            : optimalRpmMarkSprite;
        }
    }

    public void SetSpeed(float newSpeed)
    {
        // The compare uses the rounded-up value but the text shows the truncated one: 120.3 gives
        // 121 for the check and "120" on screen.
        var speedInt = Mathf.CeilToInt(newSpeed);
        if (speedInt == currentSpeed)
        {
            return;
        }
        currentSpeed = speedInt;
        speed.SetNumber(speedStr, (int) newSpeed);
		// The speed gauge spans 0 to 200; anything faster pins it at full.
		speedAnim.Sample(Mathf.Clamp01(newSpeed / 200));
    }

    public void SetRevLimiter(float revLimiter, float stockRevLimiter)
    {
        // Rounds the limiter to thousands with a 0.4 bias, clamps to 0..10 and adds one: 7600
        // gives floor(8.0)+1 = 9, a 9000 scale, while 7500 gives floor(7.9)+1 = 8, an 8000 scale.
        var tachometerMaxThousands = (int) Mathf.Clamp(Mathf.Floor(revLimiter/1000f + 0.4f), 0, 10) + 1;
        tachometerMaxRpm = tachometerMaxThousands*1000f;
        // Places the red zone from the stock limiter less 100: stock 7600 on a 9000 scale gives an
        // x of -20·7500/9000 ≈ -16.7.
        redMarkup.SpriteRect = new Rect(-20*((stockRevLimiter - 100)/tachometerMaxRpm), 0, 20, 1);
        // Only the Digits child for this scale is activated; other Digits children are left as
        // they are and a missing one is skipped.
        var digits = markupDigitsParent.Find("Digits" + tachometerMaxThousands);
        if (digits != null)
        {
            digits.gameObject.SetActive(true);
        }
    }

    private void SetInteractable(EventTrigger et, bool interactable)
    {
        // EventTrigger.enabled holds the state, so setting the same state twice does nothing; a
        // Button component on the same object is required.
        if (et.enabled == interactable)
        {
            return;
        }
        et.enabled = interactable;
        var button = et.GetComponent<Button>();
        // Unlocking also enables the Button component; locking only clears interactable and leaves
        // the component enabled.
        if (interactable)
        {
            button.enabled = true;
        }
        button.interactable = interactable;
    }

    private void ShowOptimalRpmMessage(string early, string good, string perfect, string overRev)
    {
        var rpmGrade = RpmGrade;

        // Over-rev, perfect and good take their own triggers; anything else falls to the early
        // argument, which may be null.
        var message = rpmGrade == Grade.OVERREV
            ? overRev
            : rpmGrade == Grade.PERFECT
                ? perfect
                : rpmGrade == Grade.GOOD ? good : early;
        if (message != null)
        {
            shiftMessageAnim.SetTrigger(message);
        }
    }

    private void EnableTutor(CanvasGroup tutorHand, bool value)
    {
        // Without a mouse or touchscreen the tutorial pointers are never shown or faded.
        if (!systemTools.IsMouseOrTouchscreenPresent())
        {
            return;
        }
        // Showing activates the pointer and starts a fade; hiding only starts the opposite fade
        // and leaves the object active.
        if (value)
        {
            tutorHand.gameObject.SetActive(true);
            tutorHand.CrossFadeAlpha(0, 1, 0.5f);
        }
        else
        {
            tutorHand.CrossFadeAlpha(1, 0, 0.5f);
        }
    }

    private void AddTrigger(EventTrigger trigger, EventTriggerType type, Action handler)
    {
        // One entry per event type is reused, so several handlers for the same phase share its
        // callback.
        var entry = trigger.triggers.FirstOrDefault(t => t.eventID == type);
        if (entry == null)
        {
            entry = new EventTrigger.Entry {eventID = type};
            trigger.triggers.Add(entry);
        }
        // The wrapper is stored under the handler so RemoveTrigger can remove that exact delegate;
        // adding the same handler again replaces the stored wrapper.
        buttonListeners[handler] = data => handler();
        entry.callback.AddListener(buttonListeners[handler]);
    }

    private void RemoveTrigger(EventTrigger trigger, EventTriggerType type, Action handler)
    {
        var entry = trigger.triggers.FirstOrDefault(t => t.eventID == type);
        if (entry != null)
        {
            // Removes the stored wrapper from the entry's callback, so only a handler that was
            // added earlier through AddTrigger can be taken off again.
            entry.callback.RemoveListener(buttonListeners[handler]);
        }
    }
}
