/*
 * Runs a league tournament drift race through the server. InitRace reads the active season stage,
 * sets the surface and asks the server to start. The success callback stores the race token and
 * starts the drift race on the stage's track, and EndRace sends the filled drift details with that
 * token. A failed request returns to the lobby, and after the race the league tournament screen is
 * reopened.
 */
using System.Collections.Generic;
using System.Diagnostics;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class LeagueTournamentDriftRace : DriftRace
{
    [Inject]
    protected SeasonManager seasonManager;

    [Inject]
    protected LobbyRequestsManager lobbyRequestsManager;

    private SeasonStageInfo stage;

    /// <summary>
    /// Server race token: null until the start response arrives, and cleared again once the end
    /// response is handled.
    /// </summary>
    private string token;

    protected override void InitRace()
    {
        base.InitRace();
        InitSinglePlayerHud();
        stage = seasonManager.GetActiveStage(true);
        token = null;
        SurfaceNullable = stage.Surface;
        lobbyRequestsManager.StartRaceLeagueTournament(true, OnStartRaceSuccess, LoadLobby);
    }

    protected override RaceTrack GetRaceTrack()
    {
        // Uses the stage stored by InitRace.
        return stage.RaceTrack;
    }

    private void OnStartRaceSuccess(SeasonRaceStartResponse response)
    {
        token = response.State.Token;
        // A stage with no bonus points gets an empty list, so StartRace is not passed null here.
        StartRace(driftManager.GetScene(stage.RaceTrack), driftManager.RaceConfig, stage.Drift.RaceTimeInSeconds, stage.Drift.StartPointId, stage.Drift.BonusPoints ?? new List<DriftRaceBonusPoint>(), token);
    }

    protected override void EndRace()
    {
        base.EndRace();
        DriftRaceDetails driftRaceDetails = FillRaceDetails();
        // Drift results go in the third argument, with the two-car race details left null.
        lobbyRequestsManager.EndRaceLeagueTournament(token, null, driftRaceDetails, false, delegate(SeasonRaceEndResponse response)
        {
            OnRaceEndSuccess(EventType.DRIFT_SEASON, response.PlayerCarModifications, response.RaceResult);
        }, LoadLobby);
    }

    protected override void OnRaceEndSuccess(EventType eventType, PlayerCarModifications mods, RaceResult raceResult = null)
    {
        token = null;
        base.OnRaceEndSuccess(eventType, mods, raceResult);
    }

    public override void ProcessAfterRace()
    {
        this.WaitDelay(0.5f, delegate
        {
            uiManager.Loading.ShowDefault(delegate
            {
                ClearRaceScene(delegate
                {
                    seasonManager.OpenLeagueTournamentScreen(true);
                });
            });
        });
    }

    [Conditional("DEVELOPMENT_BUILD")]
    private void CheckVerifiedDriftPoints(RaceResult raceResult)
    {
        // Calls are removed at compile time unless DEVELOPMENT_BUILD is defined; an alert appears
        // only when the server set verified drift points and they differ from the local tracker's
        // total.
        if (raceResult != null && raceResult.__isset.verifiedDriftPoints && raceResult.VerifiedDriftPoints != raceTracker.TotalScore)
        {
            uiManager.Alert.Error($"VerifiedDriftPoints = {raceResult.VerifiedDriftPoints}, TotalScore = {raceTracker.TotalScore}", "buttonLabelOk");
        }
    }
}
