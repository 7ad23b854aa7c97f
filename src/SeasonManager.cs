/*
 * Answers questions about the current player's season, which it reads from the profile in
 * settings: its stages, leagues, names, timing and leaderboard caches. Each stage query takes a
 * flag that picks the drift track or the other one. SetSeason is the entry point for new data. It
 * sorts the stages by start time, stores the season, recomputes the profile's validity timestamp
 * and clears cached leaderboards. The stage scans rely on that sort. OpenLeagueTournamentScreen
 * checks the validity timestamp and refreshes through SendSeasonStatus when it has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;

using UnityEngine;
using Profile = EVTELIX.Profile;

public class SeasonManager : IDisposable
{
	[Inject]
	protected Settings settings;
	[Inject]
	protected Client client;
	[Inject]
	protected UIManager uiManager;
	[Inject]
	protected LobbyManager lobbyManager;
	[Inject]
	protected ApplicationEventDispatcher appEventDispatcher;

	public bool HasSeason
	{
		get
		{
			return Season != null;
		}
	}

	/// <summary>
	/// Both groups come from GetSeasonGroup, which returns null without a season, so this is false
	/// whenever HasSeason is false.
	/// </summary>
	public bool IsParticapatingInSeason
	{
		get
		{
			return GetSeasonGroup(false) != null || GetSeasonGroup(true) != null;
		}
	}

	private void PostConstruct()
	{
		appEventDispatcher.OnProfileSwitched += OnProfileSwitched;
	}

	public void Dispose()
	{
		appEventDispatcher.OnProfileSwitched -= OnProfileSwitched;
	}

	private void OnProfileSwitched(Profile profile)
	{
		ClearLeaderboardsCache();
	}

	/// <summary>
	/// A profile season whose seasonId is not marked set counts as no season, so every stage, group
	/// and qualification query then returns null.
	/// </summary>
	public Season Season
	{
		get
		{
			return (ProfileSeason != null && ProfileSeason.__isset.seasonId) ? ProfileSeason : null;
		}
	}

	/// <summary>
	/// Sent in SendSeasonStatus; 0 when there is no season or the field is unset.
	/// </summary>
	public long SeasonLastModified
	{
		get
		{
			return (ProfileSeason != null && ProfileSeason.__isset.lastModified) ? ProfileSeason.LastModified : 0;
		}
	}

	/// <summary>
	/// The interval is half-open: with Starts 100 and Ends 200 the season is active from 100
	/// through 199, and no longer at 200.
	/// </summary>
	public bool SeasonIsActive
	{
		get
		{
			return Season != null && Season.ActiveInterval != null && Season.ActiveInterval.Starts <= settings.CurrentServerTimestamp && Season.ActiveInterval.Ends > settings.CurrentServerTimestamp;
		}
	}

	private Season ProfileSeason
	{
		get
		{
			return (settings.Profile != null) ? settings.Profile.Season : null;
		}
	}

	public string GetSeasonNameNumber(Season season)
	{
		return (season != null && season.__isset.seasonNumber) ? "labelSeasonNumber".Localize(season.SeasonNumber) : string.Empty;
	}

	public void GetSeasonNames(Season season, out string nameNumber, out string nameMonth, out string nameYear)
	{
		nameNumber = GetSeasonNameNumber(season);

		var seasonEnds = GetSeasonActiveIntervalEnds(season);
		// GetSeasonActiveIntervalEnds returns -1 when the end is unknown, and then both month and
		// year come back empty.
		if (seasonEnds <= 0)
		{
			nameMonth = string.Empty;
			nameYear = string.Empty;
			return;
		}

		var endsDateTime = seasonEnds.FromUnixTimestamp();
		nameMonth = endsDateTime.Month.ToLocalizedMonth();
		nameYear = endsDateTime.Year.ToString();
	}

	/// <summary>
	/// With Ends 1000 and server time 940 this returns 60, and it goes negative after the end. An
	/// unknown end passes its -1 through unchanged.
	/// </summary>
	public int GetSeasonTimeLeftInSeconds(Season season)
	{
		var seasonEnds = GetSeasonActiveIntervalEnds(season);
		return seasonEnds > 0 ? seasonEnds - settings.CurrentServerTimestamp : seasonEnds;
	}

	public int GetSeasonActiveIntervalEnds(Season season)
	{
		// -1 is the "no end known" value that the callers above test for.
		return season != null && season.ActiveInterval != null && season.ActiveInterval.__isset.ends ? season.ActiveInterval.Ends : -1;
	}

	/// <summary>
	/// A qualification stage for the track wins over the time-based lookup, even when the season
	/// itself is not active.
	/// </summary>
	public SeasonStageInfo GetActiveStage(bool isDrift = false)
	{
		if (!HasSeason)
		{
			return null;
		}

		var qualificationStage = GetQualificationStage(isDrift);
		if (qualificationStage != null)
		{
			return qualificationStage;
		}

		var index = GetActiveStageIndex(isDrift);
		return index >= 0 ? Season.Stages[index] : null;
	}

	public SeasonStageInfo GetNextStage(bool isDrift)
	{
		if (!HasSeason)
		{
			return null;
		}

		var index = GetNextStageIndex(isDrift);
		return index >= 0 ? Season.Stages[index] : null;
	}

	/// <summary>
	/// Returns the first stage of the track whose interval holds now (Starts &lt;= now &lt; Ends).
	/// A stage counts as drift when its drift field is marked set, whatever its value.
	/// </summary>
	private int GetActiveStageIndex(bool isDrift)
	{
		if (SeasonIsActive && Season.Stages != null)
		{
			var now = settings.CurrentServerTimestamp;
			for (var i = 0; i < Season.Stages.Count; i++)
			{
				var stage = Season.Stages[i];
				if (stage.__isset.drift == isDrift && stage.ActiveInterval.Starts <= now && stage.ActiveInterval.Ends > now)
				{
					return i;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// SetSeason sorts stages by start, so the first match is the earliest upcoming stage of the
	/// track. The result is -1 when the season is not active.
	/// </summary>
	private int GetNextStageIndex(bool isDrift)
	{
		if (SeasonIsActive && Season.Stages != null)
		{
			var now = settings.CurrentServerTimestamp;
			for (var i = 0; i < Season.Stages.Count; i++)
			{
				var stage = Season.Stages[i];
				if (stage.__isset.drift == isDrift && stage.ActiveInterval.Starts > now)
				{
					return i;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Scans backwards, so it finds the latest-listed stage that ended strictly before now. At the
	/// exact instant now equals Ends, a stage is neither active nor previous.
	/// </summary>
	private int GetPrevStageIndex(bool isDrift)
	{
		if (SeasonIsActive && Season.Stages != null)
		{
			var now = settings.CurrentServerTimestamp;
			for (var i = Season.Stages.Count - 1; i >= 0; i--)
			{
				var stage = Season.Stages[i];
				if (stage.__isset.drift == isDrift && stage.ActiveInterval.Ends < now)
				{
					return i;
				}
			}
		}

		return -1;
	}

	public SeasonStageInfo GetPrevStage(bool isDrift)
	{
		if (!HasSeason)
		{
			return null;
		}
		var index = GetPrevStageIndex(isDrift);
		return index >= 0 ? Season.Stages[index] : null;
	}

	public string GetStageName(SeasonStageInfo stage)
	{
		// Uses SEASON_TITLE_1 when no title is set. The resource enum's name is the localization
		// key.
		return ((stage.__isset.titleResourceId ? stage.TitleResourceId : ClientResource.SEASON_TITLE_1)).ToString().Localize();
	}

	/// <summary>
	/// UpdateValidTimestamp stores -1 when no stage is current or upcoming. That makes this false,
	/// so every screen open then asks the server first.
	/// </summary>
	public bool IsSeasonValid()
	{
		return settings.CurrentServerTimestamp < settings.Profile.CrossSessionData.SeasonValidTimestamp;
	}

	/// <summary>
	/// After the refresh the check runs again. If it is still invalid, the lobby is loaded, unless
	/// the lobby is already showing, in which case nothing opens.
	/// </summary>
	public void OpenLeagueTournamentScreen(bool isDrift)
	{
		if (IsSeasonValid())
		{
			uiManager.Open<LeagueTournamentScreen>(null).Init(isDrift);
		}
		else
		{
			SendSeasonStatus(() =>
			{
				if (IsSeasonValid())
				{
					uiManager.Open<LeagueTournamentScreen>(null).Init(isDrift);
				}
				else if (SceneExtensions.IsLobbyScene() == false)
				{
					uiManager.LoadScene(SceneName.Lobby);
				}
			});
		}
	}

	/// <summary>
	/// The loading logo is hidden and the validity timestamp recomputed on both success and
	/// failure, from whatever season the profile holds at that moment.
	/// </summary>
	public virtual void SendSeasonStatus(Action onSuccess, Action onFailure = null)
	{
		var request = new SeasonStatusRequest
		{
			SeasonLastModified = SeasonLastModified
		};

		uiManager.ShowNNLoadingLogo();

		client.Send<SeasonStatusRequest, SeasonStatusResponse>(Operation.SEASON_STATUS, request,
			(response) =>
			{
				UpdateValidTimestamp();
				uiManager.HideNNLoadingLogo();
				onSuccess.Fire();
			},
			(exception) =>
			{
				UpdateValidTimestamp();
				uiManager.HideNNLoadingLogo();
				onFailure.Fire();
			});
	}

	public void SetSeason(Season season)
	{
		if (season != null && season.__isset.stages)
		{
			// The stage scans above assume list order matches start order. OrderBy keeps equal
			// start times in their incoming order.
			season.Stages = season.Stages.OrderBy(stage => stage.ActiveInterval.Starts).ToList();
		}

		settings.Profile.Season = season;
		// Must follow the assignment, because the timestamp is derived from the newly stored
		// season through Season.
		UpdateValidTimestamp();
		ClearLeaderboardsCache();

		if (season != null)
		{
			if (season.__isset.seasonEndStats)
			{
				settings.Profile.SeasonReward = season.SeasonEndStats;
			}

			if (season.__isset.stageEndStats)
			{
				settings.Profile.SeasonDragStageReward = season.StageEndStats;
			}

			if (season.__isset.driftStageEndStats)
			{
				settings.Profile.SeasonDriftStageReward = season.DriftStageEndStats;
			}
		}
	}

	private void UpdateValidTimestamp()
	{
		settings.Profile.CrossSessionData.SeasonValidTimestamp = GetValidUntilTimestamp();
	}

	/// <summary>
	/// If a stage is active, this returns the earliest end among active stages: drag ends at 500
	/// and drift at 400 gives 400. Otherwise it returns the earliest upcoming start: next drag at
	/// 600 and no drift gives 600. int.MaxValue stands in for a missing track. If neither exists,
	/// it returns -1.
	/// </summary>
	private int GetValidUntilTimestamp()
	{
		var dragStage = GetActiveStage(false);
		var driftStage = GetActiveStage(true);
		if (dragStage != null || driftStage != null)
		{
			var dragStageEnds = dragStage != null ? dragStage.ActiveInterval.Ends : int.MaxValue;
			var driftStageEnds = driftStage != null ? driftStage.ActiveInterval.Ends : int.MaxValue;
			return Math.Min(dragStageEnds, driftStageEnds);
		}

		var nextDragStage = GetNextStage(false);
		var nextDriftStage = GetNextStage(true);
		if (nextDragStage != null || nextDriftStage != null)
		{
			var dragStageStarts = nextDragStage != null ? nextDragStage.ActiveInterval.Starts : int.MaxValue;
			var driftStageStarts = nextDriftStage != null ? nextDriftStage.ActiveInterval.Starts : int.MaxValue;
			return Math.Min(dragStageStarts, driftStageStarts);
		}

		return -1;
	}

	/// <summary>
	/// A null result means the player is in qualification, or has no group or league. GetLeagueName
	/// shows null as the qualification label.
	/// </summary>
	public SeasonLeague? GetLeague(bool isDrift)
	{
		var qualificationStage = GetQualificationStage(isDrift);
		if (qualificationStage != null)
		{
			return null;
		}

		var group = GetSeasonGroup(isDrift);
		return group != null && group.__isset.league ? group.League : (SeasonLeague?)null;
	}

	/// <summary>
	/// A null league maps to the qualification config. A league without an entry, or no season
	/// config at all, gives null.
	/// </summary>
	public SeasonLeagueConfig GetLeagueOrQualificationConfig(SeasonLeague? leagueOrQualification)
	{
		var seasonConfig = settings.Config.SeasonConfig;
		if (seasonConfig == null)
		{
			return null;
		}

		if (leagueOrQualification == null)
		{
			return seasonConfig.Qualification;
		}

		SeasonLeagueConfig leagueConfig;
		return seasonConfig.LeagueConfig != null && seasonConfig.LeagueConfig.TryGetValue(leagueOrQualification.Value, out leagueConfig) ? leagueConfig : null;
	}

	/// <summary>
	/// Walks the enum in declaration order and returns the first league that has a config.
	/// </summary>
	public SeasonLeague? GetFirstLeague()
	{
		var leagues = ((IEnumerable<SeasonLeague>)Enum.GetValues(typeof(SeasonLeague))).ToArray();
		foreach (var league in leagues)
		{
			if (GetLeagueOrQualificationConfig(league) != null)
			{
				return league;
			}
		}

		return null;
	}

	/// <summary>
	/// Skips leagues without a config. A value not in the enum gives IndexOf -1, so the loop starts
	/// at -2 and returns null.
	/// </summary>
	public SeasonLeague? GetPreviousLeague(SeasonLeague league)
	{
		var leagues = ((IEnumerable<SeasonLeague>)Enum.GetValues(typeof(SeasonLeague))).ToArray();
		for (var index = Array.IndexOf(leagues, league) - 1; leagues.Length > 0 && index >= 0; index--)
		{
			if (GetLeagueOrQualificationConfig(leagues[index]) != null)
			{
				return leagues[index];
			}
		}

		return null;
	}

	/// <summary>
	/// A value not in the enum starts the loop at 0, so it returns the first configured league.
	/// </summary>
	public SeasonLeague? GetNextLeague(SeasonLeague league)
	{
		var leagues = ((IEnumerable<SeasonLeague>)Enum.GetValues(typeof(SeasonLeague))).ToArray();
		for (var index = Array.IndexOf(leagues, league) + 1; index < leagues.Length; index++)
		{
			if (GetLeagueOrQualificationConfig(leagues[index]) != null)
			{
				return leagues[index];
			}
		}

		return null;
	}

	/// <summary>
	/// With GroupSize 20 and TailPercent 25, this gives ceil(20 * 75 / 100) = 15. Max keeps the
	/// result at 0 or more when TailPercent exceeds 100.
	/// </summary>
	public int? GetLeagueDownRank(SeasonLeague league)
	{
		var config = GetLeagueOrQualificationConfig(league);
		if (config == null || config.TailPercent <= 0)
		{
			return null;
		}

		return Math.Max(0, (int)Math.Ceiling(config.GroupSize * (100 - config.TailPercent) / 100d));
	}

	/// <summary>
	/// With GroupSize 20 and TopPercent 15, this gives floor(3.0) - 1 = 2. With TopPercent 4,
	/// floor(0.8) - 1 gives -1.
	/// </summary>
	public int? GetLeagueOrQualificationUpRank(SeasonLeague? leagueOrQualification)
	{
		var config = GetLeagueOrQualificationConfig(leagueOrQualification);
		if (config == null || config.TopPercent <= 0)
		{
			return null;
		}

		return (int)Math.Floor(config.GroupSize * config.TopPercent / 100d) - 1;
	}

	/// <summary>
	/// The stored layout is [seasonId, stageId, userIds...], as written by
	/// SaveStageLastLeaderboardUserId. A list saved for another season or for a stage that is no
	/// longer active is discarded as empty.
	/// </summary>
	public virtual long[] LoadLastStageLeaderboardUserId(long[] data, bool isDrift)
	{
		var result = new long[0];
		if (data == null || data.Length <= 2)
		{
			return result;
		}

		var seasonId = (int)data[0];
		var season = Season;
		if (season == null || !season.__isset.seasonId || season.SeasonId != seasonId)
		{
			return result;
		}

		var stageId = (int)data[1];
		var stage = GetActiveStage(isDrift);

		if (stage == null || !stage.__isset.id || stage.Id != stageId)
		{
			return result;
		}

		result = new long[data.Length - 2];
		Array.Copy(data, 2, result, 0, result.Length);
		return result;
	}

	/// <summary>
	/// Returns an empty array when there is no season id, no active stage id, or no user ids, so
	/// nothing is stored for those cases.
	/// </summary>
	public virtual long[] SaveStageLastLeaderboardUserId(ICollection<long> userIds, bool isDrift)
	{
		var season = Season;
		var stage = GetActiveStage(isDrift);
		if (season == null || !season.__isset.seasonId || stage == null || !stage.__isset.id || userIds == null || userIds.Count <= 0)
		{
			return new long[] { };
		}

		var result = new long[userIds.Count + 2];
		result[0] = season.SeasonId;
		result[1] = stage.Id;
		userIds.CopyTo(result, 2);
		return result;
	}

	/// <summary>
	/// Does nothing before a profile exists.
	/// </summary>
	public void ClearLeaderboardsCache()
	{
		if (settings.Profile != null)
		{
			settings.Profile.Session.SeasonLeaderboards.Clear();
		}
	}

	public int? GetPreviousSeasonId()
	{
		return ProfileSeason != null && ProfileSeason.__isset.previousSeasonId ? ProfileSeason.PreviousSeasonId : (int?)null;
	}

	/// <summary>
	/// A group missing from the response keeps the current one rather than clearing it.
	/// </summary>
	public void SyncSeasonGroups(SeasonRaceEndResponse response)
	{
		if (!HasSeason)
		{
			return;
		}

		if (response.SeasonGroup != null)
		{
			Season.Group = response.SeasonGroup;
		}

		if (response.DriftSeasonGroup != null)
		{
			Season.DriftGroup = response.DriftSeasonGroup;
		}
	}

	public string GetLeagueName(SeasonLeague? league)
	{
		return league == null ? "labelStageQ".Localize() : league.Value.Localize();
	}

	public SeasonGroup GetSeasonGroup(bool isDrift)
	{
		return !HasSeason ? null : isDrift ? Season.DriftGroup : Season.Group;
	}

	public SeasonStageInfo GetQualificationStage(bool isDrift)
	{
		return !HasSeason ? null : isDrift ? Season.DriftQualification : Season.Qualification;
	}

	/// <summary>
	/// The active stage includes a qualification stage, so this can be true during qualification
	/// when a group number is set.
	/// </summary>
	public bool HasActiveStageLeaderboard(bool isDrift)
	{
		var group = GetSeasonGroup(isDrift);
		return group != null && group.__isset.groupNumber && GetActiveStage(isDrift) != null;
	}
}
