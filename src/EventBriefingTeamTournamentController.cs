/*
 * Shows the team tournament briefing from the TeamEventInfoModel held by the GameTeamEventModel.
 * InitBriefing chooses between the server-in-progress and normal states, between the assigned and
 * not-assigned states, and one of four assigned-by-started sub-states. It fills the stat labels,
 * initializes the handler for the visible sub-state and starts the countdown. While the screen is
 * shown and the timer is needed, Update re-renders the countdown to the next day's start whenever
 * the server second changes. Once that time is reached, the timer stops, events reload and the
 * screen closes. TeamEvents and TeamEventStats open other screens after adding OnStart to this
 * controller's OnShown event.
 */
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class EventBriefingTeamTournamentController : EventBriefingBase
{
    [Inject]
    private TeamsManager teamsManager;

    [SerializeField]
    private GameObject serverInProgressObject;

    [SerializeField]
    private GameObject buttonEventsLocked;

    [SerializeField]
    private GameObject normalStateObject;

    [SerializeField]
    private GameObject AssignedObject;

    [SerializeField]
    private GameObject NotAssignedObject;

    [SerializeField]
    private GameObject assignedStartedObject;

    [SerializeField]
    private GameObject assignedNotStartedObject;

    [SerializeField]
    private GameObject notAssignedStartedObject;

    [SerializeField]
    private GameObject notAssignedNotStartedObject;

    [SerializeField]
    private GameObject assignableText1;

    [SerializeField]
    private GameObject assignableText2;

    [SerializeField]
    private GameObject notAssignableText1;

    [SerializeField]
    private GameObject notAssignableText2;

    [SerializeField]
    private UILabel[] timerLabels;

    [SerializeField]
    private UILabel restRacesLabel;

    [SerializeField]
    private UILabel currentDayLabel;

    [SerializeField]
    private UILabel teamMembersLabel;

    [SerializeField]
    private UILabel teamsLabel;

    [SerializeField]
    private UILabel participantsLabel;

    [SerializeField]
    private UILabel pointsCollectedLabel;

    [SerializeField]
    private TeamEventInfoHandler teamEventInfoHandler;

    [SerializeField]
    private TeamEventIconHandler assignedNotStatertedIcons;

    [SerializeField]
    private NoBindingButton eventsStartedButton;

    [SerializeField]
    private UISprite eventsStartedButtonSprite;

    [SerializeField]
    private UISprite[] distanceSprites;

    /// <summary>
    /// Each access re-casts EventModel; a model that is not GameTeamEventModel throws.
    /// </summary>
    private TeamEventInfoModel TeamEvent
    {
        get { return ((GameTeamEventModel)EventModel).TeamEvent; }
    }

    protected override EventType EventType => EventType.TEAM_TOURNAMENT;

    protected override void InitBriefing()
    {
        bool isServerInProgress = TeamEvent.IsServerInProgress;
        bool isStarted = TeamEvent.IsStarted;
        bool isAssigned = TeamEvent.IsAssigned;

        serverInProgressObject.SetActive(isServerInProgress);
        // The locked-events button is always hidden by this path.
        buttonEventsLocked.SetActive(false);
        normalStateObject.SetActive(!isServerInProgress);

        AssignedObject.SetActive(isAssigned);
        NotAssignedObject.SetActive(!isAssigned);

        // For any pair of flags, exactly one of these four objects is active.
        assignedStartedObject.SetActive(isAssigned && isStarted);
        assignedNotStartedObject.SetActive(isAssigned && !isStarted);
        notAssignedStartedObject.SetActive(!isAssigned && isStarted);
        notAssignedNotStartedObject.SetActive(!isAssigned && !isStarted);

        restRacesLabel.text = TeamEvent.RestRacesInfo;
        currentDayLabel.text = TeamEvent.CurrentDay.ToString();
        // The count is appended straight after the localized text; the code adds no separator.
        teamMembersLabel.text = ("labelTeamMemberss".Localize() + TeamEvent.MembersCount);
        teamsLabel.text = ("labelTeamss".Localize() + TeamEvent.TeamsCount);
        participantsLabel.text = ("labelParticipp".Localize() + TeamEvent.ParticipantsCount);
        pointsCollectedLabel.text = TeamEvent.PointsCollected.ToString();

        // Only the handler that matches the visible sub-state is initialized.
        if (isAssigned && isStarted)
        {
            teamEventInfoHandler.Init((GameTeamEventModel)EventModel);
        }

        if (isAssigned && !isStarted)
        {
            assignedNotStatertedIcons.Init(TeamEvent.Name, TeamEvent.RequireClasses, TeamEvent.RequireCarId);
        }

        eventsStartedButton.SetEnabled(TeamEvent.Assignable);
        eventsStartedButtonSprite.UpdateTransform(Time.frameCount);

        assignableText1.SetActive(TeamEvent.Assignable);
        assignableText2.SetActive(TeamEvent.Assignable);
        notAssignableText1.SetActive(!TeamEvent.Assignable);
        notAssignableText2.SetActive(!TeamEvent.Assignable);
        // Every distance sprite shows the same distance.
        foreach (var distanceSpr in distanceSprites)
        {
            distanceSpr.spriteName = EventModel.Distance.GetSpriteName();
        }

        // Enables the timer and calls Update directly, so the labels fill now rather than on the
        // next frame. Update still returns early if the screen is not shown.
        NeedUpdateTimer = true;

        Update();
    }

    public void TeamEvents()
    {
        // OnStart is added to this controller's OnShown event before the team events screen opens.
        OnShown += OnStart;
        uiManager.Open<TeamEventsController>(null, allowDuplicateScreen: false);
    }

    public void TeamEventStats()
    {
        // The stats screen opens only when the leaderboard has entries and at least one entry has
        // a non-empty team list; otherwise nothing opens. The error callback does nothing.
        teamsManager.CheckTeamTournamentLeaderboard(entries =>
        {
            if (!entries.Count.IsPositive() ||
                !entries.Any(tel => tel.Teams != null && tel.Teams.Count.IsPositive()))
            {
                return;
            }

            OnShown += OnStart;
            var eventStatsController =
                uiManager.Open<TeamEventStatsController>(null, allowDuplicateScreen: false) as TeamEventStatsController;

            eventStatsController.Init(entries);
        }, () => { });
    }

    private void Update()
    {
        if (!Shown)
        {
            return;
        }

        if (!NeedUpdateTimer)
        {
            return;
        }

        // Compares the second-of-minute, so labels are rebuilt once each time that value changes.
        if (LastTimerUpdate == settings.CurrentServerTime.Second)
        {
            return;
        }

        LastTimerUpdate = settings.CurrentServerTime.Second;

        // NextDayStartTime is compared with CurrentServerTimestamp as a number in the same unit,
        // and the time left is formatted as days, hours, minutes and seconds.
        int nextDayStart = TeamEvent.NextDayStartTime;
        string timeLeftStr = DateUtils.GetTimeLeft(nextDayStart,
            settings.CurrentServerTimestamp, DateUtils.TimeFormat.DHMS);
        for (int i = 0; i < timerLabels.Length; i++)
        {
            timerLabels[i].text = timeLeftStr;
        }

        // A start time of zero or less never triggers a reload. Otherwise, once the server time
        // reaches it, the timer is switched off before the reload so the reload fires only once,
        // and the screen then closes.
        if (nextDayStart > 0 && settings.CurrentServerTimestamp >= nextDayStart)
        {
            NeedUpdateTimer = false;
            GameEventManager.ForceReloadEventsForCurrentCar(CloseScreen);
        }
    }
}
