/*
 * Plain data holder for a team event's status, counts, timing and entry requirements, with public
 * fields that its users set.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class TeamEventInfoModel
{
    public bool IsAssigned;

    public bool IsStarted;

    public bool IsServerInProgress;

    public bool Assignable;

    public int CurrentDay;

    public int NextDayStartTime;

    /// <summary>
    /// Strings start empty rather than null, so they can be shown before they are filled.
    /// </summary>
    public string RestRacesInfo = string.Empty;

    public int MembersCount;

    public int TeamsCount;

    public int ParticipantsCount;

    public int PointsCollected;

    public string Name = string.Empty;

    public List<CarClassTier> RequireClasses;

    public int RequireCarId;
}
