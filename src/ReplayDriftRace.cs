/*
 * Replays a finished realtime drift race from the tick data held by the realtime manager. Both
 * cars get tick-driven controllers, fed with the recorded player ticks and the recorded opponent
 * ticks, so no live input or network is used. The scene starts at once, and the controllers begin
 * to advance only after a three-second delay plus one frame. Unlike the live race, FixedUpdate
 * here advances only the two controllers.
 */
using System.Collections;
using System.Collections.Generic;
using Drift.Hud;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ReplayDriftRace : TwoCarDriftRace
{
    [Inject] private DriftRealtimeGameManager realtimeManager;

    private const float START_DELAY = 3f;

    private bool isRaceStarted;

    protected override Hud CreateHud()
    {
        return base.CreateHud();
    }

    protected override void InitRace()
    {
        base.InitRace();

        CreateOpponentCar(realtimeManager.SearchResponse.Race.Opponent);
        CreateOpponentController();

        isRaceStarted = false;
       
        StartCoroutine(StartRace(START_DELAY));
    }

    protected override void CreatePlayerController()
    {
        // The player's car follows the recorded player ticks instead of live input.
        DriftTicksModel playerTicks = new DriftTicksModel();
        playerTicks.Init(realtimeManager.playerTicksData);

        DriftCarTickController driftCarController = new DriftCarTickController();
        driftCarController.Init(this.car, playerTicks);
        this.playerController = driftCarController;
    }

    protected override void CreateOpponentController()
    {
        DriftTicksModel opponentTicks = new DriftTicksModel();
        opponentTicks.Init(realtimeManager.opponentTicksData);

        DriftCarTickController driftCarController = new DriftCarTickController();
        driftCarController.Init(this.opponentCar, opponentTicks);
        this.opponentController = driftCarController;
    }

    private IEnumerator StartRace(float delay)
    {
        DriftRealtimeRace race = realtimeManager.SearchResponse.Race;
        StartRace(driftManager.GetScene(race.RaceTrack), driftManager.RaceConfig,
            race.RaceTime, race.StartPointId, race.BonusPoints ?? new List<DriftRaceBonusPoint>(), race.Token);

        // Until isRaceStarted is set after this wait, FixedUpdate advances neither car.
        yield return new WaitForSeconds(delay);
        yield return new WaitForEndOfFrame();

        isRaceStarted = true;
    }

    protected override void FixedUpdate()
    {
        if (isRaceStarted)
        {
            playerController.FixedTick();
            opponentController.FixedTick();
        }
    }

    protected override RaceTrack GetRaceTrack()
    {
        return realtimeManager.SearchResponse.Race.RaceTrack;
    }
}
