/*
 * Sends leaderboard requests to the server and caches two kinds of results. Car-introduction
 * leaderboards are cached in memory per event id with a fetch time. Season leaderboards are cached
 * by season id in the profile session; GetSeasonStandingLeaderboard serves that copy first and
 * reports through its bool whether the result came from the cache. Every season request goes
 * through GetSeasonLeaderboard. Its success handler makes the lists non-null, sorts prizes by
 * place, and ensures the last prize reaches the last rank before storing and returning the
 * response.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;

public class LeaderboardManager
{
	[Inject]
	protected Settings settings;
	[Inject]
	private Client client;
	[Inject]
	private SeasonManager seasonManager;

	/// <summary>
	/// Maps an event id to its fetch time (or DateTime.MaxValue) and the response.
	/// </summary>
	private readonly Dictionary<int, KeyValuePair<DateTime, CarIntroLeaderboardResponse>> carIntroLeaderboards
		= new Dictionary<int, KeyValuePair<DateTime, CarIntroLeaderboardResponse>>(0);

	public virtual void GetLeaderboard(Distance distance, List<CarClassTier> classAndTiers, int? carId,
		Action<LeaderboardResponse> onSuccess, Action<Exception> onFailure)
	{
		var data = new LeaderboardRequest();
		data.Distance = distance;
		if (classAndTiers != null) {
			data.CarClassTiers = classAndTiers;
		}
		if (carId != null) {
			data.CarId = (int) carId;
		}

		client.Send<LeaderboardRequest, LeaderboardResponse>(Operation.LEADERBOARD, data, onSuccess, onFailure);
	}

	public virtual void GetCarIntroLeaderboard(int eventId, int offset, int size, Action<CarIntroLeaderboardResponse> onSuccess)
	{
		// The cache is keyed by event id only, so a later call with a different offset or size
		// still gets the cached response while it is fresh.
		bool getLeaderboardFromServer = true;
		if (carIntroLeaderboards.ContainsKey(eventId)) {
			DateTime leaderboardTime = carIntroLeaderboards[eventId].Key;
			// With a period of 60, an entry fetched 61 seconds ago is refetched. An entry stamped
			// MaxValue gives a negative difference and is never refetched.
			bool refreshTimePassed = (DateTime.Now - leaderboardTime).TotalSeconds > settings.Config.RefreshLeaderboardPeriodInSeconds;
			if (!refreshTimePassed) {
				getLeaderboardFromServer = false;
			}
		}

		if (getLeaderboardFromServer) {
			var request = new CarIntroLeaderboardRequest();
			request.EventId = eventId;
			request.Offset = offset;
			request.Size = size;

			client.Send<CarIntroLeaderboardRequest, CarIntroLeaderboardResponse>(
				Operation.CAR_INTRO_LEADERBOARD,
				request,
				response => {
					// Removing first keeps Add from throwing on an existing key.
					if (carIntroLeaderboards.ContainsKey(eventId)) {
						carIntroLeaderboards.Remove(eventId);
					}

					var time = DateTime.Now;
					// When the current car has no car-introduction event, the MaxValue time pins
					// this response for the manager's lifetime.
					if (settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.CAR_INTRODUCTION) == null) {
						time = DateTime.MaxValue;
					}
					carIntroLeaderboards.Add(eventId, new KeyValuePair<DateTime, CarIntroLeaderboardResponse>(time, response));
					onSuccess.Invoke(response);
				}
			);
		} else if (carIntroLeaderboards.ContainsKey(eventId)) {
			onSuccess.Invoke(carIntroLeaderboards[eventId].Value);
		}
	}

	public void GetShortTermLeaderboard(int eventId, int leaderboardSize, Action<ShortTermLeaderboardResponse> onSuccess, Action<Exception> onFailure = null)
	{
		var request = new ShortTermLeaderboardRequest {
			EventId = eventId,
			Offset = 0,
			Size = leaderboardSize,
		};

		client.Send<ShortTermLeaderboardRequest, ShortTermLeaderboardResponse>(
			Operation.SHORT_TERM_LEADERBOARD,
			request,
			onSuccess,
			onFailure);
	}

	/// <summary>
	/// Requests a 7-entry window starting 3 before the player's rank; rank 10 gives offset 7, and
	/// rank 2 gives offset -1, which is sent as is.
	/// </summary>
	public virtual void GetNearPlayerShortTermLeaderboard(int eventId, int playerRank, Action<ShortTermLeaderboardResponse> onSuccess, Action<Exception> onFailure = null)
	{
		var request = new ShortTermLeaderboardRequest {
			EventId = eventId,
			Offset = playerRank - 3,
			Size = 7,
		};

		client.Send<ShortTermLeaderboardRequest, ShortTermLeaderboardResponse>(
			Operation.SHORT_TERM_LEADERBOARD,
			request,
			onSuccess,
			onFailure);
	}

	public virtual void GetLeagueLeaderboard(int eventId, int leaderboardSize, LeaderboardEventGroup eventGroup, Action<LeagueLeaderboardResponse> onSuccess, Action<Exception> onFailure = null)
	{
		var request = new LeagueLeaderboardRequest {
			EventId = eventId,
			Offset = 0,
			Size = leaderboardSize,
			EventGroup = eventGroup
		};

		client.Send<LeagueLeaderboardRequest, LeagueLeaderboardResponse>(
			Operation.LEAGUE_LEADERBOARD,
			request,
			onSuccess,
			onFailure);
	}

	public void GetSeasonStandingLeaderboard(
		int seasonId,
		Action<SeasonLeaderboardResponse, bool> onSuccess,
		Action onFailure,
		bool withUILock = true
	)
	{
		SeasonLeaderboardResponse response;
		// A session hit calls onSuccess synchronously with true; a null profile skips the cache.
		if (settings.Profile != null && settings.Profile.Session.SeasonLeaderboards.TryGetValue(seasonId, out response)) {
			onSuccess.Fire(response, true);
			return;
		}

		GetSeasonLeaderboard(seasonId, null, false, (response2) => {
			onSuccess.Fire(response2, false);
		}, onFailure, withUILock);
	}

	/// <summary>
	/// No season id is passed, so stage results are neither filled from the current season nor
	/// stored in the session.
	/// </summary>
	public void GetSeasonStageLeaderboard(SeasonLeague? seasonLeague, bool isDrift, Action<SeasonLeaderboardResponse> onSuccess, Action onFailure)
	{
		GetSeasonLeaderboard(null, seasonLeague, isDrift, onSuccess, onFailure, true);
	}

	protected virtual void GetSeasonLeaderboard(
		int? seasonId,
		SeasonLeague? seasonLeague,
		bool isDrift,
		Action<SeasonLeaderboardResponse> onSuccess,
		Action onFailure,
		bool withUILock
	)
	{
		var request = new SeasonLeaderboardRequest();
		// When a season id is given, the league and drift values are not sent.
		if (seasonId != null) {
			request.SeasonId = (int) seasonId;
		} else {
			if (seasonLeague != null) {
				request.SeasonLeague = (SeasonLeague) seasonLeague;
			}
			request.Drift = isDrift;
		}

		if (withUILock) {
			client.Send<SeasonLeaderboardRequest, SeasonLeaderboardResponse>(
				Operation.SEASON_LEADERBOARD,
				request,
				SuccessGetSeasonLeaderboard(seasonId, onSuccess),
				ex => {
					onFailure.Fire();
				},
				showServerComputationTime: false
			);

		} else {
			client.SendWithoutLock<SeasonLeaderboardRequest, SeasonLeaderboardResponse>(
				Operation.SEASON_LEADERBOARD,
				request,
				SuccessGetSeasonLeaderboard(seasonId, onSuccess),
				ex => {
					onFailure.Fire();
					return false;
				},
				showServerComputationTime: false
			);
		}
	}

	/// <summary>
	/// Builds the success handler closed over seasonId, so the session write and the season fill
	/// apply only to season-id requests.
	/// </summary>
	private Action<SeasonLeaderboardResponse> SuccessGetSeasonLeaderboard(int? seasonId, Action<SeasonLeaderboardResponse> onSuccess)
	{
		return response => {
			if (response.Leaderboard == null) {
				response.Leaderboard = new SeasonLeaderboard();
			}
			if (response.Leaderboard.Leaderboard == null) {
				response.Leaderboard.Leaderboard = new List<LeaderboardEntry>(0);
			}

			var entries = response.Leaderboard.Leaderboard;
			// The last entry's rank serves as the maximum, so entries are taken to be in rank
			// order; an empty leaderboard gives 0.
			var maxRank = entries.Count > 0 ? entries[entries.Count - 1].Rank : 0;

			// Fill missing pieces of savaged season info, relevant to season
			if (seasonId != null && seasonManager.HasSeason && seasonManager.Season.SeasonId == (int) seasonId) {
				var season = seasonManager.Season;
				if (response.ActiveInterval == null && season.ActiveInterval != null) {
					response.ActiveInterval = season.ActiveInterval;
				}
				// The __isset check tells an unset season number apart from one explicitly set to
				// zero.
				if (!response.__isset.seasonNumber && season.__isset.seasonNumber) {
					response.SeasonNumber = season.SeasonNumber;
				}
				if (response.PlacePrizes == null && season.PlacePrizes != null) {
					response.PlacePrizes = season.PlacePrizes;
				}
			}

			if (response.PlacePrizes == null) {
				response.PlacePrizes = new List<PlacePrize>();
			}
			response.PlacePrizes.Sort((PlacePrize p1, PlacePrize p2) => {
				return p1.Place.CompareTo(p2.Place);
			});
			// For example, with a last rank of 50 and prize places [1, 10, 3], sorting gives [1,
			// 3, 10], and since 10 < 50 a prize with place 50 is added. With no entries and no
			// prizes, a prize with place 1 is added through Math.Max.
			var hasLastPrize = response.PlacePrizes.Count > 0 && response.PlacePrizes[response.PlacePrizes.Count - 1].Place >= maxRank;
			if (!hasLastPrize) {
				response.PlacePrizes.Add(new PlacePrize { Place = Math.Max(maxRank, 1) });
			}

			if (seasonId != null && settings.Profile != null) {
				// Overwrites any earlier session copy, so later standing requests for this season
				// are served from here.
				settings.Profile.Session.SeasonLeaderboards[(int) seasonId] = response;
			}

			onSuccess.Fire(response);
		};
	}
}
