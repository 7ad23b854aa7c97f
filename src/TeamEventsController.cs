/*
 * OnStart calls TeamEventsRegister with no event id to fetch the tournament info, showing the
 * loading view meanwhile. OnInfo then fills the day rows, OnServerInProgress swaps in the busy
 * view, and a failure closes the screen. Registration goes through the same manager method with
 * the current car's tournament event id and holds the input lock until the call ends. Once content
 * is shown, Update refreshes the countdown every frame against the server time.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The team tournament's days: for each, whether the player is registered and how many team
/// members are, and a countdown to the next day. The register button enters the current car for
/// the tournament; the events are then reloaded and the screen closes.
/// </summary>
public class TeamEventsController : NguiScreenController
{
    [Inject]
    private TeamsManager teamsManager;

    [Inject]
    private GameEventManager gameEventManager;

    [SerializeField]
    private GameObject loadingGO;

    [SerializeField]
    private GameObject contentGO;

    [SerializeField]
    private GameObject serverInProgressGO;

    [SerializeField]
    private Transform daysParent;

    [SerializeField]
    private UILabel timerLabel;

    [SerializeField]
    private NoBindingButton registerButton;

    private int nextDayStartTime;

    protected override void OnStart()
    {
        loadingGO.SetActive(true);
        contentGO.SetActive(false);
        serverInProgressGO.SetActive(false);
        teamsManager.TeamEventsRegister(settings.Profile, settings.Profile.PlayerCars.CurrentCar, null, OnInfo, exception => CloseScreen(), OnServerInProgress);
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }

    public void OnRegisterPressed()
    {
        GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.TEAM_TOURNAMENT);
        UIManager.InputLock inputLock = uiManager.LockInput();
        // A car with no tournament event sends a null id.
        teamsManager.TeamEventsRegister(settings.Profile, settings.Profile.PlayerCars.CurrentCar, gameEvent != null ? gameEvent.Id : (int?)null, response =>
        {
            // The lock is released only after the events for the current car have been reloaded,
            // so nothing can be pressed between registering and the screen closing.
            gameEventManager.ForceReloadEventsForCurrentCar(() =>
            {
                inputLock.Unlock();
                CloseScreen();
            });
        }, exception => inputLock.Unlock(), response =>
        {
            // When the server is busy, the lock is released and the screen switches to its busy
            // view instead of closing.
            inputLock.Unlock();
            OnServerInProgress(response);
        });
    }

    private void OnInfo(TeamEventRegisterResponse response)
    {
        // A response can arrive after the screen has closed; this check then skips every view
        // update.
        if (this.IsNull())
        {
            return;
        }

        loadingGO.SetActive(false);
        contentGO.SetActive(true);
        nextDayStartTime = response.StartTime;

        // Days are listed in order, one row a day, cloned from the first row. Day 0 is the
        // registration, so the current day's row is at its number minus one.
        List<TeamEventRegistrationInfo> days = response.TeamEventsRegistrationInfo ?? new List<TeamEventRegistrationInfo>();
        // Stages count tournament days from 1; an unset stage is taken as 0, the registration
        // stage.
        int currentDay = response.__isset.teamEventStage ? (int)response.TeamEventStage : 0;
        // The first row must exist, because it is the template for every added row.
        GameObject dayTemplate = daysParent.GetChild(0).gameObject;
        // Rows are only ever added: with 3 rows and 5 days, two clones named after the template
        // plus 3 and 4 are made. Rows beyond the day count are hidden in the loop below.
        for (int i = daysParent.childCount; i < days.Count; i++)
        {
            Instantiate(dayTemplate, daysParent).name = dayTemplate.name + i;
        }
        bool registered = false;
        for (int i = 0; i < daysParent.childCount; i++)
        {
            Transform row = daysParent.GetChild(i);
            row.gameObject.SetActive(i < days.Count);
            if (i >= days.Count)
            {
                continue;
            }
            row.Find("Label-Day").GetComponent<UILabel>().text = (i + 1).ToString();
            row.Find("Label-Members").GetComponent<UILabel>().text = days[i].TeamMembers.ToString();
            row.Find("Registered").gameObject.SetActive(days[i].Registered);
            row.Find("Current").gameObject.SetActive(i + 1 == currentDay);
            // The button state comes from the current day's row: stage 2 reads row index 1, and
            // stage 0 reads row 0.
            if (i + 1 == currentDay || (currentDay == 0 && i == 0))
            {
                registered = days[i].Registered;
            }
        }

        // A player who is already registered gets a disabled button.
        registerButton.SetEnabled(!registered);
        UpdateTimer();
    }

    private void OnServerInProgress(TeamEventRegisterResponse response)
    {
        if (this.IsNull())
        {
            return;
        }

        loadingGO.SetActive(false);
        contentGO.SetActive(false);
        serverInProgressGO.SetActive(true);
    }

    private void Update()
    {
        // The countdown only runs while the content view is up, not during loading or in the busy
        // view.
        if (Shown && contentGO.activeSelf)
        {
            UpdateTimer();
        }
    }

    private void UpdateTimer()
    {
        timerLabel.text = DateUtils.GetTimeLeft(nextDayStartTime, settings.CurrentServerTimestamp, DateUtils.TimeFormat.DHMS);
    }
}
