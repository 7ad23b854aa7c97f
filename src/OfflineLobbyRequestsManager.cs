/*
 * Answers lobby race requests for career, rating ladder, league tournament and car series without
 * a server. Start calls build a zero-cost reply around an opponent game from OfflineModeManager
 * and adjust it for each mode. End calls build a result with CreateRaceResult or inline, and
 * career and car series end calls always count the race as won. Career progress is written to the
 * profile's career, while car series progress goes only into the reply and the serie prize data.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;

public class OfflineLobbyRequestsManager : LobbyRequestsManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;

    /// <summary>
    /// Win holds when the race time in milliseconds, divided by 1000, is under
    /// OfflineModTimeForTests; e.g. 9500 gives 9.5. No details means time 0 and no win.
    /// </summary>
    private RaceResult CreateRaceResult(RaceDetails raceDetails)
    {
        var raceResult = new RaceResult
        {
            Awards = this.offlineModeManager.CreateRaceAwards(this.Settings.Profile.PlayerCars.CurrentCar),
            VerifiedRaceTime = raceDetails != null ? raceDetails.RaceTime : 0,
            Win = raceDetails != null && raceDetails.RaceTime / 1000f < OfflineModTimeForTests,
        };

        return raceResult;
    }

    public override void LobbySync(Action<LobbySyncResponse> onSuccess, Action onFailure = null)
    {
        // Car series are created for the current car when either isset flag is missing; the
        // success callback then gets null.
        if (!Settings.Profile.CarSeriesData.__isset.carSeriesSets ||
            !Settings.Profile.CarSeriesData.CarSeriesSets.__isset.sets)
        {
            Settings.Profile.CarSeriesData = offlineModeManager.CreateCarSeries(this.Settings.Profile.PlayerCars.CurrentCar);
        }

        onSuccess.Fire(null);
    }

    public override void StartRaceCareer(Action<CareerRaceStartResponse> onSuccess, Action onFailure)
    {
        var info = new CareerRaceStartResponse
        {
            RepairCost = 0,
            MaintenanceCost = 0,
            State = new CareerState
            {
                OpponentGame = offlineModeManager.CreateOpponentGame(null, null),
            }
        };
        // The opponent drives the player's own stock car, and its recorded race time is reset to
        // 0.
        info.State.OpponentGame.OpponentCar = new OpponentCar { CarId = Settings.Profile.PlayerCars.CurrentCar.StockCar.Id };
        info.State.OpponentGame.RaceDetails.RaceTime = 0;
        onSuccess.Fire(info);
    }

    public override void EndRaceCareer(string token, RaceDetails raceDetails, bool cheatWin, bool disqualified, Action<CareerRaceEndResponse> onSuccess, Action onFailure)
    {
        var result = new CareerRaceEndResponse
        {
            Career = Settings.Profile.Career,
            Profile = Settings.Profile.Thrift,
            RaceResult = CreateRaceResult(raceDetails)
        };
        // The win is forced, overriding the time check in CreateRaceResult.
        result.RaceResult.Win = true;

        // The reply's profile gets an empty inventory list.
        result.Profile.InventoryItems = new List<InventoryItem>();
        if (result.RaceResult.Win)
        {
            // Ten races per stage: from race 9 the number goes to 10, wraps to 0, and the stage
            // rises by one.
            Settings.Profile.Career.CurrentRaceNr++;
            if (Settings.Profile.Career.CurrentRaceNr > 9)
            {
                Settings.Profile.Career.CurrentRaceNr = 0;
                Settings.Profile.Career.CurrentStageNr++;
            }
        }

        // The reply's career is written back to the profile.
        Settings.Profile.Career = result.Career;

        onSuccess.Fire(result);
    }

    public override void StartRaceRatingLadder(Action<RatingLadderStartResponse> onSuccess, Action onFailure)
    {
        var response = new RatingLadderStartResponse
        {
            RepairCost = 0,
            MaintenanceCost = 0,
            State = new RatingLadderState
            {
                OpponentGame = offlineModeManager.CreateOpponentGame(null, null),
            }
        };

        onSuccess.Fire(response);
    }

    public override void EndRaceRatingLadder(string token, RaceDetails raceDetails, bool cheatWin, Action<RatingLadderRaceEndResponse> onSuccess, Action onFailure)
    {
        var result = new RatingLadderRaceEndResponse
        {
            Profile = Settings.Profile.Thrift,
            RaceResult = CreateRaceResult(raceDetails)
        };

        // The reply's profile gets an empty inventory list.
        result.Profile.InventoryItems = new List<InventoryItem>();

        onSuccess.Fire(result);
    }

    public override void StartRaceLeagueTournament(bool isDrift, Action<SeasonRaceStartResponse> onSuccess, Action onFailure)
    {
        var response = new SeasonRaceStartResponse
        {
            RepairCost = 0,
            MaintenanceCost = 0,
            State = new RatingLadderState
            {
                OpponentGame = offlineModeManager.CreateOpponentGame(null, null),
            }
        };
        // The distance follows the season manager's active stage, for drift or normal racing.
        response.State.OpponentGame.RaceDetails.Distance = seasonManager.GetActiveStage(isDrift).Distance;

        onSuccess.Fire(response);
    }

    public override void EndRaceLeagueTournament(string token, RaceDetails raceDetails, DriftRaceDetails driftRaceDetails, bool cheatWin, Action<SeasonRaceEndResponse> onSuccess, Action onFailure)
    {
        // Only the race result is filled; the reply carries no profile.
        var result = new SeasonRaceEndResponse
        {
            RaceResult = CreateRaceResult(raceDetails)
        };

        onSuccess.Fire(result);
    }

    public override void StartRaceCarSeries(Action<CarSeriesRaceStartResponse> onSuccess, Action onFailure)
    {
        var response = new CarSeriesRaceStartResponse
        {
            RepairCost = 0,
            MaintenanceCost = 0,
            State = new CarSeriesState
            {
                OpponentGame = offlineModeManager.CreateOpponentGame(null, null)
            }
        };
        // Car series races are fixed at 1/8 distance against the player's own stock car.
        response.State.OpponentGame.RaceDetails.Distance = Distance.DISTANCE_1_8;

        response.State.OpponentGame.OpponentCar = new OpponentCar { CarId = Settings.Profile.PlayerCars.CurrentCar.StockCar.Id };
        onSuccess.Fire(response);
    }

    public override void EndRaceCarSeries(string token, RaceDetails raceDetails, bool cheatWin, Action<CarSeriesRaceEndResponse> onSuccess, Action onFailure)
    {
        // Looks up the serie by the profile's current set and serie indexes; both must point to
        // existing entries.
        var currentSerie = Settings.Profile.CarSeriesData.CarSeriesSets.Sets[Settings.Profile.CarSeriesData.CurrentSet].Series[Settings.Profile.CarSeriesData.CurrentSerie];
        var result = new CarSeriesRaceEndResponse
        {
            CurrentCarSeriesRaceNr = currentSerie.CurrentRaceNr,
            Profile = Settings.Profile.Thrift,
            RaceResult = new RaceResult
            {
                AwardResult = new RaceAwardResult(),
                Win = raceDetails != null && raceDetails.RaceTime / 1000f < OfflineModTimeForTests,
            },
        };
        // The win is forced, overriding the time check just above.
        result.RaceResult.Win = true;

        if (result.RaceResult.Win)
        {
            // Only the reply's race number grows. When it reaches the serie's race count (e.g. 4 +
            // 1 with 5 races), the serie prize data gets the full award and 100 collected funds.
            result.CurrentCarSeriesRaceNr++;
            if (result.CurrentCarSeriesRaceNr >= currentSerie.Races.Count)
            {
                Settings.Profile.CarSeriesSeriePrizeData = new EVTELIX.Client.Thrift.Model.CarSeriesSeriePrizeData()
                {
                    SeriePrizeAwardResult = new PrizeAwardResult()
                    {
                        FullPrize = currentSerie.Award,
                        CollectedPrize = new Prize() { Funds = 100 }
                    }
                };
            }
        }

        // The reply's profile gets an empty inventory list.
        result.Profile.InventoryItems = new List<InventoryItem>();

        onSuccess.Fire(result);
    }
}
