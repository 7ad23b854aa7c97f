/*
 * Keeps team tournament details in TeamEvent and fills them from one of two sources.
 * UpdateSpecificData copies them from a server GameEvent once the car is assigned.
 * UpdateFromRegisterResponse fills them from a registration response while it is not. SetFakeData
 * puts back a fresh TeamEventInfoModel and clears the register flag. The register path reads the
 * IsAssigned and IsServerInProgress values that are already in TeamEvent when it computes
 * Assignable.
 */
using System.Linq;
using EVTELIX.Network.Thrift.Model;

public class GameTeamEventModel : GameEventModel
{
    public TeamEventInfoModel TeamEvent = new TeamEventInfoModel();

    /// <summary>
    /// True once a register response has been applied; only SetFakeData clears it.
    /// </summary>
    public bool UpdatedFromRegisterResponse { get; private set; }

    // A team tournament the car is not assigned to yet: it is joined by registering.
    public void SetFakeData()
    {
        IsFake = true;
        IsLocked = false;
        IsRaceable = false;
        IsCompleted = false;
        EventType = EventType.TEAM_TOURNAMENT;
        EventName = EventType.TEAM_TOURNAMENT.ToString().Localize();
        ErrorMessage = string.Empty;
        TeamEvent = new TeamEventInfoModel();
        UpdatedFromRegisterResponse = false;
    }

    public void UpdateFromRegisterResponse(TeamEventRegisterResponse response)
    {
        // A null response leaves both the model and the flag unchanged.
        if (response == null)
        {
            return;
        }
        UpdatedFromRegisterResponse = true;
        // Day is 0 when the response has no stage set; any positive day counts as started.
        int day = response.__isset.teamEventStage ? (int)response.TeamEventStage : 0;
        TeamEvent.CurrentDay = day;
        TeamEvent.NextDayStartTime = response.StartTime;
        TeamEvent.IsStarted = day > 0;
        var infos = response.TeamEventsRegistrationInfo;
        // Picks the registration info for the current day, e.g. day 2 of three entries takes
        // infos[1]. Day 0 or a day past the list takes the first entry, and an empty list gives
        // null.
        var info = infos == null ? null : (day > 0 && day <= infos.Count ? infos[day - 1] : infos.FirstOrDefault());
        bool registered = info != null && info.Registered;
        TeamEvent.MembersCount = info != null ? info.TeamMembers : 0;
        // Assignable only while there is no assignment, no server-side transition and no
        // registration.
        TeamEvent.Assignable = !TeamEvent.IsAssigned && !TeamEvent.IsServerInProgress && !registered;
    }

    protected override void UpdateSpecificData(GameEvent gameEvent)
    {
        // This path runs for an assigned car, so it is marked assigned and no longer assignable.
        TeamEvent.IsAssigned = true;
        TeamEvent.Assignable = false;
        TeamEvent.IsServerInProgress = gameEvent.TeamTournamentInIntermediateState;
        TeamEvent.CurrentDay = (int)gameEvent.TeamEventCurrentDay;
        TeamEvent.IsStarted = gameEvent.State == EventState.STARTED || TeamEvent.CurrentDay > 0;
        TeamEvent.NextDayStartTime = (int)gameEvent.TeamEventInfo.NextDayStartTime;
        // Races left over total races, e.g. "2/5".
        TeamEvent.RestRacesInfo = string.Format("{0}/{1}", gameEvent.RestRacesCount, gameEvent.RaceCount);
        TeamEvent.MembersCount = gameEvent.TeamEventMembersRegistered;
        TeamEvent.TeamsCount = gameEvent.TeamEventTeamsRegistered;
        TeamEvent.ParticipantsCount = gameEvent.TeamEventUsersRegistered;
        TeamEvent.PointsCollected = gameEvent.CollectedTeamPoints;
        TeamEvent.Name = GameEventManager.GetTeamEventName(gameEvent.TeamEventRestrictions);
        TeamEvent.RequireClasses = gameEvent.TeamEventRequireClasses;
        TeamEvent.RequireCarId = gameEvent.TeamEventRequireCarId;
    }
}
