using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

// Offline there are no other teams: searches, team events and bonuses answer empty.
public class OfflineTeamsManager : TeamsManager
{
	public override void SearchTeamsDefault(Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<ShortTeam>());
	}

	public override void SearchTeamsByName(string name, Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<ShortTeam>());
	}

	public override void SearchTeamsFiltered(TeamType? teamType, TeamStyle? teamStyle, TeamMemberRestriction restriction, Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<ShortTeam>());
	}

	protected override void TeamEventAllLeaderboards(Action<List<TeamEventLeaderboard>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<TeamEventLeaderboard>());
	}

	protected override void TeamGetActiveBonuses(EVTELIX.Profile profile, Action<List<TeamBonus>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<TeamBonus>());
	}
}
