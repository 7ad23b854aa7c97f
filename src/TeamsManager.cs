/*
 * Loads and changes team data for the current player through the network client, and keeps a small
 * local state that other code reads. Most public methods build one request, send it with its
 * operation code, and pass the team or list from the response to the caller's callback. There are
 * three pieces of shared state: a logo cache keyed by team id, which every LoadTeam response
 * refills; the active bonus list for the current profile; and a callback queue, so that
 * overlapping leaderboard requests share one network call. PostConstruct subscribes to profile
 * switch and pre-update events, and Dispose removes those same handlers. Static helpers turn a
 * team event's remaining races and wins into a state and a localized message.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class TeamsManager : IDisposable
{
	[Inject]
	private ApplicationEventDispatcher applicationEventDispatcher;

	[Inject]
	private EVTELIX.Network.Client networkClient;

	[Inject]
	private EVTELIX.Settings settings;

	[Inject]
	private UIManager uiManager;

	/// <summary>
	/// Holds the logo from the last team response for each team id. An id with no response yet has
	/// no entry.
	/// </summary>
	private readonly Dictionary<long, TeamLogo> _teamLogoCache = new Dictionary<long, TeamLogo>();

	/// <summary>
	/// Success callbacks waiting for the one leaderboard request in flight. This list and the error
	/// list below are filled together and cleared together.
	/// </summary>
	private readonly List<Action<List<TeamEventLeaderboard>>> onLeaderboardLoaded = new List<Action<List<TeamEventLeaderboard>>>();

	private readonly List<Action> onLeaderboardLoadingError = new List<Action>();

	/// <summary>
	/// True from the moment a leaderboard request is sent until it succeeds or fails. Later callers
	/// only queue their callbacks and do not send again.
	/// </summary>
	private bool loadingEventLeaderboardInProgress;

	private const int TEAMS_REQUEST_SIZE = 100;

	/// <summary>
	/// Filled only by LoadTeamActiveBonuses. It is emptied at the start of each load, so it reads
	/// as empty until the server replies.
	/// </summary>
	public readonly List<TeamBonus> CurrentProfileActiveTeamBonuses = new List<TeamBonus>();

	private void PostConstruct()
	{
		applicationEventDispatcher.OnProfileSwitched += OnProfileSwitched;
		applicationEventDispatcher.BeforeProfileUpdate += OnProfileUpdate;
	}

	public void Dispose()
	{
		applicationEventDispatcher.OnProfileSwitched -= OnProfileSwitched;
		applicationEventDispatcher.BeforeProfileUpdate -= OnProfileUpdate;
	}

	/// <summary>
	/// Reacts only when the update carries a team id that differs from the current one and is
	/// nonzero. It then fetches the new team, which refreshes the logo cache and the session team
	/// name, and reloads the active bonuses once that team has arrived.
	/// </summary>
	protected virtual void OnProfileUpdate(EVTELIX.Profile profile, Profile update)
	{
		if (update.__isset.teamId && update.TeamId != profile.TeamId && update.TeamId != 0)
		{
			LoadTeam(update.TeamId, delegate(Team team)
			{
				LoadTeamActiveBonuses(null, null);
			});
		}
	}

	/// <summary>
	/// For a player in a team, GetTeamLogo is called here only so that an uncached logo starts
	/// loading. Bonuses are reloaded either way, and for a player outside a team this just empties
	/// the list.
	/// </summary>
	protected virtual void OnProfileSwitched(EVTELIX.Profile profile)
	{
		if (profile.IsInTeam)
		{
			GetTeamLogo(profile.TeamId);
		}
		LoadTeamActiveBonuses(null, null);
	}

	public void GetTeam(long teamId, Action<Team> onSuccess, Func<Exception, bool> onFailure = null)
	{
		LoadTeam(teamId, onSuccess, onFailure);
	}

	/// <summary>
	/// Returns the cached logo if the id has an entry. Otherwise it returns null and starts
	/// LoadTeam, whose response fills the cache. A caller can then poll HaveLoadedTeamLogo and call
	/// again.
	/// </summary>
	public TeamLogo GetTeamLogo(long teamId)
	{
		if (!_teamLogoCache.ContainsKey(teamId))
		{
			LoadTeam(teamId, delegate
			{
			});
		}
		else
		{
			return _teamLogoCache[teamId];
		}
		return null;
	}

	/// <summary>
	/// Becomes true once any team response for this id has been cached, even if the logo stored for
	/// it is null.
	/// </summary>
	public bool HaveLoadedTeamLogo(long teamId)
	{
		return _teamLogoCache.ContainsKey(teamId);
	}

	/// <summary>
	/// Both callbacks are queued before the in-progress check, so every caller is answered by
	/// whichever request is running. For example, two calls before the reply produce one request
	/// and two success callbacks. A null onError is queued too.
	/// </summary>
	public void CheckTeamTournamentLeaderboard(Action<List<TeamEventLeaderboard>> onSuccess, Action onError = null)
	{
		onLeaderboardLoaded.Add(onSuccess);
		onLeaderboardLoadingError.Add(onError);
		if (loadingEventLeaderboardInProgress)
		{
			return;
		}
		loadingEventLeaderboardInProgress = true;
		TeamEventAllLeaderboards(FireTeamTournamentLeaderboardSuccess, delegate(Exception exception)
		{
			FireTeamTournamentLeaderboardFailure();
		});
	}

	/// <summary>
	/// A null team changes nothing. The logo entry is always overwritten. The session team name is
	/// updated only when the team is the player's own team.
	/// </summary>
	protected void UpdateTeamLogoAndNameCache(Team team)
	{
		if (team != null)
		{
			_teamLogoCache[team.Id] = team.Logo;
			if (settings.Profile.IsInTeam && settings.Profile.TeamId.Equals(team.Id))
			{
				settings.Profile.Session.TeamName = team.Name;
			}
		}
	}

	/// <summary>
	/// If the player is in a team, the list is cleared and then refilled from the server, and
	/// onFinish runs after the refill. If not, onFinish runs at once and the list stays empty.
	/// </summary>
	public void LoadTeamActiveBonuses(Action onFinish, Action onFailure = null)
	{
		CurrentProfileActiveTeamBonuses.Clear();
		if (settings.Profile.IsInTeam)
		{
			TeamGetActiveBonuses(settings.Profile, delegate(List<TeamBonus> result)
			{
				CurrentProfileActiveTeamBonuses.AddRange(result);
				onFinish.Fire();
			}, delegate(Exception exception)
			{
				onFailure.Fire();
			});
		}
		else
		{
			onFinish.Fire();
		}
	}

	/// <summary>
	/// The in-progress flag is cleared before the callbacks run. A callback that asks again
	/// therefore starts a new request. Its callbacks are queued for that new request, because the
	/// lists are cleared before this loop.
	/// </summary>
	private void FireTeamTournamentLeaderboardSuccess(List<TeamEventLeaderboard> entries)
	{
		loadingEventLeaderboardInProgress = false;
		Action<List<TeamEventLeaderboard>>[] loaded = onLeaderboardLoaded.ToArray();
		onLeaderboardLoaded.Clear();
		onLeaderboardLoadingError.Clear();
		foreach (Action<List<TeamEventLeaderboard>> item in loaded)
		{
			item.Fire(entries);
		}
	}

	/// <summary>
	/// On failure only the queued error callbacks run. The success callbacks from the same batch
	/// are dropped along with them, and the flag is reset first so a retry can send a new request.
	/// </summary>
	private void FireTeamTournamentLeaderboardFailure()
	{
		loadingEventLeaderboardInProgress = false;
		Action[] errors = onLeaderboardLoadingError.ToArray();
		onLeaderboardLoaded.Clear();
		onLeaderboardLoadingError.Clear();
		foreach (Action item in errors)
		{
			item.Fire();
		}
	}

	/// <summary>
	/// Maps each state from GetTeamEventState to a localization key. The two "next day" messages
	/// are also given the current day as an integer. Any other state gives an empty string.
	/// </summary>
	public static string GetTeamEventStateMessage(EVTELIX.Settings settings, GameEvent gameEvent)
	{
		switch (TeamsManager.GetTeamEventState(settings, gameEvent))
		{
		case GameEventState.LAST_DAY_IN_PROGRESS:
			return "labelEventInProgressDay3".Localize();
		case GameEventState.LAST_DAY_FINISHED:
			return "labelEventInProgressDay3FailReward".Localize();
		case GameEventState.LAST_DAY_FAIL_REWARD:
			return "labelEventInProgressDay3FailReward".Localize();
		case GameEventState.EVENT_IN_PROGRESS:
			return "labelEventInProgress".Localize();
		case GameEventState.EVENT_IN_PROGRESS_DAY_FAIL:
			return "labelEventInProgressNextDayUnqualified".Localize((int)gameEvent.TeamEventCurrentDay);
		case GameEventState.EVENT_IN_PROGRESS_DAY_COMPLETE:
			return "labelEventInProgressNextDayQualified".Localize((int)gameEvent.TeamEventCurrentDay);
		case GameEventState.EVENT_FAIL:
			return "labelEventIsFinishedLose".Localize();
		case GameEventState.DAY_1_COMPLETE:
			return "labelEventIsFinishedWinDay1".Localize();
		case GameEventState.DAY_2_COMPLETE:
			return "labelEventIsFinishedWinDay2".Localize();
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Day 3 is decided only by whether the event has completed. On other days, races still to run
	/// are compared with wins still needed. For example, 3 races left and 5 wins needed gives
	/// EVENT_IN_PROGRESS_DAY_FAIL, because the needed wins cannot be reached. 4 races left and 2
	/// wins needed gives EVENT_IN_PROGRESS. 0 wins needed with races left gives DAY_COMPLETE. With
	/// no races left, any wins still needed give EVENT_FAIL. Otherwise the result is the day-1 or
	/// day-2 completion state.
	/// </summary>
	public static GameEventState GetTeamEventState(EVTELIX.Settings settings, GameEvent gameEvent)
	{
		int restWinsCount = gameEvent.GetRestWinsCount(settings);
		int restRacesCount = gameEvent.RestRacesCount;
		if (gameEvent.TeamEventCurrentDay == TeamEventStage.DAY_3)
		{
			return (gameEvent.State != EventState.COMPLETED) ? GameEventState.LAST_DAY_IN_PROGRESS : GameEventState.LAST_DAY_FINISHED;
		}
		if (restRacesCount > 0)
		{
			if (restWinsCount <= 0)
			{
				return GameEventState.EVENT_IN_PROGRESS_DAY_COMPLETE;
			}
			return (restRacesCount < restWinsCount) ? GameEventState.EVENT_IN_PROGRESS_DAY_FAIL : GameEventState.EVENT_IN_PROGRESS;
		}
		if (restWinsCount > 0)
		{
			return GameEventState.EVENT_FAIL;
		}
		return (gameEvent.TeamEventCurrentDay != TeamEventStage.DAY_2) ? GameEventState.DAY_1_COMPLETE : GameEventState.DAY_2_COMPLETE;
	}

	/// <summary>
	/// This is the one path that fills the logo cache. The cache and the session name are updated
	/// before onSuccess runs, so the callback already sees fresh values. The failure handler is
	/// passed through unchanged.
	/// </summary>
	protected virtual void LoadTeam(long teamId, Action<Team> onSuccess, Func<Exception, bool> failureHandler = null)
	{
		TeamGetRequest teamGetRequest = new TeamGetRequest
		{
			TeamId = teamId
		};
		networkClient.Send<TeamGetRequest, TeamGetResponse>(Operation.TEAM_GET, teamGetRequest, delegate(TeamGetResponse response)
		{
			UpdateTeamLogoAndNameCache(response.Team);
			onSuccess.Fire(response.Team);
		}, failureHandler);
	}

	/// <summary>
	/// Sends no name or filter, so the server returns its default list, with the page size set to
	/// 100.
	/// </summary>
	public virtual void SearchTeamsDefault(Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		TeamFindRequest teamFindRequest = new TeamFindRequest
		{
			Size = 100
		};
		networkClient.Send<TeamFindRequest, TeamFindResponse>(Operation.TEAM_FIND, teamFindRequest, delegate(TeamFindResponse response)
		{
			onSuccess.Fire(response.Teams);
		}, onFailure, false);
	}

	public virtual void SearchTeamsByName(string name, Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		TeamFindRequest teamFindRequest = new TeamFindRequest
		{
			TeamName = name,
			Size = 100
		};
		networkClient.Send<TeamFindRequest, TeamFindResponse>(Operation.TEAM_FIND, teamFindRequest, delegate(TeamFindResponse response)
		{
			onSuccess.Fire(response.Teams);
		}, onFailure, false);
	}

	/// <summary>
	/// Type and style are set on the request only when given, so a null leaves that field out of
	/// the filter. Open positions are always required.
	/// </summary>
	public virtual void SearchTeamsFiltered(TeamType? teamType, TeamStyle? teamStyle, TeamMemberRestriction restriction, Action<List<ShortTeam>> onSuccess, Action<Exception> onFailure)
	{
		TeamFindRequest teamFindRequest = new TeamFindRequest
		{
			Size = 100
		};
		if (teamType.HasValue)
		{
			teamFindRequest.TeamType = teamType.Value;
		}
		if (teamStyle.HasValue)
		{
			teamFindRequest.TeamStyle = teamStyle.Value;
		}
		teamFindRequest.MemberRestriction = restriction;
		teamFindRequest.WithOpenPositions = true;
		networkClient.Send<TeamFindRequest, TeamFindResponse>(Operation.TEAM_FIND, teamFindRequest, delegate(TeamFindResponse response)
		{
			onSuccess.Fire(response.Teams);
		}, onFailure, false);
	}

	/// <summary>
	/// The success callback gets two values: response.Team as its first argument and the list of
	/// leaderboard entries as its second.
	/// </summary>
	public void TeamsLeadboardFiltered(string teamName, List<TeamLeagueRank> ranks, List<CarClassLevel> carLevels, Action<TeamLeaderboardEntry, List<TeamLeaderboardEntry>> onSuccess, Action<Exception> onFailure)
	{
		TeamLeaderboardRequest teamLeaderboardRequest = new TeamLeaderboardRequest
		{
			Size = 100
		};
		teamLeaderboardRequest.TeamLeagueRanks = ranks;
		teamLeaderboardRequest.CarClassLevels = carLevels;
		teamLeaderboardRequest.TeamName = teamName;
		networkClient.Send<TeamLeaderboardRequest, TeamLeaderboardResponse>(Operation.TEAM_LEADERBOARD, teamLeaderboardRequest, delegate(TeamLeaderboardResponse response)
		{
			onSuccess.Fire(response.Team, response.Teams);
		}, onFailure, false);
	}

	public virtual void CreateTeam(EVTELIX.Profile profile, string name, string description, TeamType type, TeamStyle style, TeamMemberRestriction memberRestriction, TeamLogo logo, Action<Team> onSuccess)
	{
		TeamCreateRequest teamCreateRequest = new TeamCreateRequest
		{
			Name = name,
			Description = description,
			Type = type,
			Style = style,
			MemberRestriction = memberRestriction,
			Logo = logo
		};
		networkClient.Send<TeamCreateRequest, TeamCreateResponse>(Operation.TEAM_CREATE, teamCreateRequest, delegate(TeamCreateResponse response)
		{
			onSuccess.Fire(response.Team);
		});
	}

	/// <summary>
	/// Price is attached only when one is given. On success, events are reloaded before the caller
	/// hears about the join.
	/// </summary>
	public virtual void TeamJoin(EVTELIX.Profile profile, long teamId, Price price, Action<Team> onSuccess, Func<Exception, bool> failureHandler)
	{
		TeamJoinRequest teamJoinRequest = new TeamJoinRequest
		{
			TeamId = teamId
		};
		if (price != null)
		{
			teamJoinRequest.Price = price;
		}
		networkClient.Send<TeamJoinRequest, TeamJoinResponse>(Operation.TEAM_JOIN, teamJoinRequest, delegate(TeamJoinResponse response)
		{
			OnTeamJoinSuccess(onSuccess, response.Team);
		}, failureHandler);
	}

	/// <summary>
	/// Reloads the events for the current car, then starts preparing the realtime bet event without
	/// waiting for it, and only then hands the joined team to onSuccess.
	/// </summary>
	private void OnTeamJoinSuccess(Action<Team> onSuccess, Team team)
	{
		GameEventManager gameEventManager = DependencyInjector.Resolve<GameEventManager>();
		gameEventManager.ForceReloadEventsForCurrentCar(delegate
		{
			GameRealtimeBetEventModel realtimeBetEvent = gameEventManager.GameEventsList.GetGameEventData(EventType.REALTIME_BET) as GameRealtimeBetEventModel;
			gameEventManager.PrepareGameEvent(realtimeBetEvent, delegate
			{
			});
			onSuccess(team);
		});
	}

	public virtual void TeamLeave(EVTELIX.Profile profile, long teamId, Action onSuccess)
	{
		TeamAbandonRequest teamAbandonRequest = new TeamAbandonRequest
		{
			TeamId = teamId
		};
		networkClient.Send<TeamAbandonRequest, TeamAbandonResponse>(Operation.TEAM_ABANDON, teamAbandonRequest, delegate
		{
			OnTeamLeaveSuccess(onSuccess);
		});
	}

	/// <summary>
	/// Runs after the server confirms leaving. It clears the cached team name and the team chat
	/// history so that no data from the old team remains.
	/// </summary>
	protected void OnTeamLeaveSuccess(Action onSuccess)
	{
		settings.Profile.Session.TeamName = string.Empty;
		settings.Profile.TeamChat.Clear();
		onSuccess.Fire();
	}

	public virtual void TeamActivateBooster(int bonusId, Action<Team> onSuccess, Action<Exception> onFailure)
	{
		TeamBonusRequest teamBonusRequest = new TeamBonusRequest
		{
			BonusIds = new List<int>
			{
				bonusId
			}
		};
		networkClient.Send<TeamBonusRequest, TeamBonusResponse>(Operation.TEAM_BONUS, teamBonusRequest, delegate(TeamBonusResponse response)
		{
			onSuccess.Fire(response.Team);
		}, onFailure);
	}

	/// <summary>
	/// Passing a null message makes the chat request a poll: it sends only the last known ids and
	/// the session, and reads back new entries.
	/// </summary>
	public void TeamChatGet(EVTELIX.TeamChat chat, Action<TeamChatResponse> onSuccess, Action<Exception> onFailure)
	{
		TeamChatSend(null, chat, onSuccess, onFailure);
	}

	/// <summary>
	/// A negative id is left out of the request, as is an empty message. The session is sent only
	/// when both it and its signature are non-empty. The failure wrapper reports the exception to
	/// onFailure and always returns false.
	/// </summary>
	public virtual void TeamChatSend(string message, EVTELIX.TeamChat chat, Action<TeamChatResponse> onSuccess, Action<Exception> onFailure)
	{
		TeamChatRequest teamChatRequest = new TeamChatRequest();
		if (!string.IsNullOrEmpty(message))
		{
			teamChatRequest.Say = message;
		}
		if (chat.LatestMessageId >= 0)
		{
			teamChatRequest.LatestMessageId = chat.LatestMessageId;
		}
		if (chat.LatestNotificationId >= 0)
		{
			teamChatRequest.LatestNotificationId = chat.LatestNotificationId;
		}
		if (chat.Session != null && chat.Session.Length > 0 && chat.SessionSignature != null && chat.SessionSignature.Length > 0)
		{
			teamChatRequest.Session = chat.Session;
			teamChatRequest.SessionSignature = chat.SessionSignature;
		}
		networkClient.SendWithoutLock<TeamChatRequest, TeamChatResponse>(Operation.TEAM_CHAT, teamChatRequest, onSuccess, delegate(Exception exception)
		{
			onFailure.Fire(exception);
			return false;
		}, false);
	}

	public virtual void TeamSaveSettings(EVTELIX.Profile profile, string description, TeamType type, TeamStyle style, TeamMemberRestriction restriction, Action<Team> onSuccess, Action<Exception> failureHandler)
	{
		TeamEditRequest teamEditRequest = new TeamEditRequest
		{
			TeamId = profile.TeamId,
			Type = type,
			Style = style,
			Description = description,
			MemberRestriction = restriction
		};
		networkClient.Send<TeamEditRequest, TeamEditResponse>(Operation.TEAM_EDIT, teamEditRequest, delegate(TeamEditResponse response)
		{
			onSuccess.Fire(response.Team);
		}, failureHandler);
	}

	/// <summary>
	/// Accepting a join request sends TEAM_JOIN_MEMBER. Declining sends TEAM_ABANDON_MEMBER, the
	/// same operation that ExpelMemberFromTeam uses. Both act on the current profile's team.
	/// </summary>
	public virtual void TeamJoinRequestAction(bool accepted, EVTELIX.Profile profile, long userId, Action<Team> onSuccess, Func<Exception, bool> onFailure)
	{
		if (accepted)
		{
			TeamJoinMemberRequest request = new TeamJoinMemberRequest
			{
				TeamId = profile.TeamId,
				UserId = userId
			};
			networkClient.Send<TeamJoinMemberRequest, TeamJoinMemberResponse>(Operation.TEAM_JOIN_MEMBER, request, delegate(TeamJoinMemberResponse response)
			{
				onSuccess.Fire(response.Team);
			}, onFailure);
		}
		else
		{
			TeamAbandonMemberRequest request2 = new TeamAbandonMemberRequest
			{
				TeamId = profile.TeamId,
				UserId = userId
			};
			networkClient.Send<TeamAbandonMemberRequest, TeamAbandonMemberResponse>(Operation.TEAM_ABANDON_MEMBER, request2, delegate(TeamAbandonMemberResponse response)
			{
				onSuccess.Fire(response.Team);
			}, onFailure);
		}
	}

	/// <summary>
	/// A response flagged as an intermediate tournament state goes to onServerInProgress, not to
	/// onSuccess. A null eventId leaves the event field unset.
	/// </summary>
	public virtual void TeamEventsRegister(EVTELIX.Profile profile, EVTELIX.PlayerCars.PlayerCar playerCar, int? eventId, Action<TeamEventRegisterResponse> onSuccess, Action<Exception> onFailure, Action<TeamEventRegisterResponse> onServerInProgress)
	{
		TeamEventRegisterRequest teamEventRegisterRequest = new TeamEventRegisterRequest();
		if (eventId.HasValue)
		{
			teamEventRegisterRequest.EventId = eventId.Value;
		}
		networkClient.Send<TeamEventRegisterRequest, TeamEventRegisterResponse>(Operation.TEAM_EVENT_REGISTER, teamEventRegisterRequest, delegate(TeamEventRegisterResponse response)
		{
			if (response.TeamTournamentInIntermediateState)
			{
				onServerInProgress.Fire(response);
			}
			else
			{
				onSuccess.Fire(response);
			}
		}, onFailure);
	}

	public void TeamEventsUnregister(Action<TeamEventUnregisterResponse> onSuccess, Func<Exception, bool> failureHandler)
	{
		TeamEventUnregisterRequest request = new TeamEventUnregisterRequest();
		networkClient.Send<TeamEventUnregisterRequest, TeamEventUnregisterResponse>(Operation.TEAM_EVENT_UNREGISTER, request, onSuccess, failureHandler, false);
	}

	public void PromoteMemberToTeamLeader(long teamId, long profileId, Action<Team> onSuccess)
	{
		TeamAssignLeaderRequest teamAssignLeaderRequest = new TeamAssignLeaderRequest
		{
			TeamId = teamId,
			UserId = profileId
		};
		networkClient.Send<TeamAssignLeaderRequest, TeamAssignLeaderResponse>(Operation.TEAM_ASSIGN_LEADER, teamAssignLeaderRequest, delegate(TeamAssignLeaderResponse response)
		{
			onSuccess.Fire(response.Team);
		});
	}

	public void ExpelMemberFromTeam(long teamId, long profileId, Action<Team> onSuccess)
	{
		TeamAbandonMemberRequest teamAbandonMemberRequest = new TeamAbandonMemberRequest
		{
			TeamId = teamId,
			UserId = profileId
		};
		networkClient.Send<TeamAbandonMemberRequest, TeamAbandonMemberResponse>(Operation.TEAM_ABANDON_MEMBER, teamAbandonMemberRequest, delegate(TeamAbandonMemberResponse response)
		{
			onSuccess.Fire(response.Team);
		});
	}

	/// <summary>
	/// Called only through CheckTeamTournamentLeaderboard, which ensures at most one of these
	/// requests is outstanding at a time.
	/// </summary>
	protected virtual void TeamEventAllLeaderboards(Action<List<TeamEventLeaderboard>> onSuccess, Action<Exception> onFailure)
	{
		TeamEventsLeaderboardRequest teamEventsLeaderboardRequest = new TeamEventsLeaderboardRequest();
		networkClient.Send<TeamEventsLeaderboardRequest, TeamEventsLeaderboardResponse>(Operation.TEAM_EVENTS_LEADERBOARD, teamEventsLeaderboardRequest, delegate(TeamEventsLeaderboardResponse response)
		{
			onSuccess.Fire(response.Events);
		}, onFailure);
	}

	/// <summary>
	/// Sends the profile version together with the team id, taking both from the profile passed in.
	/// </summary>
	protected virtual void TeamGetActiveBonuses(EVTELIX.Profile profile, Action<List<TeamBonus>> onSuccess, Action<Exception> onFailure)
	{
		TeamGetActiveBonusesRequest teamGetActiveBonusesRequest = new TeamGetActiveBonusesRequest
		{
			ProfileVersion = profile.Version,
			TeamId = profile.TeamId
		};
		networkClient.Send<TeamGetActiveBonusesRequest, TeamGetActiveBonusesResponse>(Operation.TEAM_GET_ACTIVE_BONUSES, teamGetActiveBonusesRequest, delegate(TeamGetActiveBonusesResponse response)
		{
			onSuccess.Fire(response.Bonuses);
		}, onFailure);
	}
}
