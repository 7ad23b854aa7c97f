/*
 * Stands in for the server side of game events: loading events, preparing, starting and ending
 * races, and opening prize cards all build their replies locally, mostly from OfflineModeManager.
 * The replies go back through the callbacks or ResponseHandler. InitPrepareResponse is the shared
 * step: prepare, start and event preparation all call it, and it builds an event's prepare reply
 * only once. Realtime bet events take a separate path that reuses one status reply kept in a
 * field. SetRealtimeBetResponse can replace that reply, and the league builders make the leagues
 * it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class OfflineGameEventManager : GameEventManager
{
    [Inject]
    protected ResponseHandler responseHandler;
    [Inject]
    protected OfflineModeManager offlineModeManager;

    /// <summary>
    /// Shared random generator for the league and place builders below.
    /// </summary>
    private readonly System.Random rnd = new System.Random();
    /// <summary>
    /// Realtime status reply handed to every bet event by PrepareRealTime; null until
    /// SetRealtimeBetResponse runs, either directly or on the first bet prepare.
    /// </summary>
    private SimpleRealtimeStatusResponse response;


    protected override void LoadEvents(Action callback)
    {
        var playerCar = Settings.Profile.PlayerCars.CurrentCar;

        var syncDetails = new ChallengeEventSyncDetails
        {
            Version = 1
        };


        // Only a car whose sync version is still 0 gets the full event list; otherwise the details
        // carry version 1 with no events.
        if (playerCar.ChallengeEventSyncVersion == 0)
        {
            syncDetails.AllEvents = offlineModeManager.CreateThriftEvents();
        }


        responseHandler.SyncDetails(playerCar.Id, syncDetails);

        callback.Fire();
    }

    public override void StartRace(GameEvent gameEvent, Action onSuccess, Action onError)
    {
        // Makes sure a prepare reply exists even when PrepareRace was not called first, so
        // opponents are in place for the start reply.
        InitPrepareResponse(gameEvent);

        var response = new RaceStartResponse
        {
            RepairCost = 0,
            MaintenanceCost = 0,
            RaceCacheSigned = offlineModeManager.CreateRaceCacheSigned(),
            OpponentGame = offlineModeManager.CreateOpponentGame(gameEvent.ManualOpponentCar, gameEvent),
        };

        gameEvent.RaceStartResponse = response;
        onSuccess.Invoke();
    }

    protected virtual void InitPrepareResponse(GameEvent gameEvent)
    {
        // An existing prepare reply is kept, so opponents are generated once per event until
        // something clears the reply.
        if (gameEvent.RacePrepareResponse != null)
            return;

        var prepareResponse = new RacePrepareResponse
        {
            RaceCacheSigned = offlineModeManager.CreateRaceCacheSigned(),
            ShortOpponentGames = new ShortOpponentGames
            {
                Games = new System.Collections.Generic.List<ShortOpponentGame>(),
                TimeCreated = DateTime.Now.ToUnixTimestamp()
            }
        };

        // One short opponent game per race of the event; with RaceCount 0 the list stays empty.
        for (var i = 0; i < gameEvent.RaceCount; i++)
        {
            var shortOpponentGame = offlineModeManager.CreateShortOpponentGame(gameEvent.ManualOpponentCar, gameEvent.ManualDistance);

            prepareResponse.ShortOpponentGames.Games.Add(shortOpponentGame);
        }

        // Clearing comes before the assignment, so the prepare reply set next is not affected by
        // it.
        gameEvent.ClearRaceResponces();
        gameEvent.RacePrepareResponse = prepareResponse;
    }

    public override void PrepareRace(GameEvent gameEvent, Action onSuccess, Action<Exception> onFailure = null)
    {
        InitPrepareResponse(gameEvent);

        onSuccess.Invoke();
    }

    protected override void GetClanStats(int? eventId, Action<ClanRaceStats> onSuccess, Action<Exception> onFailure)
    {
        onSuccess.Invoke(offlineModeManager.CreateClanRaceStats());
    }

    public override void EndRace(GameEvent gameEvent, RaceDetails details, Action onSuccess, Action onFailure, bool cheatWin, bool disqualified)
    {
        var response = new RaceEndResponse
        {
            Profile = Settings.Profile.Thrift,
            Awards = new RaceAwards()
        };

        // The empty awards set above are replaced by the ones generated for the current car.
        response.Awards = this.offlineModeManager.CreateRaceAwards(this.Settings.Profile.PlayerCars.CurrentCar);


        // This race's collected items are added to the items already owned.
        response.Profile.InventoryItems = new System.Collections.Generic.List<InventoryItem>(Settings.Profile.InventoryItems);
        response.Profile.InventoryItems.AddRange(response.Awards.CollectedInventoryItems);

        // With no race details the verified time is 0.
        response.VerifiedRaceTime = details != null ? details.RaceTime : 0;

        gameEvent.RaceEndResponse = response;

        // The profile with the merged inventory is handed to ResponseHandler before the success
        // callback fires.
        responseHandler.Profile(response.Profile);
        onSuccess.Fire();
    }

    protected override void OpenPrizeCard(int cardId, Action<PrizeCardOpenResponse> onSuccess, Action<Exception> onFailure)
    {
        // The reply's profile has a version one above the current one and the prize cards without
        // the opened one; if no card has cardId, the list is unchanged. The inventory item id is
        // fixed at 1.
        var response = new PrizeCardOpenResponse
        {
            InventoryItemId = 1,
            Profile = new Profile
            {
                Version = Settings.Profile.Version + 1,
                PrizeCards = Settings.Profile.UCPrizeCards.Where(pc => pc.Id != cardId).ToList()
            }
        };

        responseHandler.Profile(response.Profile);

        onSuccess.Invoke(response);
    }

    #region Realtime bet

    protected override void PrepareRealTime(GameRealtimeBetEventModel gameEventModel, Action callback)
    {
        // The first bet prepare without an earlier SetRealtimeBetResponse makes a default status:
        // an active league ending in 600 seconds with the player at place 3.
        if (response == null)
            SetRealtimeBetResponse(CreateActiveLeague(600, 3));

        var gameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(gameEventModel.EventType);
        gameEvent.RealtimeStatusResponse = response;
        // The event's model reads the opponents and restriction of a prepare reply once the status
        // counts as prepared; the bet race has none of either.
        if (gameEvent.RacePrepareResponse == null)
            gameEvent.RacePrepareResponse = new RacePrepareResponse();

        gameEventModel.UpdateData(gameEvent);

        callback.Fire();
    }

    public override void PrepareGameEvent(GameEventModel gameEventModel, Action callback)
    {
        // Bet events go to PrepareRealTime; the as cast gives null if the model is not a
        // GameRealtimeBetEventModel.
        if (gameEventModel.EventType == EventType.REALTIME_BET)
        {
            PrepareRealTime(gameEventModel as GameRealtimeBetEventModel, callback);
            return;
        }

        var gameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(gameEventModel.EventType);

        // Other events get the shared prepare reply before their model is updated from the event.
        InitPrepareResponse(gameEvent);

        gameEventModel.UpdateData(gameEvent);
        callback.Fire();
    }

    /// <summary>
    /// Replaces the shared status reply with fixed values around the given leagues: award 100,
    /// entry fee 100 cash, 101 players online, next distance one hour (3600 seconds) after server
    /// time, and distance 1/8 unless one is given. Every later bet prepare hands out this reply.
    /// </summary>
    public void SetRealtimeBetResponse(RealtimeLeague activeLeague,
        RealtimeLeague completedLeague = null,
        RealtimeLeague upcomingLeague = null,
        RealtimeLeague activeTeamLeague = null,
        RealtimeLeague completedTeamLeague = null,
        RealtimeLeague upcomingTeamLeague = null,
        Distance? distance = null)
    {
        response = new SimpleRealtimeStatusResponse
        {
            FundsAward = 100,
            Distance = distance ?? Distance.DISTANCE_1_8,
            NextDistanceTime = Settings.CurrentServerTimestamp + 3600,
            BetEntryFee = new RealtimeBet
            {
                Cash = 100
            },
            PlayersOnline = 101,
            CompletedLeague = completedLeague,
            ActiveLeague = activeLeague,
            UpcomingLeague = upcomingLeague,
            CompletedTeamLeague = completedTeamLeague,
            ActiveTeamLeague = activeTeamLeague,
            UpcomingTeamLeague = upcomingTeamLeague,
        };
    }

    /// <summary>
    /// Builds a league whose active interval ends endsInSec after server time, on the given places
    /// or on generated ones. With a player place, that place is clamped into the list and a score
    /// is drawn inside its band; without one, place and score stay unset.
    /// </summary>
    public RealtimeLeague CreateActiveLeague(int endsInSec = 600, int? playerPlace = null, List<RealtimeLeaguePlace> places = null)
    {
        var league = new RealtimeLeague
        {
            ActiveInterval = new UnixTimeInterval
            {
                Ends = Settings.CurrentServerTimestamp + endsInSec
            },
            Places = new List<RealtimeLeaguePlace>()
        };

        if (places == null)
        {
            league.Places = CreatePlaces();
        }
        else
        {
            league.Places = places;
        }

        if (playerPlace.HasValue)
        {
            // Clamping keeps the place a valid index, e.g. 20 on a list of 10 places becomes 9.
            var actualPlace = playerPlace.HasValue ? Mathf.Clamp(playerPlace.Value, 0, league.Places.Count - 1) : rnd.Next(0, league.Places.Count - 1);
            // The band width is the second place's lower score, 300 for generated places; the list
            // needs at least two places.
            var placeRange = league.Places[1].Score;

            league.Place = actualPlace;
            // Example with generated places and place 3: 3 * 300 plus 0 to 298, so a score from
            // 900 to 1198.
            league.Score = actualPlace * placeRange + rnd.Next(0, placeRange - 1);
        }


        return league;
    }

    /// <summary>
    /// Only the start is set, startsIn seconds after server time; the league has no places, place
    /// or score.
    /// </summary>
    public RealtimeLeague CreateUpcomingLeague(int startsIn = 600)
    {
        var league = new RealtimeLeague
        {
            ActiveInterval = new UnixTimeInterval
            {
                Starts = Settings.CurrentServerTimestamp + startsIn
            },
        };

        return league;
    }

    /// <summary>
    /// Builds a finished league with no interval, using the same place and score rule as
    /// CreateActiveLeague when a player place is given.
    /// </summary>
    public RealtimeLeague CreateCompletedLeague(int? playerPlace = null, List<RealtimeLeaguePlace> places = null)
    {
        var league = new RealtimeLeague();
        if (places == null)
        {
            // Asks for 1 to 9 more places than the player's place, and at least two, so that place
            // fits inside the list before clamping.
            league.Places = CreatePlaces(playerPlace != null ? Math.Max(playerPlace.Value + rnd.Next(1, 10), 2) : (int?)null);
        }
        else
        {
            league.Places = places;
        }

        if (playerPlace.HasValue)
        {
            var actualPlace = playerPlace.HasValue ? Mathf.Clamp(playerPlace.Value, 0, league.Places.Count - 1) : rnd.Next(0, league.Places.Count - 1);
            var placeRange = league.Places[1].Score;

            league.Place = actualPlace;
            league.Score = actualPlace * placeRange + rnd.Next(0, placeRange - 1);
        }
        else
        {
            // Without a player place, the place is drawn from 1 to count - 2 (e.g. 1 to 8 for 10
            // places), and no score is set.
            var actualPlace = rnd.Next(1, league.Places.Count - 1);
            league.Place = actualPlace;
        }

        return league;
    }

    /// <summary>
    /// Makes numOfPlaces places, or 3 to 14 when none is given. Place i starts at score i * 300 and
    /// pays 1200 * (i + 1) funds; e.g. i = 2 gives 600 and 3600.
    /// </summary>
    private List<RealtimeLeaguePlace> CreatePlaces(int? numOfPlaces = null)
    {
        var leaguePlaces = new List<RealtimeLeaguePlace>();

        if (!numOfPlaces.HasValue)
        {
            numOfPlaces = rnd.Next(3, 15);
        }

        for (var i = 0; i < numOfPlaces.Value; i++)
        {
            // The isset flag marks funds as set on the Thrift struct.
            var prize = new Prize
            {
                Funds = 1200 * (i + 1),
                __isset = new Prize.Isset() { funds = true }
            };
            leaguePlaces.Add(CreateRealTimeLeaguePlace(i * 300, prize));
        }

        return leaguePlaces;
    }

    /// <summary>
    /// The member count is drawn from 1 to 49 by a local generator rather than the shared field.
    /// </summary>
    private RealtimeLeaguePlace CreateRealTimeLeaguePlace(int lowerScore, Prize prize)
    {
        var rnd = new System.Random();
        var place = new RealtimeLeaguePlace
        {
            Members = rnd.Next(1, 50),
            Score = lowerScore,
            Prize = prize
        };

        return place;
    }

    #endregion
}
