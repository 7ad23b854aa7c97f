/*
 * Runs a two-car rating ladder race through the server, over the distance stored in the profile
 * from the last rating ladder. The start response supplies the token, costs and opponent, then
 * starts the race. At the end the race details go back with the token, and the result is passed on
 * unless the lobby is already open or the race was interrupted.
 */
using System.Collections;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class RaceRatingLadder : TwoCarRace
{
    [Inject]
    private LobbyRequestsManager requestsManager;

    protected override Distance GetDistance()
    {
        return settings.Profile.CrossSessionData.LastRatingLadderDistance;
    }

    protected override void InitRace()
    {
        base.InitRace();
        requestsManager.StartRaceRatingLadder(OnStartSucces, LoadLobby);
    }

    protected virtual void OnStartSucces(RatingLadderStartResponse response)
    {
        if (!this.IsNullOrInactive())
        {
            Token = response.State.Token;
            // Player car details are replaced only when the server marks them as set; otherwise
            // the local details stay.
            if (response.State.__isset.playerCarDetails)
            {
                PlayerCar.Details = response.State.PlayerCarDetails;
            }

            CrashCost = (response.__isset.repairCost ? response.RepairCost : 0);
            MaintenanceCost = (response.__isset.maintenanceCost ? response.MaintenanceCost : 0);
            OpponentGame = response.State.OpponentGame;
            OpponentCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, OpponentGame.OpponentCar);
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
        yield return StartCoroutine(base.WaitAndReportRaceEnd(time));
        // FinishRace runs as soon as the base coroutine completes.
        FinishRace(time);
    }

    protected override void SendEndRace()
    {
        requestsManager.OfflineModTimeForTests = OpponentStatistics.Time;
        // The cheat flag is true only in debug builds where the player controller has a CheatWin
        // value.
        requestsManager.EndRaceRatingLadder(Token, RaceDetails, Debug.isDebugBuild && Env.PlayerController.CheatWin.HasValue, delegate(RatingLadderRaceEndResponse r)
        {
            if (!uiManager.DoesScreenExist<LobbyScreen>() && !RaceInterrupted)
            {
                OnRaceEndSuccess(EventType.RATING_LADDER, r.RaceResult.Win, r.PlayerCarModifications, r.RaceResult);
            }
        }, LoadLobby);
    }

    protected override void OpenResultView()
    {
        ShowPrizes(delegate
        {
            ShowResultScreen(7);
        });
    }
}
