/*
 * Runs a game event race whose behaviour is set by serialized inspector toggles. Each toggle
 * changes one override: quality, surface and manual distance are set before base initialization,
 * and the track is either built or taken from the environment manager. Offline test cars replace
 * the normal ones, and the countdown, cutscene, nitro, crash check and saving on finish are
 * switched per flag. When the player-AI toggle is on, InitAiController creates the player's AI
 * controller, which PrePhysicsUpdate then ticks.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class GameEventRaceDebug : GameEventRace
{
    [Inject]
    private EnvironmentManager environmentManager;

    [SerializeField]
    private OfflineTestCarManager.TestPlayerCar offlineOpponentCar;

    [Header("Race details saved to Assets/CarXData/CarName.rd")]
    [SerializeField]
    private bool _saveRaceDetails;

    [SerializeField]
    private bool _createCutScene = true;

    [SerializeField]
    private bool _setManualDistance;

    [SerializeField]
    private Distance _raceDistance;

    [SerializeField]
    private bool _useFakeCrash;

    [SerializeField]
    private bool _useFakeNitro;

    [SerializeField]
    private bool createTrack;

    [SerializeField]
    private bool _autoStart;

    [SerializeField]
    private bool _useAiControllerForPlayer;

    [SerializeField]
    private bool rain;

    [SerializeField]
    private QualityLevel qualityLevel;

    /// <summary>
    /// Created only in InitAiController when the player-AI toggle is on, and null otherwise, which
    /// is why PrePhysicsUpdate checks the same flag before using it.
    /// </summary>
    private AiController aiControllerPlayer;

    protected override void InitRace()
    {
        // Quality, surface and distance are all set before base.InitRace runs; with the
        // manual-distance toggle off, the event's ManualDistance is cleared to null.
        Options.QualityLevel = qualityLevel;
        SetSurfaceMockup(rain);
        GameEvent.ManualDistance = (_setManualDistance ? _raceDistance : ((Distance?)null));
        base.InitRace();
    }

    protected override void CreateTrack()
    {
        if (createTrack)
        {
            base.CreateTrack();
        }
        else
        {
            // Without track creation, the environment is fetched from the injected manager instead
            // of being built.
            env = environmentManager.GetRaceEnvironment();
        }
    }

    protected override void CreateCars()
    {
        // PlayerCar and OpponentCar are replaced with offline test cars before base.CreateCars
        // runs.
        InitOfflineTestCars();
        base.CreateCars();
    }

    protected void InitOfflineTestCars()
    {
        PlayerCar = testCarManager.CreateOfflinePlayerCar(offlineCar);
        OpponentCar = testCarManager.CreateOfflinePlayerCar(offlineOpponentCar);
    }

    protected override void PrePhysicsUpdate()
    {
        base.PrePhysicsUpdate();
        if (_useAiControllerForPlayer)
        {
            // The player's AI is ticked after the base update, with the same Tick value.
            aiControllerPlayer.FixedTick(Tick);
        }
    }

    protected override void InitAiController()
    {
        // Both the opponent's controller and the optional player controller get the opponent
        // game's race details, so both cars are driven from the same race data.
        AiController = RaceCarOpponent.gameObject.AddComponent<AiEventController>();
        AiController.SetRaceData(OpponentGame.RaceDetails);
        if (_useAiControllerForPlayer)
        {
            aiControllerPlayer = RaceCar.gameObject.AddComponent<AiEventController>();
            aiControllerPlayer.SetRaceData(OpponentGame.RaceDetails);
        }
    }

    protected override void InitCountdown()
    {
        if (_autoStart)
        {
            Countdown();
        }
        else
        {
            // Without auto start, the countdown waits for the player's first acceleration through
            // the controller's callback.
            Env.PlayerController.FirstAccelCallback = new Action(Countdown);
        }
    }

    protected override void CheckOverRev()
    {
    }

    protected override void ReportFinish(CarBase finishCar, float time)
    {
        base.ReportFinish(finishCar, time);
        // Details are saved only when the player car, not the opponent, finishes and the save
        // toggle is on.
        if (!finishCar.IsOpponent && _saveRaceDetails)
        {
            SaveRaceDetails(Env.PlayerController.GetRaceDetails());
        }
    }

    private void SaveRaceDetails(RaceDetails raceDetails)
    {
    }

    protected override void CreateFinishPoint(Distance distance)
    {
        base.CreateFinishPoint(distance);
        if (_useFakeCrash)
        {
            ActivateCrashChecker();
        }
    }

    protected override void StartCutScene(Action onShownScreen = null)
    {
        if (_useFakeNitro)
        {
            // Fake nitro gives both cars the bonus computed from the player's car, so the opponent
            // gets the same boost as the player.
            RaceCar.SetNitroData(PlayerCar.CalculateNitroTorqueBonus(30f), 3f);
            RaceCarOpponent.SetNitroData(PlayerCar.CalculateNitroTorqueBonus(30f), 3f);
        }

        if (_createCutScene)
        {
            base.StartCutScene(onShownScreen);
        }
        else
        {
            // Skipping the cutscene puts each car straight into its start state at its own start
            // point, starts the screen fade effect with false and hands control to the player.
            SetDefaultStateCutScene(RaceCar, Env.startPoint);
            SetDefaultStateCutScene(RaceCarOpponent, Env.startPointOpponent);
            Env.ScreenFade.StartEffect(false);
            StartUserInteraction();
        }
    }
}
