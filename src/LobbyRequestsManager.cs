/*
 * Builds and sends the lobby's server requests: the lobby sync and the start and end calls for
 * career, rating ladder, car series and season races. Each method fills a request object, sends it
 * through client with a callback for the response and one for errors, and hands the result to
 * onSuccess or onFailure. LobbySync also updates the online player count and raises the class's
 * events before passing the response on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class LobbyRequestsManager
{
    [Inject]
    protected Settings Settings;

    [Inject]
    private Client client;

    [Inject]
    protected SeasonManager seasonManager;

    /// <summary>
    /// Raised only when a sync response includes the online player count, after
    /// Settings.UsersOnline is updated.
    /// </summary>
    public event Action OnOnlinePlayersCountChange;

    /// <summary>
    /// Raised on every successful sync, before the caller's onSuccess runs.
    /// </summary>
    public event Action OnLobbySync;

    public float OfflineModTimeForTests { get; set; }

    /// <summary>
    /// Sends the last-modified values of the event data held locally. A missing rating ladder, car
    /// series set, rumble set or drift realtime data is sent as 0.
    /// </summary>
    public virtual void LobbySync(Action<LobbySyncResponse> onSuccess, Action onFailure = null)
    {
        LobbySyncRequest lobbySyncRequest = new LobbySyncRequest();
        EventsVersions eventsVersions = new EventsVersions
        {
            CareerLastModified = Settings.Profile.Career.LastModified,
            RatingLadderLastModified = Settings.Profile.RatingLadder?.LastModified ?? 0,
            CarSeriesLastModified = Settings.Profile.CarSeriesData.CarSeriesSets?.LastModified ?? 0,
            RumbleLastModified = Settings.Profile.Session.RumbleSets?.LastModified ?? 0,
            SeasonLastModified = seasonManager.SeasonLastModified,
            DriftRealtimeLastModified = Settings.Profile.DriftRealtime?.LastModified ?? 0
        };

        // The gift car is requested only when an OVERDRIVE series set exists, overdrive is
        // unlocked and the gift has not been received. LobbyManager sets OverdriveGiftCarReceived
        // once gifted cars arrive.
        if (Settings.Profile.CarSeriesData.__isset.carSeriesSets && Settings.Profile.CarSeriesData.CarSeriesSets.__isset.sets &&
            Settings.Profile.CarSeriesData.CarSeriesSets.Sets.Count > 0)
        {
            var carSeriesSets = Settings.Profile.CarSeriesData.CarSeriesSets.Sets;
            CarSeriesSet overdrive = carSeriesSets.FirstOrDefault(s => s.UiTheme == CarSeriesSetUITheme.OVERDRIVE);
            if (overdrive != null && Settings.Profile.CrossSessionData.OverdriveUnlocked && !Settings.Profile.CrossSessionData.OverdriveGiftCarReceived)
            {
                eventsVersions.CarSeriesSetIdsToGiftCarIfNeeded = new List<int> { overdrive.CarSeriesSetId };
            }
        }

        lobbySyncRequest.EventsVersions = eventsVersions;
        client.Send<LobbySyncRequest, LobbySyncResponse>(Operation.LOBBY_SYNC, lobbySyncRequest, response =>
        {
            if (response.__isset.onlinePlayersCount)
            {
                Settings.UsersOnline = response.OnlinePlayersCount;
                OnOnlinePlayersCountChange.Fire();
            }

            OnLobbySync.Fire();
            onSuccess.Fire(response);
        }, exception =>
        {
            // The exception is dropped here, and callers only learn that the sync failed.
            onFailure.Fire();
        }, false);
    }

    public virtual void StartRaceCareer(Action<CareerRaceStartResponse> onSuccess, Action onFailure)
    {
        client.Send<CareerRaceStartRequest, CareerRaceStartResponse>(Operation.CAREER_RACE_START, new CareerRaceStartRequest(),
            response => onSuccess.Fire(response), e => onFailure.Fire(), true);
    }

    public virtual void EndRaceCareer(string token, RaceDetails raceDetails, bool cheatWin, bool disqualified, Action<CareerRaceEndResponse> onSuccess, Action onFailure)
    {
        // Optional fields are assigned only when they have a value. Assigning a Thrift property
        // marks it as set, so false flags and null details stay unset in the request.
        CareerRaceEndRequest req = new CareerRaceEndRequest {Token = token};
        if (raceDetails != null)
        {
            req.RaceDetails = raceDetails;
        }
        if (cheatWin)
        {
            req.CheatWin = true;
        }
        if (disqualified)
        {
            req.Disqualified = true;
        }

        client.Send<CareerRaceEndRequest, CareerRaceEndResponse>(Operation.CAREER_RACE_END, req, 
            onSuccess, e => onFailure.Fire(), true);
    }

    public virtual void StartRaceRatingLadder(Action<RatingLadderStartResponse> onSuccess, Action onFailure)
    {
        // The distance comes from the last rating ladder distance saved in cross-session data.
        RatingLadderStartRequest req = new RatingLadderStartRequest {Distance = Settings.Profile.CrossSessionData.LastRatingLadderDistance};
        client.Send<RatingLadderStartRequest, RatingLadderStartResponse>(Operation.RATING_LADDER_RACE_START, req, 
            response => onSuccess.Fire(response), ex => onFailure.Fire(), true);
    }

    public virtual void EndRaceRatingLadder(string token, RaceDetails raceDetails, bool cheatWin, Action<RatingLadderRaceEndResponse> onSuccess, Action onFailure)
    {
        RatingLadderRaceEndRequest req = new RatingLadderRaceEndRequest {Token = token};
        if (raceDetails != null)
        {
            req.RaceDetails = raceDetails;
        }
        if (cheatWin)
        {
            req.CheatWin = true;
        }

        client.Send<RatingLadderRaceEndRequest, RatingLadderRaceEndResponse>(Operation.RATING_LADDER_RACE_END, req,
            onSuccess, e => onFailure.Fire(), true);
    }

    public virtual void StartRaceCarSeries(Action<CarSeriesRaceStartResponse> onSuccess, Action onFailure)
    {
        CarSeriesRaceStartRequest req = new CarSeriesRaceStartRequest();
        req.CarSeriesZeroBasedNr = Settings.Profile.CarSeriesData.CurrentSerie;
        // The request needs car series sets to be loaded and CurrentSet to be a valid index into
        // Sets. Otherwise the indexing throws before anything is sent.
        req.CarSeriesSetId = Settings.Profile.CarSeriesData.CarSeriesSets.Sets[Settings.Profile.CarSeriesData.CurrentSet].CarSeriesSetId;
        
        client.Send<CarSeriesRaceStartRequest, CarSeriesRaceStartResponse>(Operation.CAR_SERIES_RACE_START, req, response => 
            onSuccess.Fire(response), ex => onFailure(), true);
    }

    public virtual void EndRaceCarSeries(string token, RaceDetails raceDetails, bool cheatWin, Action<CarSeriesRaceEndResponse> onSuccess, Action onFailure)
    {
        CarSeriesRaceEndRequest req = new CarSeriesRaceEndRequest {Token = token};
        if (raceDetails != null)
        {
            req.RaceDetails = raceDetails;
        }
        if (cheatWin)
        {
            req.CheatWin = true;
        }

        client.Send<CarSeriesRaceEndRequest, CarSeriesRaceEndResponse>(Operation.CAR_SERIES_RACE_END, req,
            onSuccess, e => onFailure.Fire(), true);
    }

    public virtual void StartRaceLeagueTournament(bool isDrift, Action<SeasonRaceStartResponse> onSuccess, Action onFailure)
    {
        SeasonRaceStartRequest request = new SeasonRaceStartRequest { Drift = isDrift };
        client.Send<SeasonRaceStartRequest, SeasonRaceStartResponse>(Operation.SEASON_RACE_START, request, onSuccess, ex => onFailure.Fire(), true);
    }

    /// <summary>
    /// Takes drag race details and drift race details. Each is added only when it is not null.
    /// </summary>
    public virtual void EndRaceLeagueTournament(string token, RaceDetails raceDetails, DriftRaceDetails driftRaceDetails, bool cheatWin, Action<SeasonRaceEndResponse> onSuccess, Action onFailure)
    {
        SeasonRaceEndRequest request = new SeasonRaceEndRequest { Token = token };
        if (raceDetails != null)
        {
            request.RaceDetails = raceDetails;
        }

        if (driftRaceDetails != null)
        {
            request.DriftRaceDetails = driftRaceDetails;
        }

        if (cheatWin)
        {
            request.CheatWin = true;
        }
        // Season groups are synced from the response before onSuccess runs, so callers already see
        // the updated groups.
        Action<SeasonRaceEndResponse> onReceive = response =>
        {
            seasonManager.SyncSeasonGroups(response);
            onSuccess.Fire(response);
        }; 
        client.Send<SeasonRaceEndRequest, SeasonRaceEndResponse>(Operation.SEASON_RACE_END, request, onReceive, ex => onFailure.Fire(), true);
    }
}
