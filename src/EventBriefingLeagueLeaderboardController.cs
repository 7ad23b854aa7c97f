using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Briefing for the weekly league event: the player's league, group and its logo on top, and, as
/// for short-term events, one of three blocks: finished, restricted (the current car fails the
/// restrictions) or normal, with the time left until the week ends.
/// </summary>
public class EventBriefingLeagueLeaderboardController : EventBriefingBase
{
    [Inject]
    private PopupsManager popupsManager;

    [SerializeField]
    private UILabel leagueNameLabel;

    [SerializeField]
    private UILabel groupNumberLabel;

    [SerializeField]
    private UITexture leagueLogoTexture;

    [SerializeField]
    private UISprite distanceSprite;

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

    private DateTime? nextActivationTime;

    protected override EventType EventType => EventType.LEAGUE_LEADERBOARD;

    protected override void InitBriefing()
    {
        var leagueEvent = (GameLeagueLeaderboardEventModel)EventModel;

        leagueNameLabel.text = leagueEvent.LeagueName;
        groupNumberLabel.text = leagueEvent.LeagueGroupNumber;
        leagueLogoTexture.mainTexture = leagueEvent.LeagueLogoTexture;
        distanceSprite.spriteName = leagueEvent.Distance.GetSpriteName();
        nextActivationTime = leagueEvent.NextActivationTime;
        UpdateTimeLeft();

        // All buttons start off; each state turns on what it needs.
        buttonLeaderboard.gameObject.SetActive(false);
        buttonCarsDealer.gameObject.SetActive(false);
        SetRaceButtonActivity(false);

        blockFinished.gameObject.SetActive(leagueEvent.IsCompleted);
        blockRestricted.gameObject.SetActive(!leagueEvent.IsCompleted && !leagueEvent.IsRaceable);
        blockNormal.gameObject.SetActive(!leagueEvent.IsCompleted && leagueEvent.IsRaceable);
        timeLeftGO.SetActive(!leagueEvent.IsCompleted);
        titleFinishedGO.SetActive(leagueEvent.IsCompleted);

        if (leagueEvent.IsCompleted)
        {
            buttonLeaderboard.gameObject.SetActive(true);
            blockFinished.Init(leagueEvent);
        }
        else if (!leagueEvent.IsRaceable)
        {
            // The leaderboard shows when some player cars partly match the restrictions,
            // otherwise the car dealer does.
            buttonLeaderboard.gameObject.SetActive(leagueEvent.EventRestrictions.HavePartialApplicablePlayerCars);
            buttonCarsDealer.gameObject.SetActive(!leagueEvent.EventRestrictions.HavePartialApplicablePlayerCars);
            blockRestricted.Init(leagueEvent.EventRestrictions);
        }
        else
        {
            SetRaceButtonActivity(true);
            blockNormal.Init(leagueEvent);
        }
    }

    public void GoToLeagueLeaderboardFilteredShop()
    {
        // An empty requirement list adds no filter for that criterion.
        ShopFilter.Reset();
        EventRestrictions eventRestrictions = ((GameLeagueLeaderboardEventModel)EventModel).EventRestrictions;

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

    public void OpenLeagueLeaderboard()
    {
        uiManager.Open<WeeklyEventsLeaderboardController>().Init(shortTermLeaderboard: false);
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
        // Redrawn at most once a server-time minute; when the week ends the events are reloaded
        // once and the screen closes.
        if (nextActivationTime == null || LastTimerUpdate == settings.CurrentServerTime.Minute)
        {
            return;
        }

        LastTimerUpdate = settings.CurrentServerTime.Minute;
        timeLeftLabel.text = nextActivationTime.Value.LocalizedTimeLeft(settings.CurrentServerTime, "00FF00", onFinish: () =>
        {
            nextActivationTime = null;
            GameEventManager.ForceReloadEventsForCurrentCar(CloseScreen);
        });

        if (timeLeftGO.activeSelf)
        {
            timeLeftLayout.ForceExecute();
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        popupsManager.ShowLeagueLeaderboardPresentationPopup();
    }
}
