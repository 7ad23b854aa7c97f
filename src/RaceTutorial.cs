/*
 * Plays the scripted tutorial drag race: a fixed half-distance run with an offline tutorial car,
 * intro music and tutorial message screens. NoEngineShutdown is set on the race car, and the
 * over-rev and engine-shutdown checks are overridden to do nothing. A RaceTutorialHelper, updated
 * in every pre-physics step, receives ShowShiftGearMessage as a callback; that callback lowers the
 * audio and slows time almost to a stop before it shows the gear-shift message. No result screens
 * are created; three seconds after the finish the welcome screen is loaded in the garage scene,
 * unless gcManager.PlayerLoggedInOniOSBugSequence returns true.
 */
using CarX;
using EVTELIX.Network.Thrift.Model;
using System.Collections;
using UnityEngine;

public class RaceTutorial : SingleCarRace
{
    [Inject]
    private GameCenterManager gcManager;
    [Inject]
    private OfflineCarFactory offlineCarFactory;
    [SerializeField]
    private MusicController musicPrefab;

    private MusicController music;
    private RaceTutorialHelper tutorialHelper;

    #region Race lifecycle

    protected override Distance GetDistance()
    {
        return Distance.DISTANCE_1_2;
    }

    protected override void InitRace()
    {
        // Music is created before the base setup, and Countdown fades it out on the first
        // acceleration.
        InitMusic();

        base.InitRace();

        tutorialHelper = new RaceTutorialHelper(Env, this, ShowShiftGearMessage);

        CreateFinishPoint(GetDistance());
        RaceCar = offlineCarFactory.Car().For(PlayerCar).Create<CarDragRace>();
        RaceCar.CarVfx.ExhaustFireProbability = 1;
        RaceCar.NoEngineShutdown = true;
        Env.PlayerCar = RaceCar;
        Env.PlayerCar.SetStartPosition(Env.startPoint.position);
        Env.PlayerCar.StartEngine();
        Env.ApplyLightprobes();
        Env.InitCameraControllerAnchors();
        // User interaction begins only after the intro has finished, through the PlayIntro
        // callback.
        PlayIntro(() => { StartUserInteraction(Env.PlayerCar); });
        InitGraphics(RaceCar, Surface);
        
        uiManager.Loading.Hide();
    }

    protected override void InstantiateRaceResultScreens()
    {
    }
    #endregion

    private void InitMusic()
    {
        music = Instantiate(musicPrefab);
        music.Init();
    }

    protected override EVTELIX.PlayerCars.PlayerCar GetPlayerCar()
    {
        return testCarManager.CreateTutorialCar(offlineCar);
    }

    protected void StartUserInteraction(CarDragRace car)
    {
        InitFinish(car);

        // The launch and shift windows are widened by half; for example, a 200 rpm window becomes
        // 300 rpm.
        Env.PlayerController.OptimalLaunchWidthInRpm *= 1.5f;
        Env.PlayerController.OptimalShiftWidthInRpm *= 1.5f;
        CarDesc carDesc = car.CarX.GetCarDesc();

        // The rev limiter is read from the simulated car's description.
        Env.PlayerController.InitController(car, carDesc.engine.revLimiter, null, GetDistance(), Surface);

        Env.PlayerController.FirstAccelCallback = Countdown;

        EnableRaceCameraControllers();

        DragHud.PlayerPathEnabled = false;
        DragHud.OpponentPathEnabled = false;

        ShowTutorialMessage("tutorial-raceStart");
    }

    private void Countdown()
    {
        music.FadeInAndDestroy();
        Env.PlayerController.PrepareCountdown();
        this.PhysicsEnabled = true;
    }

    private void ShowShiftGearMessage()
    {
        AudioListener.volume = 0.2f;
        StartCoroutine(StopTimeAndShowTutorialMessage());
    }

    private void ShowTutorialMessage(string messageId)
    {
        TutorialMessageScreen messageScreen = uiManager.Open<TutorialMessageScreen>(null, false);
        messageScreen.Init(messageId, this.DragHud);
    }

    private IEnumerator StopTimeAndShowTutorialMessage()
    {
        // Time is first slowed quickly to 0.01 and the code waits for that. The message is then
        // shown while a second, very slow ramp carries time on toward 0.0001.
        yield return StartCoroutine(PauseRace(0.01f, 4f));
        
        ShowTutorialMessage("tutorial-shiftGears");

        StartCoroutine(PauseRace(0.0001f, 1E-3f));
    }

    /// <summary>
    /// Each frame Time.timeScale drops by the unscaled frame time times speed, clamped to 0..1,
    /// until it reaches the target, and then it is set to the target exactly. Starting from 1 at 60
    /// fps with speed 4, each frame drops about 0.067, so 0.01 is reached in about 15 frames. With
    /// speed 0.001 each step is about 0.0000167, so going from 0.01 to 0.0001 takes about 594
    /// frames.
    /// </summary>
    private IEnumerator PauseRace(float timeScale, float speed)
    {
        while (Time.timeScale > timeScale)
        {
            Time.timeScale = Mathf.Clamp01(Time.timeScale - Time.unscaledDeltaTime * speed);
            yield return new WaitForEndOfFrame();
        }

        Time.timeScale = timeScale;
    }

    protected override void PrePhysicsUpdate()
    {
        base.PrePhysicsUpdate();

        tutorialHelper.Update();
    }

    protected override void ReportFinish(CarBase finishCar, float time)
    {
        base.ReportFinish(finishCar, time);
        StartCoroutine(ShowRaceEndMessage());
    }

    private IEnumerator ShowRaceEndMessage()
    {
        yield return new WaitForSeconds(3f);

        // After the delay, the player is marked finished only if Env and its controller still
        // exist.
        if (Env != null && Env.PlayerController != null)
        {
            Env.PlayerController.PlayerFinished = true;
        }

        if (!gcManager.PlayerLoggedInOniOSBugSequence())
        {
            uiManager.LoadScene<WelcomeScreen>(SceneName.Garage);
        }
    }
    
    protected override void CheckOverRev()
    {
        return;
    }

    protected override void CheckEngineShutdown()
    {
        return;
    }

    protected override void OnApplicationPause(bool pause)
    {
        // ignore
    }
}
