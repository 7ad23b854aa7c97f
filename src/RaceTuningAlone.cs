/*
 * Runs a single-car drag test race for the tuning screen, using the distance, surface and gearbox
 * tuning held by the injected tuning manager. InitRace builds the car and starts a coroutine that
 * hands control to the player after a short wait, and physics is switched on only when the player
 * first accelerates. During the race the per-tick hooks feed distance, shift grades and launch
 * data into PlayerStatistics. At the finish the run is wrapped as an opponent record built from
 * the player's own profile and car, kept as the manager's last race and saved to the profile, and
 * the result screen opens with restart and tuning buttons.
 */
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using System.Collections;
using UnityEngine;

public class RaceTuningAlone : SingleCarRace
{
    [Inject]
    private TuningManager tuningManager;

    #region Race lifecycle
    protected override Distance GetDistance()
    {
        return tuningManager.SelectedDistance;
    }

    protected override void InitRace()
    {
        // Surface is copied from the tuning manager first, so it is already set when the base
        // setup runs and when CreateRaceCar passes it to the car factory.
        Surface = tuningManager.SelectedSurface;

        base.InitRace();

        CreateRaceCar();

        PlayerStatistics.InitPlayer(RaceCar, PlayerCar, settings.Profile);

        Env.ScreenFade.StartEffect(false);

        StartCoroutine(StartUserInteraction(RaceCar));
    }

    protected override void InstantiateRaceResultScreens()
    {
        base.InstantiateRaceResultScreens();

        // Restart reloads the tuning race through the tuning manager.
        RaceResultScreen.EnableRestartBtn(() => tuningManager.LoadTuningRace());
        RaceResultScreen.EnableTuningBtn();
    }

    private void CreateRaceCar()
    {
        PlayerCarGearboxTuning = tuningManager.CurrentGearbox;
        // The race car is built from a clone of the profile's current car data, with the gearbox
        // tuning taken from the tuning manager, so the test uses the settings chosen on the tuning
        // screen.
        PlayerCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, settings.Profile.PlayerCars.CurrentCar.ThriftPlayerCar.Clone());

        CreateFinishPoint(GetDistance());
        RaceCar = carFactory.Car().WithSurface(Surface).WithGearboxTuning(PlayerCarGearboxTuning).For(PlayerCar).Create<CarDragRace>();
        Env.PlayerCar = RaceCar;
        Env.InitCameraControllerAnchors();
        Env.ApplyLightprobes();
        RaceCar.SetStartPosition(Env.startPoint.position);
        RaceCar.StartEngine();
        InitGraphics(RaceCar, Surface);
    }
    #endregion

    private IEnumerator StartUserInteraction(CarDragRace car)
    {
        yield return new WaitForSeconds(1);

        InitFinish(car);

        // Countdown is hooked to the controller's first-acceleration callback, so physics stays
        // off until the player presses the accelerator.
        Env.PlayerController.FirstAccelCallback = Countdown;

        EnableRaceCameraControllers();

        // The controller is set up with the stock car's rev limiter, and only after the loading
        // screen has finished hiding.
        uiManager.Loading.Hide(() =>
        {
            Env.PlayerController.InitController(car, PlayerCar.StockCar.Details.RevLimiter, null, GetDistance(), Surface);
        });
    }

    private void Countdown()
    {
        Env.PlayerController.PrepareCountdown();
        this.PhysicsEnabled = true;
    }

    protected override void PostPhysicsUpdate()
    {
        base.PostPhysicsUpdate();

        // Once the player has ended or blown the engine, statistics stop changing and keep the
        // values from that moment.
        if (Env.PlayerController.IsEnded || Env.PlayerController.EngineBlown)
        {
            return;
        }

        // Distance is measured along the x axis from the start point to the car's front locator,
        // and the ticks since the race start are passed as an int.
        float dist = RaceCar.FrontLocator.position.x - Env.startPoint.position.x;
        PlayerStatistics.UpdateStatistics(dist, Env.PlayerController.ShiftGradeOnLastGearShift, (int)(Tick - RaceStartTick), FinishChecker.PlayerCarFinished);
    }

    protected override void PlayerStartLogic()
    {
        base.PlayerStartLogic();

        // On the exact start tick only, the launch is recorded: the track length from the start
        // point to the finish checker, and the engine rpm against the controller's optimal launch
        // rpm and window.
        if (Tick == RaceStartTick)
        {
            var dist = FinishChecker.transform.position.x - Env.startPoint.position.x;
            PlayerStatistics.CarStart(dist, RaceCar.CarX.Rpm, Env.PlayerController.OptimalLaunchRpm, Env.PlayerController.OptimalLaunchWidthInRpm);
        }
    }


    protected override void ReportFinish(CarBase finishCar, float time)
    {
        base.ReportFinish(finishCar, time);

        PlayerStatistics.CarFinish(time);
        // RaceDetails is filled only for a correct finish and otherwise stays null, which turns
        // off tuning-mode content on the result screen and changes how PrematurelyQuitRace
        // behaves.
        if (IsPlayerFinishedCorrectly(finishCar))
        {
            this.RaceDetails = FillRaceDetails(time, GetDistance());
        }

        ShowFadeScreen();

        Env.mainCamera.nearClipPlane = 0.01f;

        TuningTestRaceData tuningRace = new TuningTestRaceData().Fill(CreateOpponentGame(), this.PlayerStatistics);

        tuningManager.LastRace = tuningRace;

        // The profile stores the result keyed by the current car's id, the distance and the
        // surface.
        settings.Profile.AddTuningRace(settings.Profile.PlayerCars.CurrentCar.Id, GetDistance(), Surface, tuningRace);

        RaceResultScreen.gameObject.SetActive(true);
        uiManager.Open(RaceResultScreen, false);
        RaceResultScreen.Init(this, PlayerStatistics, null, -1, null, showNextRaceButtonAlways: false, isTuningModeScreen: this.RaceDetails != null);
    }

    protected override void PrematurelyQuitRace()
    {
        tuningManager.LastRace = null;

        // Without RaceDetails the player is taken back to the garage tuning screen through the
        // loading screen; after a correct finish this step is skipped.
        if (RaceDetails == null)
            uiManager.Loading.ShowDefault(ProcessAfterRace);
    }

    public override void ProcessAfterRace()
    {
        uiManager.LoadScene<TuningScreen>(SceneName.Garage, (scr) => scr.OpenAfterRace());
    }

    /// <summary>
    /// Packs the player's own profile and car into an OpponentGame, so the test run is stored in
    /// the same shape as a race against an opponent.
    /// </summary>
    private OpponentGame CreateOpponentGame()
    {
        var opponentGame = new OpponentGame();

        opponentGame.Opponent = new Opponent();
        opponentGame.Opponent.Id = settings.Profile.Id;
        opponentGame.Opponent.Name = settings.Profile.Username;
        opponentGame.Opponent.Clan = settings.Profile.Clan;

        opponentGame.OpponentCar = new OpponentCar();

        opponentGame.OpponentCar.CarId = PlayerCar.StockCar.Id;
        opponentGame.OpponentCar.Name = PlayerCar.Name;
        opponentGame.OpponentCar.Details = PlayerCar.Details.Clone();
        // A missing customization is replaced by an empty one instead of null.
        opponentGame.OpponentCar.Customization = PlayerCar.Customization != null ? PlayerCar.Customization.Clone() : new Customization();

        // PotentialRank is copied only when the thrift car data has it set.
        if (PlayerCar.ThriftPlayerCar.__isset.potentialRank)
        {
            opponentGame.OpponentCar.PotentialRank = PlayerCar.CarRank;
        }

        // This is null when the finish was not correct.
        opponentGame.RaceDetails = RaceDetails;

        return opponentGame;
    }
}
