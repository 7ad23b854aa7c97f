/*
 * Runs a shop test drive: the player races an AI-driven copy of their own car over a distance set
 * in static properties before the scene starts. No server is involved. Launch, shift and finish
 * statistics are recorded locally each tick, and the winner is decided by comparing finish times.
 * Stalling leads to the result screen, and quitting or finishing returns to the Shop scene.
 */
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class RaceShopTestDrive : TwoCarRace {

    /// <summary>
    /// Set from outside before the scene starts; a non-null CustomPlayerCar replaces the base
    /// player car in GetPlayerCar.
    /// </summary>
    public static PlayerCar CustomPlayerCar { get; set; }
    public static CarCustomBuild CustomBuildCar { get; set; }
    public static Distance RaceDistance { get; set; }


    protected override void InitRace() {
        base.InitRace();
        CreateFinishPoint(GetDistance());
        CreateCars();

        StartCutScene();
    }

    protected override void InitStatistics() {
        // Full statistics components are used so that launch, shift and sub-distance data can be
        // recorded.
        PlayerStatistics = gameObject.AddComponent<FullPlayerStatistics>();
        OpponentStatistics = gameObject.AddComponent<FullStatistics>();
    }

    protected override void ReportEngineStalled() {
        HideHud();
        ShowResultScreenWithDelay();
    }

    protected override void CreateCars() {

        CarDragRace carPlayer = carFactory
            .Car()
            .For(PlayerCar)
            .Create<CarDragRace>();

        // The opponent is built from the player's own car data, so both cars share one setup.
        OpponentCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, PlayerCar.ThriftPlayerCar);
        CarDragRace carOpponent = carFactory
            .Car()
            .For(OpponentCar)
            .SetOpponent()
            .Create<CarDragRace>();

        RaceCar = carPlayer;
        RaceCarOpponent = carOpponent;
        Env.PlayerCar = carPlayer;
        Env.OpponentCar = carOpponent;
        carPlayer.StartEngine();
        carOpponent.StartEngine();
        Env.ApplyLightprobes();
        Env.InitCameraControllerAnchors();

        // Statistics are set up only once both cars exist; the opponent is named by the localized
        // "expertDriver" key.
        PlayerStatistics.InitPlayer(RaceCar, PlayerCar, settings.Profile);
        OpponentStatistics.InitTestDrive(RaceCarOpponent, OpponentCar, LocalizationExtensions.Localize("expertDriver"));
    }

    protected override void ShowWinAnimation() {
        OpenResultView();
    }

    protected override void InitAiController() {
        AiController = RaceCarOpponent.gameObject.AddComponent<AiDriverController>();
       
        // The AI launches and shifts at the optimal RPMs calculated from the player's car
        // description and the stock car's rev limiter.
        float[] rpms = CarCalculator.OptimalLaunchAndShiftPointsRpm(RaceCar.CarX.GetCarDesc(), PlayerCar.StockCar.Details.RevLimiter);
        AiController.SetRaceData(rpms, Env.PlayerController.OptimalLaunchWidthInRpm, RaceDistance);
    }

    protected override void PlayerStartLogic() {
        if (Tick == PreCountdownTick) {
            Env.PlayerController.StartCountdown();
        } else if (Tick == RaceStartTick) {
            DragPlayerController controller = Env.PlayerController;
            controller.StartRace();
            Env.PlayerCar.StartAcceleration();
            // The distance from the start point to the finish line, shared by both cars'
            // statistics.
            float finishX = FinishChecker.transform.position.x - Env.startPoint.position.x;
            PlayerStatistics.CarStart(finishX,
                                      RaceCar.CarX.Rpm,
                                      controller.OptimalLaunchRpm,
                                      controller.OptimalLaunchWidthInRpm);
            // The opponent's launch is recorded with its real RPM only when that RPM grades
            // PERFECT; otherwise a random RPM inside the optimal window is recorded.
            if (StatisticsUtils.CalculateRpmGrade(RaceCarOpponent.Rpm, controller.OptimalLaunchRpm, controller.OptimalLaunchWidthInRpm) == Grade.PERFECT) {
                OpponentStatistics.CarStart(finishX,
                                            RaceCarOpponent.Rpm,
                                            controller.OptimalLaunchRpm,
                                            controller.OptimalLaunchWidthInRpm);
            } else {
                float min = StatisticsUtils.MinOptimalLaunchRpm(controller.OptimalLaunchRpm);
                float max = StatisticsUtils.MaxOptimalLaunchRpm(controller.OptimalLaunchRpm);

                OpponentStatistics.CarStart(finishX,
                                            UnityEngine.Random.Range(min, max),
                                            controller.OptimalLaunchRpm,
                                            controller.OptimalLaunchWidthInRpm);
            }
        }
    }

    protected override void PostPhysicsUpdate() {
        // The finish checker ticks on every call; the rest stops once the player has ended or
        // blown the engine.
        FinishChecker.FixedTick(Tick - RaceStartTick);
        if (Env.PlayerController.IsEnded || Env.PlayerController.EngineBlown) return;

        if (Tick > RaceStartTick) {
            Env.PlayerController.UpdateRaceTimer((Tick - RaceStartTick) * Time.fixedDeltaTime);
        }

        float playerFinishX = RaceCar.FrontLocator.position.x - Env.startPoint.position.x;
        float opponentFinishX = RaceCarOpponent.FrontLocator.position.x - Env.startPoint.position.x;
        PlayerStatistics.UpdateStatistics(playerFinishX,
                                        Env.PlayerController.ShiftGradeOnLastGearShift,
                                        Tick - RaceStartTick,
                                        FinishChecker.PlayerCarFinished);
        // The opponent's shifts are always graded PERFECT.
        OpponentStatistics.UpdateStatistics(opponentFinishX, Grade.PERFECT, Tick - RaceStartTick, FinishChecker.OpponentCarFinished);
        // When the engine stops during the race, the lights go out, the stall sound plays and the
        // stall is reported after 3 seconds.
        if (Env.PlayerCar.CarX.IsEngineWorks) return;
        Env.PlayerController.OnEngineShutdown();
        Env.PlayerCar.KillLights();
        FinishSound.OnEngineStalled();
        this.WaitDelay(3f, ReportEngineStalled);
    }

    protected override void ReportFinish(CarBase finishCar, float time) {
        // Every car that finishes brakes and fades out its sound.
        finishCar.StopAcceleration();
        finishCar.Brake();
        finishCar.FadeSound();
        if (!finishCar.IsOpponent && !Env.PlayerController.IsEnded && !Env.PlayerController.EngineBlown) {
            Env.PlayerController.Finished = true;
            // The timer shows the time rounded to hundredths: 12.346 s becomes 1235, then 12.35.
            Env.PlayerController.UpdateRaceTimer(Mathf.RoundToInt(time * 100.0f) / 100.0f);
            PlayerStatistics.CarFinish(time);
            FinishSound.OnCarFinish(finishCar);
        } else {
            // Any finish that does not count for the player goes to the opponent statistics.
            OpponentStatistics.CarFinish(time);
        }

        if (FinishChecker.AllCarsFinished()) {
            HideHud();
            ShowResultScreenWithDelay();
        }
    }

    protected override void OpenResultView() {
        // Only a strictly lower time wins, so a tie counts as a loss.
        PlayerStatistics.Winner = PlayerStatistics.Time < OpponentStatistics.Time;
        ShowResultScreen(-1, false, false);
    }

    protected override void CheckOverRev() {}

    protected override Distance GetDistance() {
        return RaceDistance;
    }

    /// <summary>
    /// Quitting early and the end of the race both go back to the Shop scene.
    /// </summary>
    protected override void PrematurelyQuitRace() {
        uiManager.LoadScene(SceneName.Shop);
    }

    protected override PlayerCar GetPlayerCar() {
        return CustomPlayerCar ?? base.GetPlayerCar();
    }

	public override void ProcessAfterRace() {
		uiManager.LoadScene(SceneName.Shop);
	}
}
