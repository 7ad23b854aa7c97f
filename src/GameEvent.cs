/*
 * Wraps a Thrift Event from the backend and layers client-side race state on top of it: the
 * prepare, start and end responses, booster sets and manual overrides. Many getters use the race
 * prepare response when IsRacePrepareResponseValid accepts it, meaning it was set within the last
 * five minutes and holds opponent games. When it does not, they fall back to fields of the Event.
 * Race, Distance and WithTrafficLight choose the current short opponent game from that response.
 * Setting RacePrepareResponse stamps the prepare time and derives opponent complexity and
 * leaderboard rank. Setting RaceStartResponse drops the end response and, on ResetOpponents, the
 * prepare response.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Thrift.Collections;

using EVTELIX.Network.Thrift.Model;

public class GameEvent
{
	// this class used to handle some backend logic for Event structures
	private Event _event;
	private RaceStartResponse raceStartResponse;
	private RaceEndResponse raceEndResponse;
	private THashSet<CarBooster> useCarBoosters;
	private THashSet<CarBooster> purchaseCarBoosters;
	/// <summary>
	/// Local time when the prepare response was last set or refreshed; IsRacePrepareResponseValid
	/// rejects the response once this is more than five minutes old.
	/// </summary>
	private DateTime? racePrepareTime;
	private RacePrepareResponse racePrepareResponse;
	/// <summary>
	/// For REALTIME_BET events a non-null value alone makes IsRacePrepareResponseValid return true,
	/// and Distance prefers it over start and prepare data.
	/// </summary>
	public SimpleRealtimeStatusResponse RealtimeStatusResponse;
	
	/// <summary>
	/// Stays at long.MaxValue until a leaderboard-type prepare response carries a player entry, so
	/// long.MaxValue means no known rank.
	/// </summary>
	private long weeklyLeaderboardRank = long.MaxValue;
		
	public GameEvent(Event ev)
	{
		Update(ev);
	}
	
	/// <summary>
	/// Swaps in a fresh Event but keeps cached race responses, boosters and manual overrides;
	/// ClearRaceResponces is the separate way to drop the responses.
	/// </summary>
	internal void Update(Event ev)
	{
		_event = ev;
	}
	
	public override string ToString()
	{
		return _event.ToString();
	}
	
	public int Id
	{
		get
		{
			return _event.Id;
		}
	}
	
	/// <summary>
	/// Client-side override kept outside the Event; when set it wins over every other source in
	/// Distance.
	/// </summary>
	public Distance? ManualDistance { get; set; }
	
	public OpponentCar ManualOpponentCar { get; set; }
	
	public Surface? ManualSurface { get; set; }
	
	public string Name { get; set; }
	
	public Variant LocalizedName
	{
		get
		{
			return _event.LocalizedName;
		}
		set
		{
			_event.LocalizedName = value;
		}
	}
	
	public EventType Type
	{
		get
		{
			return _event.Type;
		}
	}
	
	/// <summary>
	/// Written by the RacePrepareResponse setter from the current race's opponent game, and also
	/// writable directly.
	/// </summary>
	public OpponentComplexity OpponentComplexity { get; set; }
	
	public bool UseOpponentCar
	{
		get
		{
			return _event.UseOpponentCar;
		}
	}
	
	public string RaceCountString
	{
		get
		{
			// Race is zero-based, so the display is one-based: Race 2 with RaceCount 5 gives
			// "3/5".
			return (Race + 1) + "/" + RaceCount;
		}
	}

	public int RaceCount
	{
		get
		{
			return _event.RaceCount;
		}
		
		set
		{
			_event.RaceCount = value;
		}
	}

	public EventState State
	{
		get
		{
			return _event.State;
		}
		
		set
		{
			_event.State = value;
		}
	}

	public Distance ThriftDistance
	{
		get
		{
			// Falls back to DISTANCE_1 when the Event's distance field is unset.
			return _event.__isset.distance ? _event.Distance : Distance.DISTANCE_1;
		}
	}
	
	public List<int> EventStagesNumbers
	{
		get
		{
			return _event.EventStagesNumbers;
		}
		
		set
		{
			_event.EventStagesNumbers = value;
		}
	}

	public bool IsRaceable
	{
		get
		{
			return State == EventState.ASSIGNED || State == EventState.STARTED;
		}
	}
	
	public int LossCount
	{
		get
		{
			return _event.LossCount;
		}
		
		set
		{
			_event.LossCount = value;
		}
	}
	
	public int Loss
	{
		get
		{
			return _event.Loss;
		}
		
		set
		{
			_event.Loss = value;
		}
	}

	public int AttemptsLeft
	{
		get
		{
			// Example: LossCount 3 and Loss 1 leave 2 attempts.
			return LossCount - Loss;
		}
	}

	public int RaceBet
	{
		get
		{
			// Base RaceCost plus a per-race entry from RaceCosts at the current Race; a missing
			// list or an out-of-range race adds 0. Example: RaceCost 100, RaceCosts [0, 50], Race
			// 1 gives 150.
			return _event.RaceCost + (_event.RaceCosts != null && Race >= 0 && Race < _event.RaceCosts.Count ? _event.RaceCosts[Race] : 0);
		}
	}
	
	public EVTELIX.Network.Thrift.Model.EventRestrictions Restrictions
	{
		get
		{
			return _event.Restrictions;
		}
	}
	
	public Price ParticipationCost
	{
		get
		{
			return _event.ParticipationCost;
		}
		
		set
		{
			_event.ParticipationCost = value;
		}
	}
	
	public bool ParticipationCostPaid
	{
		get
		{
			// Only an ASSIGNED event with a set, non-zero cost reports unpaid; no cost, a zero
			// amount or any other state counts as paid.
			return !_event.__isset.participationCost || _event.ParticipationCost.Amount == 0 || State != EventState.ASSIGNED;
		}
	}
	
	public Price RecalculatedParticipationCost { get; set; }
	
	// Optional event config
	public CarIntroEventInfo CarIntroInfo
	{
		get
		{
			return _event.CarIntroInfo;
		}
		
		set
		{
			_event.CarIntroInfo = value;
		}
	}
	
	public List<PlacePrize> PlacePrizes
	{
		get
		{
			return _event.PlacePrizes;
		}
		
		set
		{
			_event.PlacePrizes = value;
		}
	}
	
	public Dictionary<int, UpgradeBlueprint> BlueprintAwardsForRaces
	{
		get
		{
			return _event.RaceUpgradeBlueprintAwards;
		}
	}

	public Dictionary<int, WildCard> WildCardAwardsForRaces
	{
		get
		{
			return _event.RaceWildcardAwards;
		}
	}

	public Dictionary<int, Dictionary<Coupon, int>> CouponAwardsForRaces
	{
		get
		{
			return _event.CouponAwards;
		}
		
		set
		{
			_event.CouponAwards = value;
		}
	}
	
	// League Leaderboard specific
	public LeaderboardEventGroup LeagueLeaderboardGroup
	{
		get
		{
			return _event.LeaderboardEventGroup;
		}
		
		set
		{
			_event.LeaderboardEventGroup = value;
		}
	}
	
	public int OpponentIndex { get; set; }
	
	public List<Prize> StagePrizes
	{
		get
		{
			return _event.RacePrizes;
		}
	}
	
	public long WeeklyLeaderboardRank
	{
		get
		{
			return weeklyLeaderboardRank;
		}
	}

	public List<RestrictionErrorCode> RestrictionErrorCodes
	{
		get
		{
			// Returns an empty list rather than null when no restriction errors are present.
			return _event.RestrictionErrors != null ? _event.RestrictionErrors.Select(x => x.ErrorCode).ToList() : new List<RestrictionErrorCode>(0);
		}
	}

	public RestrictionError FirstRestrictionError
	{
		get
		{
			return _event.RestrictionErrors != null ? _event.RestrictionErrors.FirstOrDefault() : null;
		}
		
		set
		{
			// Replaces any existing errors with a one-element list holding value.
			_event.RestrictionErrors = new List<RestrictionError>(new []{value});
		}
	}
	
	public int Race
	{
		get
		{
			// When the prepare response is valid and the server's current slot is already used,
			// the getter jumps to the first unused opponent game. If all games are used or the
			// response is invalid, the server's Race is returned. Example: _event.Race 1 with
			// games [used, used, unused] gives 2.
			if (IsRacePrepareResponseValid())
			{
				var activeShortOpponentGame = GetShortOpponentGame(_event.Race);
				if (activeShortOpponentGame != null && activeShortOpponentGame.Used)
				{
					for (int i = 0; i < OpponentsCount; i++)
					{
						var sog = GetShortOpponentGame(i);
		
						if (sog != null && !sog.Used)
						{
							return i;
						}
					}
				}
			}

			return _event.Race;
		}
		set
		{
			// Writes only the server index; the getter can still report a different slot if this
			// one is marked used.
			_event.Race = value;
		}
	}
	
	public Distance Distance
	{
		get
		{
			// Priority: manual override, realtime status, the start response's opponent game, the
			// current short opponent game, then ThriftDistance with its DISTANCE_1 fallback.
			if (ManualDistance.HasValue)
			{
				return ManualDistance.Value;
			}
			
			if (RealtimeStatusResponse != null)
			{
				return RealtimeStatusResponse.Distance;
			}

			if (RaceStartResponse != null && RaceStartResponse.OpponentGame != null)
			{
				return RaceStartResponse.OpponentGame.RaceDetails.Distance;
			}
			
			var shortOpponentGame = GetShortOpponentGame();
	
			return shortOpponentGame != null ? shortOpponentGame.Distance : ThriftDistance;
		}
	}
	
	public bool WithTrafficLight
	{
		get
		{
			if (RaceStartResponse != null && RaceStartResponse.OpponentGame != null)
			{
				return RaceStartResponse.OpponentGame.WithTrafficLight;
			}
			
			// Underground challenges read the first opponent game instead of the current race's.
			var shortOpponentGame = (Type == EventType.UNDERGROUND_CHALLENGE) ? GetShortOpponentGame(0) : GetShortOpponentGame();

			return shortOpponentGame != null && shortOpponentGame.WithTrafficLight;
		}
		set
		{
			// Writes to the same object the getter reads, so a start response with an opponent
			// game takes precedence over prepare data.
			if (RaceStartResponse != null && RaceStartResponse.OpponentGame != null)
			{
				RaceStartResponse.OpponentGame.WithTrafficLight = value;
			}
			else
			{
				var shortOpponentGame = (Type == EventType.UNDERGROUND_CHALLENGE) ? GetShortOpponentGame(0) : GetShortOpponentGame();

				if(shortOpponentGame != null)
				{
					shortOpponentGame.WithTrafficLight = value;
				}
			}
		}
	}
	
	public Dictionary<Consumable, int> GetConsumablesPrize(int index)
	{
		// The per-race award is copied, so merging the total below does not change the Event's
		// dictionary.
		var raceConsumableAwards = _event.__isset.raceConsumableAwards ? _event.RaceConsumableAwards : null;
		Dictionary<Consumable, int> consumablesPrize;
		
		if (raceConsumableAwards != null && raceConsumableAwards.ContainsKey(index))
		{
			consumablesPrize = new Dictionary<Consumable, int>(_event.RaceConsumableAwards[index]);
		}
		else
		{
			consumablesPrize = new Dictionary<Consumable, int>();
		}
		
		// On the last race (index >= RaceCount - 1) the event-wide ConsumableAward is merged in,
		// summing shared keys. Example: race award {A:2} plus total {A:3, B:1} gives {A:5, B:1}.
		if (index >= RaceCount - 1 && _event.__isset.consumableAward)
		{
			foreach (var totalConsumable in _event.ConsumableAward)
			{
				if (consumablesPrize.ContainsKey(totalConsumable.Key))
				{
					consumablesPrize[totalConsumable.Key] += totalConsumable.Value;
				}
				else
				{
					consumablesPrize.Add(totalConsumable.Key, totalConsumable.Value);
				}
			}
		}
		
		return consumablesPrize;
	}

	public Dictionary<Coupon, int> GetCouponsPrize(int index)
	{
		var couponAwards = _event.__isset.couponAwards ? _event.CouponAwards : null;
		Dictionary<Coupon, int> couponsPrize;
		
		// Returns a copy, or an empty dictionary when the index has no entry, so callers can
		// modify the result without touching the Event.
		if (couponAwards != null && couponAwards.ContainsKey(index))
		{
			couponsPrize = new Dictionary<Coupon, int>(couponAwards[index]);
		}
		else
		{
			couponsPrize = new Dictionary<Coupon, int>();
		}
		
		return couponsPrize;
	}
	
	public RaceTrack RaceTrack
	{
		get
		{
			// When tracks are missing or Race is at or past the end of the list, AmsterdamDay is
			// returned.
			return _event.RaceTracks != null && Race < _event.RaceTracks.Count ? _event.RaceTracks[Race] : RaceTrack.AmsterdamDay;
		}
		
		set
		{
			// With no list yet, a one-element list is created whatever Race is; otherwise the
			// entry at the current Race is overwritten.
			if (_event.RaceTracks == null)
			{
				_event.RaceTracks = new List<RaceTrack> { value };
			}
			else
			{
				_event.RaceTracks[Race] = value;
			}
		}
	}

	public DateTime? NextActivationTime
	{
		get
		{
			// Converts the Unix resync timestamp and gives null when it is unset. Setting null
			// clears the isset flag instead of writing a value.
			return _event.__isset.resyncEventTimestamp ? DateUtils.FromUnixTimestamp(_event.ResyncEventTimestamp) : (DateTime?)null;
		}
		set
		{
			if(value.HasValue)
			{
				_event.ResyncEventTimestamp = DateUtils.ToUnixTimestamp(value.Value);
			}
			else
			{
				_event.__isset.resyncEventTimestamp = false;
			}
		}
	}
	
	public RaceStartResponse RaceStartResponse
	{
		get
		{
			return raceStartResponse;
		}
		set
		{
			raceStartResponse = value;
			// Any assignment drops the previous end response, so an old end result is not read
			// against a new start.
			raceEndResponse = null;

			if (raceStartResponse == null)
			{
				return;
			}
			
			// ResetOpponents discards the prepare response, which makes IsRacePrepareResponseValid
			// false for non-realtime events until a new one is set. Race, Distance and opponent
			// lookups then fall back to Event data.
			if (raceStartResponse.ResetOpponents)
			{
				racePrepareResponse = null;
			}
		}
	}
	
	public RaceEndResponse RaceEndResponse
	{
		get
		{
			return raceEndResponse;
		}
		set
		{
			raceEndResponse = value;
		}
	}
	
	/// <summary>
	/// Drops all three responses but leaves racePrepareTime, RealtimeStatusResponse and the booster
	/// sets as they are.
	/// </summary>
	public void ClearRaceResponces()
	{
		racePrepareResponse = null;
		raceStartResponse = null;
		raceEndResponse = null;
	}
	
	public THashSet<CarBooster> UseCarBoosters
	{
		get
		{
			// Lazily creates an empty set on read, so the getter never returns null, even after
			// null was assigned.
			return useCarBoosters != null ? useCarBoosters : useCarBoosters = new THashSet<CarBooster>();
		}
		set
		{
			useCarBoosters = value;
		}
	}
	
	public THashSet<CarBooster> PurchaseCarBoosters
	{
		get
		{
			return purchaseCarBoosters != null ? purchaseCarBoosters : purchaseCarBoosters = new THashSet<CarBooster>();
		}
		set
		{
			purchaseCarBoosters = value;
		}
	}
	
	public DateTime? RaceCooldownExpire
	{
		get
		{
			return _event.__isset.raceCooldownExpireTimestsamp ? (DateTime?)DateUtils.FromUnixTimestamp(_event.RaceCooldownExpireTimestsamp) : null;
		}
		set
		{
			_event.RaceCooldownExpireTimestsamp = DateUtils.ToUnixTimestamp((DateTime)value);
		}
	}
	
	public int? GetCarIntroCarId()
	{
		// For CAR_INTRO, INVALID_CAR_MARK and INVALID_CAR_MODEL errors the first restriction value
		// is returned; other codes and no error give null.
		if (FirstRestrictionError != null)
		{
			switch (FirstRestrictionError.ErrorCode) {
			case RestrictionErrorCode.CAR_INTRO:
			case RestrictionErrorCode.INVALID_CAR_MARK:
			case RestrictionErrorCode.INVALID_CAR_MODEL:
				return FirstRestrictionError.Restrictions[0];
			}
		}
		
		return null;
	}
	
	public bool TeamTournamentInIntermediateState { get; set; }
	
	public TeamEventInfo TeamEventInfo
	{
		get
		{
			// Never returns null, but reading it creates and stores an empty TeamEventInfo in the
			// wrapped Event when none is set.
			if (!_event.__isset.teamEventInfo)
			{
				_event.TeamEventInfo = new TeamEventInfo();
			}
			
			return _event.TeamEventInfo;
		}
	}
	
	public TeamEventStage TeamEventCurrentDay
	{
		get
		{
			// The team getters below check each isset flag level by level. They return a default
			// (0, null or the default stage) when any level is unset, without creating
			// TeamEventInfo.
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.teamEventStage ? _event.TeamEventInfo.TeamEventStage : default(TeamEventStage);
		}
	}
	
	public TeamEventRestrictions TeamEventRestrictions
	{
		get
		{
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.restrictions ? _event.TeamEventInfo.Restrictions : null;
		}
	}
	
	public List<CarClassTier> TeamEventRequireClasses
	{
		get
		{
			// Returns a copy of the tier list, so changes by callers do not reach the Event.
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.restrictions && _event.TeamEventInfo.Restrictions.__isset.carClassTiers
				? new List<CarClassTier>(_event.TeamEventInfo.Restrictions.CarClassTiers) : null;
		}
	}
	
	public int TeamEventRequireCarId
	{
		get
		{
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.restrictions && _event.TeamEventInfo.Restrictions.__isset.carModel 
				? _event.TeamEventInfo.Restrictions.CarModel : 0;
		}
	}
	
	public int TeamEventTeamsRegistered
	{
		get
		{
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.teams ? _event.TeamEventInfo.Teams : 0;
		}
	}
	
	public int TeamEventUsersRegistered
	{
		get
		{
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.users ? _event.TeamEventInfo.Users : 0;
		}
	}
	
	public int TeamEventMembersRegistered
	{
		get
		{
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.teamMembers ? _event.TeamEventInfo.TeamMembers : 0;
		}
	}
	
	public int CollectedTeamPoints
	{
		get
		{
			return _event.__isset.teamEventInfo && _event.TeamEventInfo.__isset.teamPoints ? _event.TeamEventInfo.TeamPoints : 0;
		}
	}
	
	public bool IsRacePrepareResponseValid()
	{
		// Realtime bet events depend only on the realtime status response; the prepare response
		// and its age are ignored.
		if (Type == EventType.REALTIME_BET)
		{
			return RealtimeStatusResponse != null;
		}
		
		if (racePrepareResponse == null)
		{
			return false;
		}
		
		// 5 Minute timeout
		if (racePrepareTime == null || (DateTime.Now - (DateTime)racePrepareTime).TotalMinutes > 5)
		{
			return false;
		}
		
		// A response carrying a restriction-check error is accepted without opponent games, so
		// game lookups can still find no list and return null or 0.
		if (!racePrepareResponse.__isset.eventRestrictionCheckError)
		{
			if (!racePrepareResponse.__isset.shortOpponentGames)
			{
				return false;
			}
		
			if (!racePrepareResponse.ShortOpponentGames.__isset.timeCreated)
			{
				return false;
			}
			
			if (!racePrepareResponse.ShortOpponentGames.__isset.games)
			{
				return false;
			}
			
			if (racePrepareResponse.ShortOpponentGames.Games == null || racePrepareResponse.ShortOpponentGames.Games.Count == 0)
			{
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Follows the same order of checks as IsRacePrepareResponseValid for logging, without the
	/// REALTIME_BET branch; inside the opponent-games branch several messages can be appended
	/// together.
	/// </summary>
	public String GetPrepareValidnessLogString()
	{
		string res = "GameEvent.GetPrepareValidnessLogString :: ";
		
		if (racePrepareResponse == null)
		{
			res += "racePrepareResponse is NULL";
		}
		else if (racePrepareTime == null || (DateTime.Now - (DateTime)racePrepareTime).TotalMinutes > 5)
		{
			res += "racePrepareTime is invalid. " + racePrepareTime + " // " + (racePrepareTime == null ? "--" : (DateTime.Now - (DateTime)racePrepareTime).TotalMinutes.ToString("0"));
		}
		else if (!racePrepareResponse.__isset.eventRestrictionCheckError)
		{
			if (!racePrepareResponse.__isset.shortOpponentGames)
			{
				res += "RacePrepareResponse have no ShortOpponentGames";
			}
			else
			{
				if (!racePrepareResponse.ShortOpponentGames.__isset.timeCreated)
				{
					res += "RacePrepareResponse have no ShortOpponentGames.TimeCreated";
				}
			
				if (!racePrepareResponse.ShortOpponentGames.__isset.games)
				{
					res += "RacePrepareResponse have no ShortOpponentGames.Games";
				}
			
				if (racePrepareResponse.ShortOpponentGames.Games == null || racePrepareResponse.ShortOpponentGames.Games.Count == 0)
				{
					res += "RacePrepareResponse have invalid ShortOpponentGames.Games: [" + (racePrepareResponse.ShortOpponentGames.Games != null ? racePrepareResponse.ShortOpponentGames.Games.Count : 0) + "] " + racePrepareResponse.ShortOpponentGames.Games;
				}
			}
		}
		else
		{
			res += "VALID";
		}
		
		return res;
	}
	
	public RacePrepareResponse RacePrepareResponse
	{
		get
		{
			return racePrepareResponse;
		}
		set
		{
			racePrepareResponse = value;
			UpdateRaceprepareResponseTime();
			
			if(racePrepareResponse == null)
			{
				return;
			}
			
			// The response is already stored here, so Race may resolve against the new games and
			// skip used slots before complexity is read from the game at that index.
			if (racePrepareResponse.__isset.shortOpponentGames && racePrepareResponse.ShortOpponentGames.__isset.games
				&& 	racePrepareResponse.ShortOpponentGames.Games.Count > 0 && Race < racePrepareResponse.ShortOpponentGames.Games.Count)
			{
				OpponentComplexity = racePrepareResponse.ShortOpponentGames.Games[Race].OpponentComplexity;
			}
			
			if (Type == EventType.LEAGUE_LEADERBOARD || Type == EventType.SHORT_TERM_LEADERBOARD)
			{
				// Only leaderboard event types update the rank; a missing player entry resets it
				// to long.MaxValue.
				weeklyLeaderboardRank = RacePrepareResponse.PlayerLeaderboardEntry != null ? RacePrepareResponse.PlayerLeaderboardEntry.Rank : long.MaxValue;
			}
		}
	}
	
	public void UpdateRaceprepareResponseTime()
	{
		racePrepareTime = DateTime.Now;
	}
	
	public int OpponentsCount
	{
		get
		{
			if (!IsRacePrepareResponseValid())
			{
				return 0;
			}
			
			// For REALTIME_BET events validity can come from the realtime status alone, so the
			// null-conditional chain covers a null prepare response.
			return RacePrepareResponse?.ShortOpponentGamesList?.Count ?? 0;
		}
	}
	
	public int WinsCount
	{
		get
		{
			if (!IsRacePrepareResponseValid())
			{
				return _event.RaceWinsCount;
			}
			
			// Counts used, won opponent games; without a valid response the Event's RaceWinsCount
			// is used.
			return RacePrepareResponse?.ShortOpponentGamesList?.Count(sog => sog.Used && sog.Win) ?? _event.RaceWinsCount;
		}
	}
	
	public int CompleteRacesCount
	{
		get
		{
			if (!IsRacePrepareResponseValid())
			{
				return _event.RaceWinsCount;
			}
			
			return RacePrepareResponse?.ShortOpponentGamesList?.Count(sog => sog.Used) ?? _event.RaceWinsCount;
		}
	}
	
	public int RestRacesCount
	{
		get
		{
			if (!IsRacePrepareResponseValid())
			{
				// Fallback is 0 once COMPLETED, else RaceCount minus wins. Example: 5 races and 2
				// wins give 3.
				return State == EventState.COMPLETED ? 0 : _event.RaceCount - _event.RaceWinsCount;
			}
			
			return RacePrepareResponse?.ShortOpponentGamesList?.Count(sog => !sog.Used) ?? (State == EventState.COMPLETED ? 0 : _event.RaceCount - _event.RaceWinsCount);
		}
	}
	
	public int LosesCount
	{
		get
		{
			// A completed event counts every race not won as lost (5 races, 3 wins gives 2).
			// Otherwise, without a valid response, losses are the server race index minus wins:
			// Race 3 with 2 wins gives 1.
			if (State == EventState.COMPLETED)
			{
				return _event.RaceCount - _event.RaceWinsCount;
			}
			else if (!IsRacePrepareResponseValid())
			{
				return  _event.Race - _event.RaceWinsCount;
			}
			
			return RacePrepareResponse?.ShortOpponentGamesList?.Count(sog => sog.Used && !sog.Win) ?? (_event.Race - _event.RaceWinsCount);
		}
	}
		
	public int GetRestWinsCount(EVTELIX.Settings settings)
	{
		// Wins still needed to go past the threshold, floored at 0. Example: threshold 5 and 3
		// wins give 3; 6 or more wins give 0.
		return (int) Math.Max(0, settings.Config.TeamTournamentWinsCountThreshold - WinsCount + 1);
	}
	
	public ShortOpponentGame GetShortOpponentGame()
	{
		// Goes through the Race getter, so the current game is the first unused one when the
		// server's slot is already used.
		return GetShortOpponentGame(Race);
	}
		
	public ShortOpponentGame GetShortOpponentGame(int index)
	{
		// Returns null for an invalid response or an out-of-range index, negative ones included.
		if (!IsRacePrepareResponseValid())
		{
			return null;
		}
		var shortOpponentGames = RacePrepareResponse?.ShortOpponentGamesList;
		
		if (shortOpponentGames != null && index >= 0 && index < shortOpponentGames.Count)
		{
			return shortOpponentGames[index];
		}
		
		return null;
	}
	
	public ShortOpponentCar GetOpponentCar()
	{
		return GetOpponentCar(Race);
	}
	
	public ShortOpponentCar GetOpponentCar(int index)
	{
		var shortOpponentGame = GetShortOpponentGame(index);
		return shortOpponentGame != null ? shortOpponentGame.OpponentCar : null;
	}
	
	public Surface? Surface
	{
		get
		{
			// Manual override first, then the Event's surface if set, otherwise null.
			if (ManualSurface != null)
			{
				return ManualSurface;
			}
			
			return _event.__isset.surface ? _event.Surface : (Surface?)null;
		}
	}
}
