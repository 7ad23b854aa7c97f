using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

// Offline the teams are four generated ones, each led by a bot with a few bot members, and those the
// player creates: they are kept here, searches find them and the player joins and leaves them, chats,
// leads, sets boosters and registers for the tournament as on the server. Event leaderboards answer
// empty.
public class OfflineTeamsManager : TeamsManager
{
	[Inject]
	private EVTELIX.Settings settings;

	private readonly List<Team> teams = CreateTeams();

	private readonly Dictionary<long, List<EVTELIX.Network.Thrift.Model.TeamChatMessage>> chats = new Dictionary<long, List<EVTELIX.Network.Thrift.Model.TeamChatMessage>>();

	private readonly HashSet<TeamEventStage> registeredDays = new HashSet<TeamEventStage>();

	// Open and closed teams by turns, each style in turn; team n has rating 100 * n and n + 2 members.
	private static List<Team> CreateTeams()
	{
		var teams = new List<Team>();
		for (int i = 1; i <= 4; i++)
		{
			var team = new Team
			{
				Id = i,
				Name = "Team_" + i,
				Description = "Generated team " + i,
				Type = i % 2 == 1 ? TeamType.OPEN : TeamType.CLOSED,
				Style = (TeamStyle)(i % 3),
				MemberRestriction = new TeamMemberRestriction { MinLevel = CarClassLevel.D },
				Logo = new TeamLogo { Layers = new List<DecalLayer>() },
				Rating = 100 * i,
				BonusPoints = 10 * i,
				Bonuses = new List<TeamBonus>(),
				JoinPetitions = new List<TeamJoinPetition>(),
				JoinPetitionsCount = 0,
				EventMembers = new List<TeamEventFullInfo> { new TeamEventFullInfo { Members = new List<TeamEventMemberFullInfo>() } }
			};
			for (int j = 0; j < i + 2; j++)
			{
				SetMember(team, 1000 * i + j, j == 0 ? TeamPosition.LEADER : TeamPosition.MEMBER);
			}
			teams.Add(team);
		}
		return teams;
	}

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
			JoinPetitionsCount = 0,
			EventMembers = new List<TeamEventFullInfo> { new TeamEventFullInfo { Members = new List<TeamEventMemberFullInfo>() } }
		};
		teams.Add(team);
		SetMember(team, profile.Id, TeamPosition.LEADER);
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
			SetMember(team, profile.Id, TeamPosition.MEMBER);
			SetProfileTeam(profile, team.Id, TeamPosition.MEMBER);
		}
		else
		{
			team.JoinPetitions.Add(new TeamJoinPetition { UserId = profile.Id });
			team.JoinPetitionsCount = team.JoinPetitions.Count;
			SetMember(team, profile.Id, TeamPosition.CANDIDATE);
			SetProfileTeam(profile, team.Id, TeamPosition.CANDIDATE);
		}
		UpdateTeamLogoAndNameCache(team);
		onSuccess.Fire(team);
	}

	public override void TeamLeave(EVTELIX.Profile profile, long teamId, Action onSuccess)
	{
		var team = teams.Find(t => t.Id == teamId);
		if (team != null)
		{
			RemoveMember(team, profile.Id);
		}
		SetProfileTeam(profile, 0, TeamPosition.NONE);
		OnTeamLeaveSuccess(onSuccess);
	}

	protected override void TeamEventAllLeaderboards(Action<List<TeamEventLeaderboard>> onSuccess, Action<Exception> onFailure)
	{
		onSuccess.Fire(new List<TeamEventLeaderboard>());
	}

	protected override void TeamGetActiveBonuses(EVTELIX.Profile profile, Action<List<TeamBonus>> onSuccess, Action<Exception> onFailure)
	{
		var team = teams.Find(t => t.Id == profile.TeamId);
		onSuccess.Fire(team != null ? team.Bonuses.FindAll(b => b.Active) : new List<TeamBonus>());
	}

	/// <summary>
	/// The message, if any, joins the team's chat; the answer holds the messages the chat has not
	/// had yet, counted by their place in the team's chat, and the session names the team.
	/// </summary>
	public override void TeamChatSend(string message, EVTELIX.TeamChat chat, Action<TeamChatResponse> onSuccess, Action<Exception> onFailure)
	{
		var profile = settings.Profile;
		List<EVTELIX.Network.Thrift.Model.TeamChatMessage> messages;
		if (!chats.TryGetValue(profile.TeamId, out messages))
		{
			messages = chats[profile.TeamId] = new List<EVTELIX.Network.Thrift.Model.TeamChatMessage>();
		}
		if (!string.IsNullOrEmpty(message))
		{
			messages.Add(new EVTELIX.Network.Thrift.Model.TeamChatMessage
			{
				UserId = profile.Id,
				Username = profile.Username,
				HiddenProfile = false,
				Message = message,
				TimeCreated = settings.CurrentServerTimestamp
			});
		}
		int latest = Math.Max(0, Math.Min(chat.LatestMessageId, messages.Count));
		onSuccess.Fire(new TeamChatResponse
		{
			Session = EVTELIX.Util.Serialization.WriteCompactThrift(new TeamChatSession { TeamId = profile.TeamId }),
			LatestMessageId = messages.Count,
			LatestNotificationId = 0,
			Messages = messages.GetRange(latest, messages.Count - latest)
		});
	}

	/// <summary>
	/// The chosen variant of the config's boosters replaces the team's booster of its type, active
	/// for its effective time, and its price is taken from the team's bonus points.
	/// </summary>
	public override void TeamActivateBooster(int bonusId, Action<Team> onSuccess, Action<Exception> onFailure)
	{
		var team = teams.Find(t => t.Id == settings.Profile.TeamId);
		var variant = settings.Config.TeamConfig.Bonuses.Find(b => b.Id == bonusId);
		var booster = variant.Clone();
		booster.Active = true;
		booster.Locked = false;
		booster.ExpirationTime = settings.CurrentServerTimestamp + variant.EffectiveTimeInSeconds;
		team.Bonuses.RemoveAll(b => b.Type == booster.Type);
		team.Bonuses.Add(booster);
		team.BonusPoints -= variant.BonusPointsPrice;
		LoadTeamActiveBonuses(null);
		onSuccess.Fire(team);
	}

	public override void TeamSaveSettings(EVTELIX.Profile profile, string description, TeamType type, TeamStyle style, TeamMemberRestriction restriction, Action<Team> onSuccess, Action<Exception> failureHandler)
	{
		var team = teams.Find(t => t.Id == profile.TeamId);
		team.Description = description;
		team.Type = type;
		team.Style = style;
		team.MemberRestriction = restriction;
		onSuccess.Fire(team);
	}

	/// <summary>
	/// The request leaves the team's list; an accepted candidate becomes a member, a rejected one
	/// leaves the team.
	/// </summary>
	public override void TeamJoinRequestAction(bool accepted, EVTELIX.Profile profile, long userId, Action<Team> onSuccess, Func<Exception, bool> onFailure)
	{
		var team = teams.Find(t => t.Id == profile.TeamId);
		if (accepted)
		{
			team.JoinPetitions.RemoveAll(p => p.UserId == userId);
			team.JoinPetitionsCount = team.JoinPetitions.Count;
			SetMember(team, userId, TeamPosition.MEMBER);
		}
		else
		{
			RemoveMember(team, userId);
		}
		onSuccess.Fire(team);
	}

	/// <summary>
	/// With an event the player is registered for the tournament's current day; the answer lists the
	/// three days with the player's registration and the team's registered members, and the start
	/// of the next day.
	/// </summary>
	public override void TeamEventsRegister(EVTELIX.Profile profile, EVTELIX.PlayerCars.PlayerCar playerCar, int? eventId, Action<TeamEventRegisterResponse> onSuccess, Action<Exception> onFailure, Action<TeamEventRegisterResponse> onServerInProgress)
	{
		GameEvent gameEvent = playerCar.FindEventByType(EventType.TEAM_TOURNAMENT);
		TeamEventStage day = gameEvent != null && gameEvent.TeamEventCurrentDay != default(TeamEventStage) ? gameEvent.TeamEventCurrentDay : TeamEventStage.DAY_1;
		if (eventId.HasValue)
		{
			registeredDays.Add(day);
		}
		var response = new TeamEventRegisterResponse
		{
			StartTime = gameEvent != null && gameEvent.TeamEventInfo != null ? (int)gameEvent.TeamEventInfo.NextDayStartTime : settings.CurrentServerTimestamp + 86400,
			TeamEventStage = day,
			TeamEventsRegistrationInfo = new List<TeamEventRegistrationInfo>(),
			TeamTournamentInIntermediateState = false
		};
		foreach (TeamEventStage stage in Enum.GetValues(typeof(TeamEventStage)))
		{
			bool registered = registeredDays.Contains(stage);
			response.TeamEventsRegistrationInfo.Add(new TeamEventRegistrationInfo { Registered = registered, TeamMembers = registered ? 1 : 0 });
		}
		onSuccess.Fire(response);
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

	// Each of the team's events lists its members; a member already listed takes the new position.
	private static void SetMember(Team team, long userId, TeamPosition position)
	{
		foreach (TeamEventFullInfo eventFullInfo in team.EventMembers)
		{
			var memberFullInfo = eventFullInfo.Members.Find(m => m.Member.UserId == userId);
			if (memberFullInfo != null)
			{
				memberFullInfo.Member.TeamPosition = position;
			}
			else
			{
				eventFullInfo.Members.Add(new TeamEventMemberFullInfo { Member = new TeamMember { UserId = userId, TeamPosition = position } });
			}
		}
	}

	private static void RemoveMember(Team team, long userId)
	{
		foreach (TeamEventFullInfo eventFullInfo in team.EventMembers)
		{
			eventFullInfo.Members.RemoveAll(m => m.Member.UserId == userId);
		}
		team.JoinPetitions.RemoveAll(p => p.UserId == userId);
		team.JoinPetitionsCount = team.JoinPetitions.Count;
	}

	// Candidates are not counted as members.
	private List<ShortTeam> FindTeams(Predicate<Team> match)
	{
		return teams.FindAll(match).ConvertAll(team => new ShortTeam
		{
			Id = team.Id,
			Name = team.Name,
			Logo = team.Logo,
			Rating = team.Rating,
			MemberRestriction = team.MemberRestriction,
			MembersQty = team.EventMembers[0].Members.FindAll(m => m.Member.TeamPosition != TeamPosition.CANDIDATE).Count,
			Bonuses = team.Bonuses
		});
	}
}
