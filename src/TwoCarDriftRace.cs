/*
 * Subclasses call CreateOpponentCar to build the opponent's car and statistics, and implement
 * CreateOpponentController to drive it. opponentCar must exist before StartRace runs, because
 * StartRace restarts it at the start point after the base race start. OpenResultScreen hands both
 * players' statistics to the result screen.
 */
using System.Collections.Generic;
using Drift.Race;
using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Drift race of the player's car beside an opponent's car, which its own controller drives; both
/// cars start at the same point, and the result screen shows both.
/// </summary>
public abstract class TwoCarDriftRace : DriftRace
{
    [System.NonSerialized]
    protected CarDriftRace opponentCar;
    protected DriftCarController opponentController;
    protected FullStatistics opponentStatistics;

    protected void CreateOpponentCar(OpponentGame opponent)
    {
        // The opponent's car data is wrapped in a PlayerCar so the car factory can build it in the
        // same way as the player's.
        PlayerCar opponentPlayerCar = new PlayerCar(settings.Cars, opponent.OpponentCar);

        opponentCar = carFactory.Car()
            .For(opponentPlayerCar)
            .WithSurface(Surface)
            .SetOpponent()
            .Create<CarDriftRace>();

        opponentStatistics = gameObject.AddComponent<FullStatistics>();
        // The displayed name is the opponent player's name when there is one, and otherwise the
        // car's name.
        opponentStatistics.InitOpponent(opponentCar, opponentPlayerCar, opponent.Opponent != null ? opponent.Opponent.Name : opponent.OpponentCar.Name, opponent.Opponent);
    }

    protected abstract void CreateOpponentController();

    protected override void StartRace(DriftScene scene, DriftRaceConfig config, int timeInSeconds, DriftRacePointId carStartPointId, ICollection<DriftRaceBonusPoint> bonusPoints, string token)
    {
        base.StartRace(scene, config, timeInSeconds, carStartPointId, bonusPoints, token);

        // The base start runs first; only then is the start point read to place the opponent.
        DriftRaceCarPoint startPoint = GetStartPoint();
        opponentCar.Restart(startPoint.Position.ToVector3(), Quaternion.Euler(startPoint.EulerAngles.ToVector3()));
    }

    protected override void OpenResultScreen(EventType type)
    {
        // The result screen's object is activated before Init, so it is live while it is set up
        // and then opened.
        resultScreen.gameObject.SetActive(true);
        resultScreen.Init(this, playerStatistics, opponentStatistics, type, rewardsScreen);
        uiManager.Open(resultScreen, false);
    }
}
