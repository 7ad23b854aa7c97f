/*
 * Runs a two-car league tournament race through the server. InitRace requests a start only if a
 * season stage is active, and otherwise shows the interrupted popup. The start response fills the
 * token, the costs, the opponent and the player car details before StartRace. At the end the
 * details are sent with the token, and the result goes to OnRaceEndSuccess unless the lobby is
 * already shown or the race was interrupted. ProcessAfterRace then fades out, clears the scene and
 * reopens the league tournament screen.
 */
using System.Collections;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class LeagueTournamentRace : TwoCarRace
{
    [Inject]
    private LobbyRequestsManager requestsManager;

    [Inject]
    private SeasonManager seasonManager;

    /// <summary>
    /// Filled from the start response and returned by GetOpponentName; null before that.
    /// </summary>
    private string opponentName;

    protected override Distance GetDistance()
    {
        // Only valid once OnStartSuccess has set OpponentGame.
        return OpponentGame.RaceDetails.Distance;
    }

    protected override string GetOpponentName()
    {
        return opponentName;
    }

    protected override void InitRace()
    {
        base.InitRace();
        SeasonStageInfo activeStage = seasonManager.GetActiveStage();
        if (activeStage != null)
        {
            SurfaceNullable = seasonManager.GetActiveStage().Surface;
            requestsManager.StartRaceLeagueTournament(false, OnStartSuccess, LoadLobby);
        }
        else
        {
            ShowRaceInterruptedPopup();
        }
    }

    protected virtual void OnStartSuccess(SeasonRaceStartResponse response)
    {
        if (!this.IsNullOrInactive())
        {
            opponentName = response.State.OpponentGame.Opponent.Name;
            Token = response.State.Token;
            // Costs fall back to 0 when the Thrift response leaves the field unset.
            CrashCost = (response.__isset.repairCost ? response.RepairCost : 0);
            MaintenanceCost = (response.__isset.maintenanceCost ? response.MaintenanceCost : 0);
            OpponentGame = response.State.OpponentGame;
            OpponentCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, OpponentGame.OpponentCar);
            PlayerCar.Details = response.State.PlayerCarDetails;
            StartRace();
        }
    }

    protected override void ReportFinish(CarBase finishCar, float time)
    {
        base.ReportFinish(finishCar, time);
        ReportFinishWithEvent(finishCar, time);
    }

    protected override IEnumerator WaitAndReportRaceEnd(float time)
    {
        // The base coroutine runs to completion first; FinishRace is skipped if the race was
        // interrupted in the meantime.
        yield return StartCoroutine(base.WaitAndReportRaceEnd(time));
        if (!RaceInterrupted)
        {
            FinishRace(time);
        }
    }

    protected override void SendEndRace()
    {
        requestsManager.OfflineModTimeForTests = OpponentStatistics.Time;
        // The cheat flag is sent only in debug builds where the player controller has a CheatWin
        // value.
        requestsManager.EndRaceLeagueTournament(Token, RaceDetails, null, Debug.isDebugBuild && Env.PlayerController.CheatWin.HasValue, delegate(SeasonRaceEndResponse r)
        {
            if (!uiManager.DoesScreenExist<LobbyScreen>() && !RaceInterrupted)
            {
                OnRaceEndSuccess(EventType.SEASON, r.RaceResult.Win, r.PlayerCarModifications, r.RaceResult);
            }
        }, LoadLobby);
    }

    protected override void OpenResultView()
    {
        ShowPrizes(delegate
        {
            ShowResultScreen(46);
        });
    }

    protected override void RestoreTimeScaleAndQuit()
    {
        // The time scale is restored to normal before the quit sequence starts.
        Time.timeScale = 1f;
        ProcessAfterRace();
    }

    public override void ProcessAfterRace()
    {
        if (!this.IsNullOrInactive())
        {
            HideHud();
            PhysicsEnabled = false;
            // Fades to almost opaque black over 0.5 s, matching the 0.5 s wait before the loading
            // screen appears.
            ShowFadeScreen(Color.black * 0.99f, 0.5f);
            this.WaitDelay(0.5f, delegate
            {
                uiManager.Loading.ShowDefault(delegate
                {
                    ClearRaceScene(delegate
                    {
                        seasonManager.OpenLeagueTournamentScreen(false);
                    });
                });
            });
        }
    }
}
