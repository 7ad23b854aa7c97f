/*
 * Extends the game event race so that, when UseAIForPlayerCar is set, an AI event controller is
 * attached to the player's car, given the opponent game's race details and ticked with the current
 * tick before each physics step.
 */
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;

public class GameEventAIRace : GameEventRace
{
    public bool UseAIForPlayerCar;
    private AiController aiPlayerCar;

    protected override void InitAiController()
    {
        base.InitAiController();
        if (UseAIForPlayerCar) {
            aiPlayerCar = RaceCar.gameObject.AddComponent<AiEventController>();
            aiPlayerCar.SetRaceData(OpponentGame.RaceDetails);
        }
    }

    protected override void PrePhysicsUpdate()
    {
        base.PrePhysicsUpdate();
        if (UseAIForPlayerCar) {
            aiPlayerCar.FixedTick(Tick);
        }
    }
}
