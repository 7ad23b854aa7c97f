/*
 * Runs a single-car drift race. On scene init it builds the tracker, the player car from the
 * profile's current car, the input controller, the statistics, and hidden result and rewards
 * screens. A subclass then calls StartRace with a scene and a start point, which places the car,
 * spawns bonus points, starts the tracker and starts a coroutine that runs after each physics
 * step. Each FixedUpdate ticks the simulator, the input and the tracker, and raises
 * needLateFixedUpdate while tracking. The coroutine then calls LateFixedTick and either ends the
 * race or moves a crashed car to the nearest recovery point. EndRace stops that loop and stores
 * the score; OnRaceEndSuccess fills statistics from the server result and opens the result screen.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CarX;
using Drift.Hud;
using Drift.Race;
using Drift.Race.Tracking;
using Drift.Race.Tracking.Internal;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using EVTELIX.Util;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public abstract class DriftRace : Race
{
    /// <summary>
    /// Resource path of the bonus point prefab, which InitBonusPoints loads once per race start.
    /// </summary>
    private const string BONUS_POINT_PREFAB_PATH = "DriftBonusPoint";

    public const string ROAD_LAYER_NAME = "Road";
    public const string ROAD_TAG = "DriftRoad";
    public const string BOUNDARIES_TAG = "DriftBoundaries";
    public const string HARD_OBSTACLES_TAG = "DriftHardObstacles";
    public const string SOFT_OBSTACLES_TAG = "DriftSoftObstacles";
    public const string BONUS_POINT_TAG = "DriftBonusPoint";

    [Inject]
    protected DriftManager driftManager;
    [Inject]
    protected AvatarLoader avatarLoader;

    protected SuspensionTuning SuspensionTuning;
    protected DriftCarController playerController;
    protected DriftRaceResultScreenController resultScreen;
    protected RaceRewardsScreenController rewardsScreen;
    protected FullPlayerStatistics playerStatistics;
    [System.NonSerialized]
    protected CarDriftRace car;
    [System.NonSerialized]
    private DriftRaceCarPoint carStartPoint;
    [System.NonSerialized]
    private List<DriftRaceCarPoint> carRecoveryPoints;
    protected DriftRaceTracker raceTracker;
    private PlayerCar playerCar;
    /// <summary>
    /// Set by FixedUpdate, consumed by the LateFixedUpdate coroutine and cleared by Update and
    /// EndRace, so LateFixedTick runs at most once for each fixed step in which the tracker was
    /// tracking.
    /// </summary>
    protected bool needLateFixedUpdate;
    /// <summary>
    /// A single cached yield instruction, reused on every loop of the coroutine.
    /// </summary>
    private WaitForFixedUpdate waitForFixedUpdate;
    private Coroutine lateFixedUpdateCoroutine;

    protected DriftRaceEnvironment Env { get { return (DriftRaceEnvironment) env;} }

    public DriftHud DriftHud { get { return hud as DriftHud; } }

    protected override void SceneInitialized()
    {
        base.SceneInitialized();
        // Created before InitRace, because a subclass's InitRace may call StartRace right away
        // (DriftRaceDebug does), and that starts the coroutine that yields this instance.
        waitForFixedUpdate = new WaitForFixedUpdate();

        InitRace();
        // Runs after InitRace because SetAvatarsForRaceResult loads the avatar from
        // playerStatistics, which InitRace creates.
        CreateResultScreen();
        CreateRewardsScreen();
    }

    protected override Hud CreateHud()
    {
        return Instantiate(Resources.Load<DriftHud>("HUD/DriftHud"));
    }

    protected virtual void InitRace()
    {
        CreateRaceTracker();
        CreatePlayerCar();
        CreatePlayerController();

        // Start and recovery points stay null until StartRace fills them from the scene, so
        // RestoreCar must not run before StartRace.
        carStartPoint = null;
        carRecoveryPoints = null;

        InitGraphics(car, Surface);
        // Needs playerCar, so it must follow CreatePlayerCar.
        InitPlayerStatistics();

        Env.Init(car);
    }

    protected void InitSinglePlayerHud()
    {
        RaceHudModel model = new RaceHudModel(car, raceTracker);
        DriftHud.Init(model);
    }

    protected virtual void CreatePlayerController()
    {
        DriftCarInputController controller = new DriftCarInputController();
        controller.Init(car, DriftHud.DriftInputCollector);
        playerController = controller;
    }

    protected void CreateRaceTracker() {
        raceTracker = new DriftRaceTracker();
    }

    protected abstract RaceTrack GetRaceTrack();

    private void CreateResultScreen()
    {
        resultScreen = uiManager.InstantiateScreen<DriftRaceResultScreenController>();
        SetAvatarsForRaceResult();

        resultScreen.gameObject.SetActive(false);
    }

    private void CreateRewardsScreen()
    {
        rewardsScreen = uiManager.InstantiateScreen<RaceRewardsScreenController>();
        rewardsScreen.gameObject.SetActive(false);
    }

    private void InitPlayerStatistics()
    {
        playerStatistics = gameObject.AddComponent<FullPlayerStatistics>();
        playerStatistics.InitPlayer(null, playerCar, settings.Profile);
    }

    protected virtual void SetAvatarsForRaceResult() {
        avatarLoader.LoadAsync(playerStatistics, avatar => {
            resultScreen.SetAvatars(avatar, null);
        });
    }

    protected virtual void StartRace(DriftScene scene, DriftRaceConfig config, int timeInSeconds, DriftRacePointId carStartPointId, ICollection<DriftRaceBonusPoint> bonusPoints, string token)
    {
        carStartPoint = driftManager.GetCarStartPoint(scene, carStartPointId);
        carRecoveryPoints = scene.CarRecoveryPoints;

        // Stored positions and Euler angles are converted to vectors, and the rotation is built
        // from the angles in degrees.
        Vector3 pos = carStartPoint.Position.ToVector3();
        Vector3 rot = carStartPoint.EulerAngles.ToVector3();
        car.Restart(pos, Quaternion.Euler(rot));

        InitBonusPoints(scene, bonusPoints);
        // The tracker gets the race time limit in seconds.
        raceTracker.Start(car, timeInSeconds);

        lateFixedUpdateCoroutine = StartCoroutine(LateFixedUpdate());
        // When the loading overlay closes, the intro ends: the camera is enabled, the HUD is shown
        // and the screen fades in.
        uiManager.Loading.Hide(() => {
            StopIntro();
            env.ScreenFade.StartUnfadeEffect();
        });
    }

    protected virtual void EndRace()
    {
        // Clearing the flag and stopping the coroutine keeps LateFixedTick from running again
        // after the race ends, even when EndRace itself is called from inside that coroutine.
        needLateFixedUpdate = false;
        if (lateFixedUpdateCoroutine != null)
        {
            StopCoroutine(lateFixedUpdateCoroutine);
            lateFixedUpdateCoroutine = null;
        }

        // For drift races the statistics Time field holds the tracker's total score.
        playerStatistics.Time = raceTracker.TotalScore;
        DriftHud.Hide();
    }

    protected virtual void OpenResultScreen(EventType type)
    {
        resultScreen.gameObject.SetActive(true);
        resultScreen.Init(this, playerStatistics, null, type, rewardsScreen);
	    uiManager.Open(resultScreen, false);
    }

    protected DriftRaceCarPoint GetStartPoint()
    {
        return carStartPoint;
    }

    private void StopIntro() {
        Env.CameraController.enabled = true;
        DriftHud.Show();
    }

    private void CreatePlayerCar()
    {
	    playerCar = settings.Profile.PlayerCars.CurrentCar;

        // Drift-specific physics details are preferred; the car's general details are used when
        // there are none. SuspensionTuning is whatever a subclass assigned before InitRace.
        CarDetails carDetails = settings.Profile.PlayerCars.CurrentCar.DriftPhysicsDetails ?? settings.Profile.PlayerCars.CurrentCar.Details;

        car = carFactory.Car()
            .For(playerCar)
            .WithPhysicsDetails(carDetails)
            .WithSurface(Surface)
            .WithSuspensionTuning(SuspensionTuning)
            .Create<CarDriftRace>();
    }

    public void RestoreCar()
    {
        // Picks the recovery point nearest to the car, comparing squared distances so no square
        // root is needed. Requires a non-empty list. Example: squared distances 25, 9, 9 give the
        // second point, because the strict comparison keeps the first of equal candidates.
        DriftRaceCarPoint point = carRecoveryPoints[0];
        float sqrMagnitude = (point.Position.ToVector3() - car.Position).sqrMagnitude;

        foreach (DriftRaceCarPoint p in carRecoveryPoints) {
            float dist = (p.Position.ToVector3() - car.Position).sqrMagnitude;

            if (sqrMagnitude > dist) {
                sqrMagnitude = dist;
                point = p;
            }
        }

        car.Restart(point.Position.ToVector3(), Quaternion.Euler(point.EulerAngles.ToVector3()));
    }

    public override void ProcessAfterRace() {
        LoadLobby();
    }

    protected virtual void FixedUpdate()
    {
        // No physics or input work is done until the car has been created.
        if (car == null)
            return;

        // Order per fixed step: vehicle simulation, then player input, then race tracking.
        Simulator.Instance.FixedTick();

        playerController.FixedTick();

        raceTracker.FixedTick();
        // Asks the coroutine for a post-physics tick only while the tracker is tracking.
        needLateFixedUpdate = raceTracker.IsTracking;
    }

    private IEnumerator LateFixedUpdate()
    {
        while (true) {
            // Resumes after the physics step that follows FixedUpdate, so LateFixedTick sees that
            // step's results.
            yield return waitForFixedUpdate;

            if (needLateFixedUpdate) {
                needLateFixedUpdate = false;

                raceTracker.LateFixedTick();

                // A finished race ends before any crash handling; a crash while tracking puts the
                // car back at the nearest recovery point.
                if (raceTracker.IsFinished)
                {
                    EndRace();
                } else if (raceTracker.IsTracking && raceTracker.CarCrash != DriftRaceTracker.CarCrashType.None)
                {
                    RestoreCar();
                }
            }
        }
    }

    private void Update()
    {
        // Drops any request left over from the last fixed step, so a stale flag cannot trigger an
        // extra LateFixedTick.
        needLateFixedUpdate = false;
    }

    private void InitBonusPoints(DriftScene scene, ICollection<DriftRaceBonusPoint> bonusPoints)
    {
        // An empty collection creates no container object.
        if (bonusPoints.Count <= 0)
            return;

        GameObject obj = new GameObject("BonusPoints");
        // An instance of the loaded prefab serves as a template: each bonus point is cloned from
        // it, and it is destroyed at the end so only the clones remain under the container.
        GameObject bonusPointPrefab = Instantiate(Resources.Load<GameObject>(BONUS_POINT_PREFAB_PATH));

        foreach (DriftRaceBonusPoint bonusPoint in bonusPoints)
        {
            DriftRaceBonusPoint serverBonusPoint = driftManager.GetBonusPoint(scene, bonusPoint.Id);

            // Points whose id driftManager cannot find in the scene are skipped.
            if (serverBonusPoint == null) {
                continue;
            }

            // The passed point takes its bounds from driftManager's copy before its controller is
            // initialized with it.
            bonusPoint.Bounds = serverBonusPoint.Bounds;

            GameObject createdBonusPoint = Instantiate(bonusPointPrefab, obj.transform);

            createdBonusPoint.name = "BONUS_" + bonusPoint.Id;

            DriftBonusPointController controller = createdBonusPoint.GetComponentInChildren<DriftBonusPointController>();
            controller.Init(bonusPoint);
        }

        bonusPointPrefab.SetActive(false);
        DestroyImmediate(bonusPointPrefab);
    }

    protected virtual void OnRaceEndSuccess(EventType eventType, PlayerCarModifications mods, RaceResult raceResult = null)
    {
        // Best time is only updated when the modifications carry records.
        if (mods != null && mods.__isset.records)
            playerStatistics.BestTime = mods.Records.BestTime;

        if (raceResult != null)
        {
            playerStatistics.Winner = raceResult.Win;
            playerStatistics.Awards = raceResult.Awards;
            playerStatistics.AwardResult = raceResult.AwardResult;
            // Overrides the score that EndRace stored: the verified race time when the server set
            // it, else 0.
            playerStatistics.Time = raceResult.__isset.verifiedRaceTime ? raceResult.VerifiedRaceTime : 0;
        }

        OpenResultScreen(eventType);
    }

	/// <summary>
	/// Bundles the track, total score and tracking points.
	/// </summary>
	protected DriftRaceDetails FillRaceDetails()
	{
		return new DriftRaceDetails
		{
			RaceTrack = GetRaceTrack(),
			TotalScore = raceTracker.TotalScore,
			TrackingPoints = raceTracker.GetTrackingPoints()
		};
	}
}
