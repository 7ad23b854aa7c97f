/*
 * Fills a briefing screen for a short-term leaderboard event and keeps its countdown current.
 * InitBriefing first hides all action buttons, then picks one of three blocks (finished,
 * restricted or normal) from the event's completion and raceability, shows only that state's
 * buttons and passes the model to the chosen block. While the screen is shown, Update re-renders
 * the countdown to nextActivationTime whenever the server minute changes. When the countdown
 * finishes, events are reloaded for the current car and the screen closes. Two public handlers
 * open either a shop filtered by the event's car restrictions or the shared leaderboard screen in
 * short-term mode.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;

public class EventBriefingShortTermLeaderboardController : EventBriefingBase
{
    [Inject]
    private PopupsManager popupsManager;

    [SerializeField]
    private UISprite distanceSprite;

    [SerializeField]
    private UISprite rainSprite;

    [SerializeField]
    private GameObject timeLeftGO;

    [SerializeField]
    private UILabel timeLeftLabel;

    [SerializeField]
    private NguiLayoutFillHorizontal timeLeftLayout;

    [SerializeField]
    private GameObject titleFinishedGO;

    [SerializeField]
    private WeeklyEventBriefingRestrictionsSubview blockRestricted;

    [SerializeField]
    private WeeklyEventBriefingNormalSubview blockNormal;

    [SerializeField]
    private WeeklyEventBriefingFinishedSubview blockFinished;

    [SerializeField]
    private NoBindingButton buttonLeaderboard;

    [SerializeField]
    private NoBindingButton buttonCarsDealer;

    /// <summary>
    /// Null when there is no next activation or the countdown has finished; UpdateTimeLeft does
    /// nothing while it is null, so clearing it in onFinish stops further renders.
    /// </summary>
    private DateTime? nextActivationTime;

    protected override EventType EventType => EventType.SHORT_TERM_LEADERBOARD;

    protected override void InitBriefing()
    {
        // The cast expects the short-term model for this EventType; any other model type throws
        // InvalidCastException.
        var stEvent = (GameShortTermEventModel)EventModel;

        distanceSprite.spriteName = stEvent.Distance.GetSpriteName();
        // The rain icon needs a surface that is set and is wet asphalt; a null surface hides it.
        rainSprite.gameObject.SetActive(stEvent.Surface.HasValue &&
            stEvent.Surface.Value == Surface.WET_ASPHALT);
        nextActivationTime = stEvent.NextActivationTime;
        // Renders the countdown now instead of waiting for the first Update.
        UpdateTimeLeft();

        // Every state starts from the same baseline: both extra buttons are hidden and racing is
        // off. Each branch below turns on only what it needs.
        buttonLeaderboard.gameObject.SetActive(false);
        buttonCarsDealer.gameObject.SetActive(false);
        SetRaceButtonActivity(isActive: false);

        if (stEvent.IsCompleted)
        {
            blockRestricted.gameObject.SetActive(false);
            blockNormal.gameObject.SetActive(false);
            blockFinished.gameObject.SetActive(true);
            buttonLeaderboard.gameObject.SetActive(true);
            timeLeftGO.SetActive(false);
            titleFinishedGO.SetActive(true);

            blockFinished.Init(stEvent);
        }
        else if (!stEvent.IsRaceable)
        {
            blockNormal.gameObject.SetActive(false);
            blockFinished.gameObject.SetActive(false);
            blockRestricted.gameObject.SetActive(true);
            timeLeftGO.SetActive(true);
            titleFinishedGO.SetActive(false);
            // Exactly one of these two buttons shows. If some player cars partly fit the
            // restrictions, the leaderboard button appears; otherwise the car dealer button does.
            buttonLeaderboard.gameObject.SetActive(
                stEvent.EventRestrictions.HavePartialApplicablePlayerCars);
            buttonCarsDealer.gameObject.SetActive(
                !stEvent.EventRestrictions.HavePartialApplicablePlayerCars);

            blockRestricted.Init(stEvent.EventRestrictions);
        }
        else
        {
            blockRestricted.gameObject.SetActive(false);
            blockFinished.gameObject.SetActive(false);
            blockNormal.gameObject.SetActive(true);
            // Only the raceable, not completed state turns the race button back on.
            SetRaceButtonActivity(true);
            timeLeftGO.SetActive(true);
            titleFinishedGO.SetActive(false);

            blockNormal.Init(stEvent);
        }
    }

    public void GoToShortTermLeaderboardFilteredShop()
    {
        // Reset drops any earlier filter. Each non-empty requirement list then adds one filter,
        // and an empty list leaves that dimension open. For example, one required brand with no
        // required models filters by brand only.
        ShopFilter.Reset();
        EventRestrictions eventRestrictions = ((GameShortTermEventModel)EventModel).EventRestrictions;

        if (eventRestrictions.CarModelsRequired.Length > 0)
        {
            ShopFilter.SetModelIdsFilter(eventRestrictions.CarModelsRequired);
        }

        if (eventRestrictions.CarBrandsRequired.Length > 0)
        {
            ShopFilter.SetBrandsFilter(eventRestrictions.CarBrandsRequired);
        }

        if (eventRestrictions.CarClassesRequired.Length > 0)
        {
            ShopFilter.SetClassTiersFilter(eventRestrictions.CarClassesRequired);
        }

        if (eventRestrictions.TuningAteliersRequired.Length > 0)
        {
            ShopFilter.SetTuningAteliersFilter(eventRestrictions.TuningAteliersRequired);
        }

        uiManager.LoadScene(SceneName.Shop);
    }

    public void OpenShortTermLeaderboard()
    {
        var leaderboardController =
            uiManager.Open<WeeklyEventsLeaderboardController>() as WeeklyEventsLeaderboardController;

        // The shared leaderboard screen is switched to short-term data by this flag.
        leaderboardController.Init(shortTermLeaderboard: true);
    }

    private void Update()
    {
        if (Shown)
        {
            UpdateTimeLeft();
        }
    }

    private void UpdateTimeLeft()
    {
        if (nextActivationTime == null)
        {
            return;
        }

        // LastTimerUpdate holds the minute-of-hour of the last render, so the label is rebuilt
        // once each time that value changes, e.g. between 14:05:59 and 14:06:00.
        if (LastTimerUpdate == settings.CurrentServerTime.Minute)
        {
            return;
        }

        LastTimerUpdate = settings.CurrentServerTime.Minute;
        // The onFinish callback clears the target time first so no further renders happen. It then
        // forces an event reload for the current car, with CloseScreen as the completion.
        timeLeftLabel.text = nextActivationTime.Value.LocalizedTimeLeft(settings.CurrentServerTime, "00FF00", onFinish: () =>
        {
            nextActivationTime = null;
            GameEventManager.ForceReloadEventsForCurrentCar(CloseScreen);
        });

        // The layout runs only while the time-left group is visible; the finished state hides it.
        if (timeLeftGO.activeSelf)
        {
            timeLeftLayout.ForceExecute();
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Asks for the presentation popup after the base show handling, each time the screen is
        // shown.
        popupsManager.ShowShortTermPresentationPopup();
    }
}
