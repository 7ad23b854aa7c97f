/*
 * Handles the current car's game events against the server: syncing events, preparing, starting
 * and ending races, opening prize cards, and building one view model per event type. A race goes
 * prepare, then start, then end. RACE_PREPARE stores a RacePrepareResponse on the GameEvent.
 * RACE_START requires a valid prepare response and stores a RaceStartResponse, whose signed cache
 * RACE_END sends back; the end response then lists the event types whose prepare responses are
 * dropped. Sync notifications from the dispatcher run ProcessGameEventsSync, which names events,
 * refills the lazily built GameEventsList, and flags cars whose race responses
 * CheckAndResetPrepares clears after a SYNCHRONIZATION_LOST reply. Restriction errors and
 * team-event restrictions are turned into localized text, and RunRaceWithSuitableCar sends the
 * player to the shop, car selection, repair or the race.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using System.Linq;
using Car = EVTELIX.Cars.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

/// <summary>
/// Implements IDisposable only to remove the sync handler that PostConstruct adds.
/// </summary>
public class GameEventManager : IDisposable
{
    /// <summary>
    /// Settings and the private settings field below are injected separately; the race-launch code
    /// at the end reads settings, the rest of the class reads Settings.
    /// </summary>
    [Inject]
    protected Settings Settings;

    [Inject]
    protected ApplicationEventDispatcher EventDispatcher;

    [Inject]
    private EVTELIX.Network.Client client;

    [Inject]
    private Analytics analytics;

    [Inject]
    private UIManager uiManager;

    [Inject]
    private TeamsManager teamsManager;

    [Inject]
    private DragRealtimeGameManager realtimeGameManager;

    [Inject]
    private ShopFilter shopFilter;

    [Inject]
    private CrewManager crewManager;

    [Inject]
    private Settings settings;

    [Inject]
    private TickersManager tickersManager;

    /// <summary>
    /// Backing field for the GameEventsList property; it stays null until that property is first
    /// read, and ClearEvents empties the list rather than resetting this field.
    /// </summary>
    private GameEventsList gameEventsList;

    /// <summary>
    /// Ids of cars flagged during sync whose event race responses must be cleared; each id is added
    /// at most once because every Add is guarded by Contains, and CheckAndResetPrepares removes an
    /// id when it clears that car.
    /// </summary>
    private readonly List<long> carsToClearResponsesOnNextCheck = new List<long>();

    /// <summary>
    /// Raised last in ProcessGameEventsSync, after event names are set and the model list is
    /// refilled.
    /// </summary>
    public event Action<PlayerCar, ChallengeEventSyncDetails> OnEventsSynced;

    public GameEventsList GameEventsList
    {
        get
        {
            // Built on first access and injected before it is returned, so callers never see an
            // uninjected list.
            if (gameEventsList == null)
            {
                gameEventsList = new GameEventsList();
                DependencyInjector.Inject(gameEventsList);
            }
            return gameEventsList;
        }
    }

    /// <summary>
    /// Each PostConstruct subscription must be matched by one Dispose, otherwise the handler stays
    /// attached or runs twice per sync.
    /// </summary>
    private void PostConstruct()
    {
        EventDispatcher.OnGameEventsSync += ProcessGameEventsSync;
    }

    public void Dispose()
    {
        EventDispatcher.OnGameEventsSync -= ProcessGameEventsSync;
    }

    /// <summary>
    /// Virtual hook that forwards to LoadEvents; the callback runs once the sync request gets a
    /// response.
    /// </summary>
    public virtual void LoadEventsForCurrentCar(Action callback = null)
    {
        LoadEvents(callback);
    }

    public void ForceReloadEventsForCurrentCar(Action callback = null)
    {
        // The input lock is released only inside the load callback, so input stays locked until
        // the sync response arrives.
        UIManager.InputLock inputLock = uiManager.LockInput();
        LoadEventsForCurrentCar(() =>
        {
            inputLock.Unlock();
            callback.Fire();
        });
    }

    /// <summary>
    /// Sent without an input lock; the ChallengeEventSyncResponse body is not read here, and
    /// onSuccess only signals that a reply came back.
    /// </summary>
    protected virtual void LoadEvents(Action onSuccess)
    {
        client.SendWithoutLock(Operation.SYNC_CHALLENGE_EVENT, new ChallengeEventSyncRequest(), delegate(ChallengeEventSyncResponse e)
        {
            onSuccess.Fire();
        });
    }

    /// <summary>
    /// Prepares the current car's event, then copies the event into its model. If GameEventsList
    /// has no model for the event's type, onFailure gets a plain Exception even though the prepare
    /// response is already stored on the event.
    /// </summary>
    public virtual void PrepareRace(GameEvent gameEvent, Action onSuccess, Action<Exception> onFailure = null)
    {
        GameEventPrepare(Settings.Profile.PlayerCars.CurrentCar, gameEvent.Id, delegate
        {
            GameEventModel gameEventData = GameEventsList.GetGameEventData(gameEvent.Type);
            if (gameEventData == null)
            {
                onFailure.Fire(new Exception());
            }
            else
            {
                gameEventData.UpdateData(gameEvent);
                onSuccess.Fire();
            }
        }, onFailure);
    }

    /// <summary>
    /// Fails immediately when the event is missing or its prepare response is not valid. A reply
    /// flagged resetOpponents clears every race response on the current car before anything else is
    /// checked.
    /// </summary>
    public virtual void StartRace(GameEvent gameEvent, Action onSuccess, Action onFailure)
    {
        if (!CheckGameEvent(gameEvent, onFailure))
        {
            return;
        }

        client.Send(Operation.RACE_START, CreateStartRequest(gameEvent), delegate(RaceStartResponse response)
        {
            // Thrift optional fields: the value is only meaningful when its __isset flag is true,
            // so both are checked.
            if (response.__isset.resetOpponents && response.ResetOpponents)
            {
                Settings.Profile.PlayerCars.CurrentCar.ClearAllEventsRaceResponces();
            }
            // On a lost synchronization the start response is not stored, and flagged cars get
            // their responses cleared before the caller is told of the failure.
            if (response.__isset.error && response.Error == ResponseError.SYNCHRONIZATION_LOST)
            {
                CheckAndResetPrepares();
                onFailure.Fire();
            }
            else
            {
                gameEvent.RaceStartResponse = response;
                onSuccess.Fire();
            }
        }, delegate(Exception exception)
        {
            onFailure.Fire();
        }, true);
    }

    /// <summary>
    /// Shared guard for StartRace: a null event or an invalid prepare response fires onFailure and
    /// returns false, and the second case also logs the event's dump.
    /// </summary>
    private static bool CheckGameEvent(GameEvent gameEvent, Action onFailure)
    {
        if (gameEvent == null)
        {
            onFailure.Fire();
            return false;
        }
        if (!gameEvent.IsRacePrepareResponseValid())
        {
            Debug.LogWarning("Event " + gameEvent.Id + " is not prepared.\n" + gameEvent.Dump());
            onFailure.Fire();
            return false;
        }
        return true;
    }

    /// <summary>
    /// The opponent index defaults to gameEvent.Race and the creation time comes from the prepare
    /// response's opponent games, so a prepare response must exist before this is called.
    /// </summary>
    private RaceStartRequest CreateStartRequest(GameEvent gameEvent)
    {
        RaceStartRequest request = new RaceStartRequest
        {
            EventId = gameEvent.Id,
            RaceCacheSigned = gameEvent.RacePrepareResponse.RaceCacheSigned,
            OpponentSelection = new OpponentSelection
            {
                OpponentCreationTime = gameEvent.RacePrepareResponse.ShortOpponentGames.TimeCreated,
                OpponentIndex = gameEvent.Race
            }
        };
        // Only underground challenges replace the opponent index and send booster choices and
        // their total price.
        if (gameEvent.Type == EventType.UNDERGROUND_CHALLENGE)
        {
            request.OpponentSelection.OpponentIndex = gameEvent.OpponentIndex;
            request.UseCarBoosters = gameEvent.UseCarBoosters;
            request.PurchaseCarBoosters = gameEvent.PurchaseCarBoosters;
            // Starts from a new Price and adds the price-list entry of each purchased booster, so
            // an empty list sends a Price with nothing added. With two boosters, the total is the
            // sum of their two entries.
            request.PurchaseCarBoostersPrice = gameEvent.PurchaseCarBoosters.Aggregate(new Price(), delegate(Price p, CarBooster b)
            {
                p.Add(Settings.GetPrice(network_commonConstants.CAR_BOOSTER_PRICELIST[b]));
                return p;
            });
        }
        return request;
    }

    /// <summary>
    /// Requires a stored RaceStartResponse, because the end request must echo its RaceCacheSigned.
    /// </summary>
    public virtual void EndRace(GameEvent gameEvent, RaceDetails details, Action onSuccess, Action onFailure, bool cheatWin = false, bool disqualified = false)
    {
        if (gameEvent == null || gameEvent.RaceStartResponse == null)
        {
            onFailure.Fire();
            return;
        }
        RaceEndRequest request = new RaceEndRequest
        {
            EventId = gameEvent.Id,
            RaceCacheSigned = gameEvent.RaceStartResponse.RaceCacheSigned
        };
        // Details, disqualification and cheat win are written only when present or true, so
        // otherwise these request fields are left as they were constructed.
        if (details != null)
        {
            request.RaceDetails = details;
        }
        if (disqualified)
        {
            request.Disqualified = true;
        }
        if (cheatWin)
        {
            request.CheatWin = true;
        }
        // The car is captured before sending, so the prepare-cache reset applies to the car that
        // raced even if the current car changes before the reply arrives.
        PlayerCar car = Settings.Profile.PlayerCars.CurrentCar;
        client.Send(Operation.RACE_END, request, delegate(RaceEndResponse response)
        {
            if (response.__isset.error && response.Error == ResponseError.SYNCHRONIZATION_LOST)
            {
                CheckAndResetPrepares();
                onFailure.Fire();
            }
            else
            {
                gameEvent.RaceEndResponse = response;
                gameEvent.RaceStartResponse.RequestEvents = false;
                // The server's ResetRacePrepareCacheForEventTypes decides which of that car's
                // events lose their prepare response.
                ResetRacePrepareCache(car, gameEvent.RaceEndResponse.ResetRacePrepareCacheForEventTypes);
                onSuccess.Fire();
            }
        }, delegate(Exception exception)
        {
            // For network errors onFailure is not fired, so the caller receives no callback in
            // that case.
            if (!ErrorHandler.IsNetworkError(exception))
            {
                onFailure.Fire();
            }
        }, true);
    }

    /// <summary>
    /// A null type list leaves every event untouched; otherwise every event of the car whose type
    /// is listed has its RacePrepareResponse set to null.
    /// </summary>
    public void ResetRacePrepareCache(PlayerCar playerCar, List<EventType> types)
    {
        if (types == null)
        {
            return;
        }
        foreach (GameEvent @event in playerCar.Events)
        {
            if (types.Contains(@event.Type))
            {
                @event.RacePrepareResponse = null;
            }
        }
    }

    /// <summary>
    /// Clears responses only for the current car and only if a sync flagged it; the flag is
    /// one-shot, and other flagged cars wait until they are current when this runs.
    /// </summary>
    public void CheckAndResetPrepares()
    {
        PlayerCar currentCar = Settings.Profile.PlayerCars.CurrentCar;
        if (!carsToClearResponsesOnNextCheck.Contains(currentCar.Id))
        {
            return;
        }
        carsToClearResponsesOnNextCheck.Remove(currentCar.Id);
        currentCar.ClearAllEventsRaceResponces();
    }

    /// <summary>
    /// A null eventId leaves EventId unset in the request; onSuccess gets only the Stats part of
    /// the response.
    /// </summary>
    protected virtual void GetClanStats(int? eventId, Action<ClanRaceStats> onSuccess, Action<Exception> onFailure)
    {
        ClanStatsRequest request = new ClanStatsRequest();
        if (eventId.HasValue)
        {
            request.EventId = eventId.Value;
        }
        client.Send(Operation.GET_CURRENT_CLAN_STATS, request, delegate(ClanStatsResponse response)
        {
            onSuccess.Fire(response.Stats);
        }, onFailure);
    }

    public void GetClanRaceStats(PlayerCar car, Action<ClanRaceStats> callback)
    {
        // Uses the first CLAN_TOURNAMENT event of the car, if any; no failure handler is passed,
        // so errors reach the caller nowhere.
        GameEvent clanEvent = car.Events.FirstOrDefault((GameEvent gameEvent) => gameEvent.Type == EventType.CLAN_TOURNAMENT);
        GetClanStats((clanEvent != null) ? new int?(clanEvent.Id) : null, callback, null);
    }

    /// <summary>
    /// With null syncDetails the flagging is skipped, but names, list refill and OnEventsSynced
    /// still run.
    /// </summary>
    private void ProcessGameEventsSync(PlayerCar playerCar, ChallengeEventSyncDetails syncDetails)
    {
        if (syncDetails != null)
        {
            if (syncDetails.TeamTournamentStateChanged)
            {
                Settings.Profile.Session.TeamEventStateChangedOnLastSync = true;
            }
            // A sync that carries allEvents flags the car, so its stale race responses are dropped
            // at the next CheckAndResetPrepares.
            if (syncDetails.__isset.allEvents && !carsToClearResponsesOnNextCheck.Contains(playerCar.Id))
            {
                carsToClearResponsesOnNextCheck.Add(playerCar.Id);
            }
            // Compares the team tournament held on the car with the sync: if the stored event was
            // in its intermediate state and the sync says it no longer is, the car is flagged. For
            // example, true stored and false synced flags it.
            GameEvent gameEvent = playerCar.Events.GetEvent(EventType.TEAM_TOURNAMENT);
            bool flag = gameEvent != null && gameEvent.TeamTournamentInIntermediateState;
            if (flag && !syncDetails.TeamTournamentInIntermediateState && !carsToClearResponsesOnNextCheck.Contains(playerCar.Id))
            {
                carsToClearResponsesOnNextCheck.Add(playerCar.Id);
            }
        }
        // Names are assigned before the model list is refilled and before subscribers are
        // notified.
        SetEventsName(playerCar.Events);
        GameEventsList.RefillEvents(this);

        if (OnEventsSynced != null)
        {
            OnEventsSynced(playerCar, syncDetails);
        }
    }

    /// <summary>
    /// Sets the display name of every event in the collection.
    /// </summary>
    private void SetEventsName(ICollection<GameEvent> events)
    {
        foreach (GameEvent @event in events)
        {
            if (@event.Type == EventType.CAR_INTRODUCTION)
            {
                // Uses the car id taken from the event, or the current car's stock car id when the
                // event gives none, and puts that car's model name into the intro label.
                Car car = Settings.Cars[@event.GetCarIntroCarId() ?? Settings.Profile.PlayerCars.CurrentCar.StockCar.Id];
                @event.Name = "labelCarIntro".Localize(car.ModelName);
            }
            else
            {
                // A server-sent localized name wins; otherwise the event type's name is used as
                // the localization key.
                @event.Name = ((@event.LocalizedName != null) ? @event.LocalizedName.ParseServerLocalization() : @event.Type.ToString().Localize());
            }
        }
    }

    /// <summary>
    /// Returns the raw open response; the public overload below narrows it to the inventory item
    /// id.
    /// </summary>
    protected virtual void OpenPrizeCard(int cardId, Action<PrizeCardOpenResponse> onSuccess, Action<Exception> onFailure)
    {
        PrizeCardOpenRequest request = new PrizeCardOpenRequest
        {
            PrizeCardId = cardId
        };
        client.Send(Operation.PRIZE_CARD_OPEN, request, onSuccess, onFailure);
    }

    /// <summary>
    /// onSuccess and onFailure are invoked directly rather than through Fire, so both must be
    /// non-null by the time the request completes.
    /// </summary>
    public void OpenPrizeCard(int cardId, Action<int> onSuccess, Action<Exception> onFailure)
    {
        OpenPrizeCard(cardId, delegate(PrizeCardOpenResponse r)
        {
            onSuccess(r.InventoryItemId);
        }, delegate(Exception e)
        {
            onFailure(e);
        });
    }

    /// <summary>
    /// Builds a model with no GameEvent attached, for an event type the player cannot enter yet.
    /// </summary>
    public GameEventModel CreateLockedGameEventModel(EventType lockedEventType)
    {
        return CreateEventModel(lockedEventType);
    }

    public GameEventModel CreateGameEventModel(GameEvent gameEvent)
    {
        return CreateEventModel(gameEvent.Type, gameEvent);
    }

    /// <summary>
    /// Picks the model subclass by event type, falling back to the base GameEventModel, then calls
    /// Init with the type and the event, which may be null.
    /// </summary>
    private GameEventModel CreateEventModel(EventType type, GameEvent gameEvent = null)
    {
        GameEventModel gameEventModel;
        switch (type)
        {
            case EventType.UNDERGROUND_CHALLENGE:
                gameEventModel = new GameUCEventModel();
                break;
            case EventType.CAR_INTRODUCTION:
                gameEventModel = new GameCarIntroEventModel();
                break;
            case EventType.SHORT_TERM_LEADERBOARD:
                gameEventModel = new GameShortTermEventModel();
                break;
            case EventType.LEAGUE_LEADERBOARD:
                gameEventModel = new GameLeagueLeaderboardEventModel();
                break;
            case EventType.TEAM_TOURNAMENT:
                gameEventModel = new GameTeamEventModel();
                break;
            case EventType.REALTIME_BET:
                gameEventModel = new GameRealtimeBetEventModel();
                break;
            default:
                gameEventModel = new GameEventModel();
                break;
        }
        gameEventModel.Init(type, gameEvent);
        return gameEventModel;
    }

    /// <summary>
    /// Starts from fake data and overlays the register response when one is given; a null response
    /// leaves the fake data as it is.
    /// </summary>
    public GameEventModel CreateFakeTeamEvent(TeamEventRegisterResponse teamEventsResponse)
    {
        DependencyInjector.Inject(this);
        GameTeamEventModel result = new GameTeamEventModel();
        result.SetFakeData();
        if (teamEventsResponse != null)
        {
            result.UpdateFromRegisterResponse(teamEventsResponse);
        }
        return result;
    }

    public GameEventModel CreateFakeShortTermLeaderboardEvent(ShortTermLeaderboardStats shortTermStats)
    {
        DependencyInjector.Inject(this);
        GameShortTermEventModel result = new GameShortTermEventModel();
        result.SetFakeData(shortTermStats);
        return result;
    }

    public GameEventModel CreateFakeLeagueLeaderboardEvent(LeagueLeaderboardStats leagueLeaderboardStats)
    {
        DependencyInjector.Inject(this);
        GameLeagueLeaderboardEventModel result = new GameLeagueLeaderboardEventModel();
        result.SetFakeData(leagueLeaderboardStats);
        return result;
    }

    /// <summary>
    /// This fake model is filled through its initializer and never goes through Init; it is marked
    /// as raceable and unlocked.
    /// </summary>
    public GameEventModel CreateFakeTrainingEvent()
    {
        DependencyInjector.Inject(this);
        GameEventModel result = new GameEventModel
        {
            EventType = EventType.TRAINING,
            EventName = EventType.TRAINING.ToString().Localize(),
            IsFake = true,
            IsRaceable = true,
            IsLocked = false
        };
        return result;
    }

    /// <summary>
    /// callback also serves as the failure handler, so it runs whether or not the status request
    /// succeeds.
    /// </summary>
    protected virtual void PrepareRealTime(GameRealtimeBetEventModel gameEventModel, Action callback)
    {
        realtimeGameManager.SendRealtimeStatusRequest(delegate(SimpleRealtimeStatusResponse response)
        {
            GameEvent gameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(gameEventModel.EventType);
            // The response is stored and the model updated only when the current car still holds
            // an event of this type.
            if (gameEvent != null)
            {
                gameEvent.RealtimeStatusResponse = response;
                gameEventModel.UpdateData(gameEvent);
            }
            callback.Fire();
        }, callback);
    }

    /// <summary>
    /// Two of the three handlers update the model from the register response and the other only
    /// fires callback, so callback runs for every outcome delivered through these handlers.
    /// </summary>
    private void PrepareTeamEvent(GameTeamEventModel gameEventModel, Action callback)
    {
        teamsManager.TeamEventsRegister(Settings.Profile, Settings.Profile.PlayerCars.CurrentCar, null, delegate(TeamEventRegisterResponse response)
        {
            gameEventModel.UpdateFromRegisterResponse(response);
            callback.Fire();
        }, delegate
        {
            callback.Fire();
        }, delegate(TeamEventRegisterResponse response)
        {
            gameEventModel.UpdateFromRegisterResponse(response);
            callback.Fire();
        });
    }

    /// <summary>
    /// Dereferences the result of FindEventByType, so the current car must hold an event of the
    /// model's type.
    /// </summary>
    private void PrepareEvent(GameEventModel gameEventModel, Action callback)
    {
        PlayerCar currentCar = Settings.Profile.PlayerCars.CurrentCar;
        GameEvent gameEvent = currentCar.FindEventByType(gameEventModel.EventType);
        // A new prepare is sent only when the event has no valid prepare response, can be raced,
        // and is not a team tournament in its intermediate state; in every other case the model is
        // just refreshed.
        if (!gameEvent.IsRacePrepareResponseValid() && gameEvent.IsRaceable && !gameEvent.TeamTournamentInIntermediateState)
        {
            if (CheckUndergroundEvent(gameEventModel, gameEvent))
            {
                callback.Fire();
                return;
            }
            // No failure handler is passed, so callback does not run if the prepare fails.
            PrepareRace(gameEvent, delegate
            {
                gameEventModel.UpdateData(gameEvent);
                callback.Fire();
            });
        }
        else
        {
            gameEventModel.UpdateData(gameEvent);
            callback.Fire();
        }
    }

    /// <summary>
    /// Returns true when the underground event was handled here without a prepare, meaning it has
    /// not started or its first restriction error is INVALID_RECORD_RACE_TIME; in that case the
    /// model is refreshed and the caller fires callback.
    /// </summary>
    private bool CheckUndergroundEvent(GameEventModel gameEventModel, GameEvent gameEvent)
    {
        if (gameEvent.Type != EventType.UNDERGROUND_CHALLENGE)
        {
            return false;
        }
        if (gameEvent.State != EventState.STARTED || (gameEvent.FirstRestrictionError != null && gameEvent.FirstRestrictionError.ErrorCode == RestrictionErrorCode.INVALID_RECORD_RACE_TIME))
        {
            gameEventModel.UpdateData(gameEvent);
            return true;
        }
        gameEvent.ManualDistance = null;
        return false;
    }

    public virtual void PrepareGameEvent(GameEventModel gameEventModel, Action callback)
    {
        // A null model, or one not held by GameEventsList, returns without calling callback.
        if (gameEventModel == null || !GameEventsList.Contains(gameEventModel))
        {
            return;
        }
        // Real events are prepared against the server; among fake models, only the team tournament
        // needs a server call (registration), and all other fake models complete at once.
        if (!gameEventModel.IsFake)
        {
            if (gameEventModel.EventType == EventType.REALTIME_BET)
            {
                PrepareRealTime((GameRealtimeBetEventModel)gameEventModel, callback);
            }
            else
            {
                PrepareEvent(gameEventModel, callback);
            }
        }
        else if (gameEventModel.EventType == EventType.TEAM_TOURNAMENT)
        {
            PrepareTeamEvent((GameTeamEventModel)gameEventModel, callback);
        }
        else
        {
            callback.Fire();
        }
    }

    /// <summary>
    /// Does nothing unless both the car's underground event and its model exist.
    /// </summary>
    public void ChangeUndergroudChallengeDistance(Distance distance, bool prepare = true)
    {
        GameEvent gameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.UNDERGROUND_CHALLENGE);
        GameEventModel gameEventData = GameEventsList.GetGameEventData(EventType.UNDERGROUND_CHALLENGE, false);
        if (gameEvent != null && gameEventData != null)
        {
            gameEvent.ManualDistance = distance;
            // Existing race responses are cleared so that the new distance is not raced with a
            // prepare made for the old one.
            gameEvent.ClearRaceResponces();
            if (prepare)
            {
                PrepareGameEvent(gameEventData, null);
            }
            // Runs right after PrepareGameEvent returns, without waiting for its callback, which
            // here is null.
            gameEventData.UpdateData(gameEvent);
        }
    }

    public void ClearEvents()
    {
        // With no current car, neither the car's events nor the model list are cleared.
        if (Settings.Profile.PlayerCars.CurrentCar == null)
        {
            return;
        }
        Settings.Profile.PlayerCars.CurrentCar.ClearEvents();
        GameEventsList.Clear();
    }

    /// <summary>
    /// Builds the text from the key "Restriction_" plus the error code, formatted with that code's
    /// restriction values. A null error gives an empty string, and an unhandled code gives a fixed
    /// English text.
    /// </summary>
    public string GetRestrictionErrorMessage(RestrictionError error)
    {
        if (error == null)
        {
            return string.Empty;
        }
        switch (error.ErrorCode)
        {
            case RestrictionErrorCode.INVALID_PLAYER_LICENSE:
                // Only the first restriction value is used, so the list must hold at least one
                // entry.
                return ("Restriction_" + error.ErrorCode).Localize(error.Restrictions[0].ToString());
            case RestrictionErrorCode.INVALID_CAR_CLASS_TIER:
            {
                string[] array2 = new string[error.CarClassTierRestrictions.Count];
                for (int l = 0; l < error.CarClassTierRestrictions.Count; l++)
                {
                    // Each entry becomes "class/tier" with both parts localized, and the entries
                    // are joined with ", ".
                    array2[l] = error.CarClassTierRestrictions[l].CarClass.Localize() + "/" + error.CarClassTierRestrictions[l].Tier.Localize();
                }
                return ("Restriction_" + error.ErrorCode).Localize(string.Join(", ", array2));
            }
            case RestrictionErrorCode.INVALID_CAR_COUNTRY:
            {
                List<string> list2 = (from countryID in error.Restrictions
                                      select ("country_" + countryID).Localize()).ToList();
                return ("Restriction_" + error.ErrorCode).Localize(string.Join(", ", list2.ToArray()));
            }
            case RestrictionErrorCode.INVALID_CAR_ENGINE:
            {
                List<string> list = (from engineID in error.Restrictions
                                     select engineID.ToString("0")).ToList();
                return ("Restriction_" + error.ErrorCode).Localize(string.Join(", ", list.ToArray()));
            }
            case RestrictionErrorCode.INVALID_CAR_MARK:
            {
                List<string> list4 = (from brandID in error.Restrictions
                                      select ("brand_" + brandID).Localize()).ToList();
                return ("Restriction_" + error.ErrorCode).Localize(string.Join(", ", list4.ToArray()));
            }
            case RestrictionErrorCode.INVALID_CAR_MODEL:
            {
                List<string> list3 = new List<string>();
                foreach (int restriction in error.Restrictions)
                {
                    // Model ids that Settings.Cars does not resolve are skipped, so the list can
                    // come out shorter than Restrictions.
                    Car car = Settings.Cars[restriction];
                    if (car != null)
                    {
                        list3.Add(car.ModelName);
                    }
                }
                return ("Restriction_" + error.ErrorCode).Localize(string.Join(", ", list3.ToArray()));
            }
            case RestrictionErrorCode.INVALID_CAR_POWER:
                // Needs at least two values, which are shown as a range; for example 100 and 200
                // become "100-200".
                return ("Restriction_" + error.ErrorCode).Localize(error.Restrictions[0] + "-" + error.Restrictions[1]);
            default:
                return "Unknown error.";
        }
    }

    /// <summary>
    /// A car model restriction takes precedence over class tiers. If Settings is null or the model
    /// is unknown, the brand-weekend label is returned without a model name.
    /// </summary>
    public string GetTeamEventName(TeamEventRestrictions restrictions)
    {
        if (restrictions != null && restrictions.__isset.carModel)
        {
            if (Settings == null)
            {
                return "TEAM_BRANDWEEKEND".Localize();
            }
            Car car = Settings.Cars[restrictions.CarModel];
            return (car != null) ? "TEAM_BRANDWEEKEND".Localize(car.ModelName) : "TEAM_BRANDWEEKEND".Localize();
        }
        if (restrictions != null && restrictions.__isset.carClassTiers)
        {
            return GetTeamEventName(new List<CarClassTier>(restrictions.CarClassTiers));
        }
        // "NULL" means no restrictions object was given, and "Invalid restrictions" means neither
        // the car model nor the class tiers are set.
        return (restrictions == null) ? "NULL" : "Invalid restrictions";
    }

    /// <summary>
    /// Only the first tier's class level picks the label; an empty or null list, or a level not
    /// listed below, gives an empty string.
    /// </summary>
    private static string GetTeamEventName(List<CarClassTier> carClassTiers)
    {
        if (carClassTiers == null || carClassTiers.Count <= 0)
        {
            return string.Empty;
        }
        switch (carClassTiers[0].ToCarClassLevel())
        {
            case CarClassLevel.D:
                return "labelTeamEventHotHatch".Localize();
            case CarClassLevel.C:
                return "labelTeamEventTurfWars".Localize();
            case CarClassLevel.B:
                return "labelTeamEventTrackDay".Localize();
            case CarClassLevel.B1:
                return "labelTeamEventBigBlock".Localize();
            case CarClassLevel.A_A1:
                return "labelTeamEventBurnout".Localize();
            case CarClassLevel.D_C:
                return "labelTeamEventOutlaws".Localize();
            case CarClassLevel.B_B1:
                return "labelTeamEventUnlimited".Localize();
            case CarClassLevel.A_A1_S:
                return "labelTeamEventElite".Localize();
            case CarClassLevel.S1:
                return "labelTeamEventDiamond".Localize();
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Produces, for example, "C 2, B 1" with each class localized and the tier written raw; a set
    /// but empty tier list falls through to "Invalid restrictions".
    /// </summary>
    public string GetCarClasses(TeamEventRestrictions restrictions)
    {
        if (restrictions != null && restrictions.__isset.carClassTiers && restrictions.CarClassTiers.Count > 0)
        {
            List<string> list = new List<string>(restrictions.CarClassTiers.Count);
            foreach (CarClassTier carClassTier in restrictions.CarClassTiers)
            {
                list.Add(carClassTier.CarClass.Localize() + " " + carClassTier.Tier);
            }
            return string.Join(", ", list.ToArray());
        }
        return (restrictions == null) ? "NULL" : "Invalid restrictions";
    }

    private void GameEventPrepare(PlayerCar playerCar, int eventId, Action onPrepareSuccess, Action<Exception> onFailure)
    {
        GameEvent gameEvent = playerCar.GetGameEvent(eventId);
        RacePrepareRequest racePrepareRequest = new RacePrepareRequest
        {
            EventId = gameEvent.Id
        };
        // Thrift property setters mark the field as set, so the flag is cleared again and the
        // distance is sent only when ManualDistance supplies one.
        racePrepareRequest.OpponentDistance = Distance.DISTANCE_0;
        racePrepareRequest.__isset.opponentDistance = false;
        if (gameEvent.ManualDistance.HasValue)
        {
            racePrepareRequest.OpponentDistance = gameEvent.ManualDistance.Value;
        }
        // The recalculated participation cost is sent only while the event's cost is still unpaid.
        if (!gameEvent.ParticipationCostPaid)
        {
            racePrepareRequest.EventParticipationCost = gameEvent.RecalculatedParticipationCost;
        }
        client.SendWithoutLock(Operation.RACE_PREPARE, racePrepareRequest, delegate(RacePrepareResponse response)
        {
            // The event is looked up again by id, so the response lands on the event object the
            // car holds when the reply arrives; older responses are cleared first.
            gameEvent = playerCar.GetGameEvent(eventId);
            gameEvent.ClearRaceResponces();
            gameEvent.RacePrepareResponse = response;
            onPrepareSuccess.Fire();
        }, delegate(Exception exception)
        {
            onFailure.Fire(exception);
            return false;
        });
    }

    /// <summary>
    /// Returns true (locked) unless team events are unlocked, no team tournament is running on the
    /// current car, and the team model's TeamEvent is assignable. The message key is set only in
    /// the first two locked cases, so a locked result can come with an empty message.
    /// </summary>
    public bool CheckTeamEventsLocked(out string eventsLockMessage)
    {
        bool result = true;
        eventsLockMessage = string.Empty;
        if (!Settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_TEAM))
        {
            eventsLockMessage = "errorTeamEventsLocked";
        }
        else if (Settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.TEAM_TOURNAMENT) != null)
        {
            eventsLockMessage = "labelTeamEventsCurrentlyStarted";
        }
        else
        {
            GameTeamEventModel gameEventData = GameEventsList.GetGameEventData(EventType.TEAM_TOURNAMENT, false) as GameTeamEventModel;
            if (gameEventData != null && gameEventData.TeamEvent.Assignable)
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Checks run in order: license first, then whether any owned car fits, then the current car,
    /// then engine damage. A null restriction set skips straight to the engine check.
    /// </summary>
    public void RunRaceWithSuitableCar<R>(EventRestrictions eventRestrictions, RaceTrack raceTrack, EventType eventType) 
        where R : Race, new()
    {
        if (eventRestrictions != null)
        {
            if (!eventRestrictions.CarLicensePassed)
            {
                tickersManager.ShowMessage("labelNoStageLisence");
                return;
            }
            if (!eventRestrictions.HavePartialApplicablePlayerCars)
            {
                // No owned car fits at least partly, so the shop opens with its filter reset to
                // these restrictions.
                shopFilter.Reset();
                shopFilter.SetEventRestriction(eventRestrictions);
                uiManager.LoadScene(SceneName.Shop);
                return;
            }
            bool flag = eventRestrictions.CurrentCarApplies(settings, crewManager);
            if (!flag)
            {
                // After car selection the fit is checked again: a fitting car goes straight to the
                // race, skipping the engine check below, and otherwise the garage upgrade screen
                // opens.
                uiManager.Open<CarSelectScreen>().InitCustomFilter(eventRestrictions, delegate
                {
                    if (eventRestrictions.CurrentCarApplies(settings, crewManager))
                    {
                        settings.Profile.CrossSessionData.LastPlayedEventType = (int)eventType;
                        uiManager.LoadRace<R>(raceTrack);
                    }
                    else
                    {
                        uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage);
                    }
                });
                return;
            }
        }
        if (settings.Profile.PlayerCars.CurrentCar.EngineBlown)
        {
            // After the repair choice the whole method runs again, so every restriction check is
            // repeated for the repaired car.
            uiManager.Open<RepairChoiceScreen>().Init(delegate
            {
                RunRaceWithSuitableCar<R>(eventRestrictions, raceTrack, eventType);
            });
        }
        else
        {
            // The event type is stored as an int in cross-session data just before the race scene
            // loads.
            settings.Profile.CrossSessionData.LastPlayedEventType = (int)eventType;
            uiManager.LoadRace<R>(raceTrack);
        }
    }
}
