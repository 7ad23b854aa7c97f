using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

// Offline the only teams are those the player creates: they are kept here, searches find them and
// the player joins and leaves them as on the server. Team events and bonuses answer empty.
public class OfflineTeamsManager : TeamsManager
{
	[Inject]
	private EVTELIX.Settings settings;

	private readonly List<Team> teams = new List<Team>();

	public override void SearchTeamsDefault(Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(FindTeams(team => true));
	}

	public override void SearchTeamsByName(string name, Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(FindTeams(team => team.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0));
	}

	public override void SearchTeamsFiltered(TeamType? teamType, TeamStyle? teamStyle, TeamMemberRestriction restriction, Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(FindTeams(team => (!teamType.HasValue || team.Type == teamType.Value)
			&& (!teamStyle.HasValue || team.Style == teamStyle.Value)));
	}

	protected override void LoadTeam(long teamId, Action<Team> onSuccess, Func<Exception, bool> failureHandler = null)
	{
		var team = teams.Find(t => t.Id == teamId);
		UpdateTeamLogoAndNameCache(team);
		onSuccess.Fire(team);
	}

	/// <summary>
	/// The new team starts with no rating, points or boosters, and its creator leads it.
	/// </summary>
	public override void CreateTeam(EVTELIX.Profile profile, string name, string description, TeamType type, TeamStyle style, TeamMemberRestriction memberRestriction, TeamLogo logo, Action<Team> onSuccess)
	{
		var team = new Team
		{
			Id = teams.Count + 1,
			Name = name,
			Description = description,
			Type = type,
			Style = style,
			MemberRestriction = memberRestriction,
			Logo = logo,
			Rating = 0,
			BonusPoints = 0,
			Bonuses = new List<TeamBonus>(),
			JoinPetitions = new List<TeamJoinPetition>(),
			JoinPetitionsCount = 0
		};
		teams.Add(team);
		SetProfileTeam(profile, team.Id, TeamPosition.LEADER);
		UpdateTeamLogoAndNameCache(team);
		onSuccess.Fire(team);
	}

	/// <summary>
	/// An open team takes the player as a member; any other takes a request to join, and the player
	/// waits as a candidate.
	/// </summary>
	public override void TeamJoin(EVTELIX.Profile profile, long teamId, Price price, Action<Team> onSuccess, Func<Exception, bool> failureHandler)
	{
		var team = teams.Find(t => t.Id == teamId);
		if (team == null)
		{
			if (failureHandler != null)
			{
				failureHandler(new ClientServerException(ResponseError.TEAM_NOT_FOUND));
			}
			return;
		}

		if (team.Type == TeamType.OPEN)
		{
			SetProfileTeam(profile, team.Id, TeamPosition.MEMBER);
		}
		else
		{
			team.JoinPetitions.Add(new TeamJoinPetition { UserId = profile.Id });
			team.JoinPetitionsCount = team.JoinPetitions.Count;
			SetProfileTeam(profile, team.Id, TeamPosition.CANDIDATE);
		}
		UpdateTeamLogoAndNameCache(team);
		onSuccess.Fire(team);
	}

	public override void TeamLeave(EVTELIX.Profile profile, long teamId, Action onSuccess)
	{
		SetProfileTeam(profile, 0, TeamPosition.NONE);
		OnTeamLeaveSuccess(onSuccess);
	}

	protected override void TeamEventAllLeaderboards(Action<List<TeamEventLeaderboard>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<TeamEventLeaderboard>());
	}

	protected override void TeamGetActiveBonuses(EVTELIX.Profile profile, Action<List<TeamBonus>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<TeamBonus>());
	}

	// The server would send these fields in the profile; joining and leaving both start the cooldown.
	private void SetProfileTeam(EVTELIX.Profile profile, long teamId, TeamPosition position)
	{
		profile.Update(new Profile
		{
			TeamId = teamId,
			TeamPosition = position,
			TeamJoinTime = settings.CurrentServerTimestamp
		});
	}

	// The only member a team can have offline is the player.
	private List<ShortTeam> FindTeams(Predicate<Team> match)
	{
		var profile = settings.Profile;
		return teams.FindAll(match).ConvertAll(team => new ShortTeam
		{
			Id = team.Id,
			Name = team.Name,
			Logo = team.Logo,
			Rating = team.Rating,
			MemberRestriction = team.MemberRestriction,
			MembersQty = profile.IsInTeam && profile.TeamId == team.Id ? 1 : 0,
			Bonuses = team.Bonuses
		});
	}
}
