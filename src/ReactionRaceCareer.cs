/*
 * Career version of the reaction race: the start tick comes from the opponent game's race details
 * in the career start response, and the player's reaction time is taken when launch is first
 * pressed at or after that tick. There is no booster path here, so the reaction player controller
 * is always set up with true.
 */
using EVTELIX.Client;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.Networking;

public class ReactionRaceCareer : RaceCareer
{
    #region Race lifecycle
    protected override void OnStartSucces(CareerRaceStartResponse response)
    {
        base.OnStartSucces(response);

        RaceStartTick = OpponentGame.RaceDetails.RaceStartTick;

        // The pre-countdown-to-start gap is split four ways into semaphore light lengths, as in
        // the event version.
        SemaphoreLightLengthInTicks = (RaceStartTick - PreCountdownTick) / 4;
    }
    #endregion
    // Initializations

    protected override void InitPlayerController()
    {
        base.InitPlayerController();
        this.InitReactionPlayerController(true);
    }

    protected override void InitAiController()
    {
        AiController = RaceCarOpponent.gameObject.AddComponent<AiReactionEventController>();
        AiController.SetRaceData(OpponentGame.RaceDetails);
    }

    // Start logic

    protected override void PlayerStartLogic()
    {
        ReactionPlayerStart();

        if (Tick < RaceStartTick)
        {
            return;
        }

        // Wait for input
        if (!Env.PlayerController.LaunchPressed)
        {
            Env.PlayerController.UpdateReactionTimer(GetTimeFromTick(RaceStartTick));
        }
        // Yellow light
        else if (!Env.PlayerController.RaceStarted)
        {
            PlayerStatistics.ReactionTime = GetTimeFromTick(RaceStartTick);
            Env.PlayerController.UpdateReactionTimer(PlayerStatistics.ReactionTime);
            PlayerStart();
        }
    }

    protected override void OpponentStartLogic()
    {
        this.ReactionOpponentStartLogic();
    }

    // Utility functions

    protected override RaceDetails FillRaceDetails(float time, Distance distance)
    {
        RaceDetails ret = base.FillRaceDetails(time, distance);
        ret.RaceStartTick = this.RaceStartTick;
        return ret;
    }

    protected override void PrematurelyQuitRace()
    {
        // Quitting ends the career race on the server, goes on to ProcessAfterRace on the result
        // callback, and passes LoadLobby as the other callback.
        RequestsManager.EndRaceCareer(Token, null, false, true, (r) => { ProcessAfterRace(); }, LoadLobby);
    }

    protected override void RestoreTimeScaleAndQuit()
    {
        // Time scale is set back to 1 before leaving, because Time.timeScale is global and would
        // otherwise carry into the next scene.
        UnityEngine.Time.timeScale = 1f;
        ProcessAfterRace();
    }
}
