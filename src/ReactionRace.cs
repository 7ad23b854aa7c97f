/*
 * Reaction-start version of a game-event race: the start tick comes from the server's race start
 * response, and the semaphore lights are timed from it. The player's reaction time runs from that
 * start tick until launch is pressed. When the perfect reaction-time booster is listed in the race
 * cache, the player starts on the start tick itself with zero reaction time. The opponent gets an
 * AI reaction controller fed with the opponent game's race details, and the start tick is written
 * into the race details this race reports.
 */
using EVTELIX.Client;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.Events;
using UnityEngine.Networking;

public class ReactionRace : GameEventRace
{
    #region Race lifecycle
    protected override void OnStartSucces()
    {
        base.OnStartSucces();

        RaceStartTick = GetRaceDetails().RaceStartTick;

        // The gap between the pre-countdown and the race start is split into four equal light
        // intervals; for example, 400 ticks gives 100 ticks per light.
        SemaphoreLightLengthInTicks = (RaceStartTick - PreCountdownTick) / 4;
    }
    #endregion

    private RaceDetails GetRaceDetails()
    {
        // Null when there is no start response or it carries no opponent game.
        return GameEvent.RaceStartResponse != null && GameEvent.RaceStartResponse.__isset.opponentGame ? GameEvent.RaceStartResponse.OpponentGame.RaceDetails : null;
    }

    private bool IsPerfectRtBoosterUsed()
    {
        return GameEvent.RaceStartResponse != null && GameEvent.RaceStartResponse.RaceCacheSigned.RaceCacheObject.__isset.useCarBoosters &&
        GameEvent.RaceStartResponse.RaceCacheSigned.RaceCacheObject.UseCarBoosters.Contains(CarBooster.PERFECT_RT_BOOST);
    }

    // Initializations

    protected override void InitPlayerController()
    {
        base.InitPlayerController();
        // Passes false when the perfect reaction-time booster is active and true otherwise.
        this.InitReactionPlayerController(!IsPerfectRtBoosterUsed());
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

        // With the booster, the start is forced on the exact start tick with zero reaction time,
        // whatever the input.
        if (IsPerfectRtBoosterUsed() && Tick == RaceStartTick)
        {
            PlayerStatistics.ReactionTime = 0.0f;
            PlayerStart();
        }

        if(Tick < RaceStartTick)
        {
            return;
        }

        // Wait for input
        if (!Env.PlayerController.LaunchPressed && !IsPerfectRtBoosterUsed())
        {
            // Until launch is pressed, the reaction timer shows the running time since the start
            // tick.
            Env.PlayerController.UpdateReactionTimer(GetTimeFromTick(RaceStartTick));
        }
        // Yellow light
        if (Env.PlayerController.LaunchPressed && !Env.PlayerController.RaceStarted)
        {
            // The reaction time is fixed when launch is pressed at or after the start tick, and
            // the player is started.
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
        RaceDetails ret = base.FillRaceDetails(time,distance);
        ret.RaceStartTick = this.RaceStartTick;
        return ret;
    }

    #region UI
    protected override void PrematurelyQuitRace()
    {
        // Once the server has ended the event, nothing more happens if a lobby screen already
        // exists or the race was interrupted. Otherwise an underground challenge prize in the end
        // response is saved to the profile, and then the base quit runs. LoadLobby is passed as
        // the other callback.
        GameEventManager.EndRace(GameEvent, null, () => { if (uiManager.DoesScreenExist<LobbyScreen>() || RaceInterrupted) return;
                    if (this.GameEvent.Type == EventType.UNDERGROUND_CHALLENGE && this.GameEvent.RaceEndResponse.Awards != null && this.GameEvent.RaceEndResponse.Awards.UndergroundChallengePrize != null)
                    {
                        settings.Profile.UCPrize = this.GameEvent.RaceEndResponse.Awards.UndergroundChallengePrize.Funds;
                    }base.PrematurelyQuitRace(); }, LoadLobby);
    }
    #endregion
}
