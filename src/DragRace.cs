/*
 * Shared fixed-step drag race loop. While PhysicsEnabled is set, each FixedUpdate prepares the
 * player controller, updates acceleration, steps the CarX simulator and advances Tick. It then
 * checks finish, timer, stall, over-rev and pending forced stops. Scene setup runs InitRace and
 * then builds the hidden result screen, whose avatars need the statistics component that InitRace
 * creates. A forced stop after a stall or blown engine releases and brakes the car at fixed tick
 * offsets, and calls its callback once the car has almost stopped.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

/// <summary>
/// Common for all drag races logic
/// </summary>
public abstract class DragRace : Race {

	[Inject] protected AvatarLoader avatarLoader;
	[Inject] protected VibrationManager vibrationManager;

	protected FinishSound FinishSound;

	public const int PRECOUNTDOWN_TICKS = 75; // 1.25 sec
	public const int PREPARATION_TICKS = 150; // 2.5 sec
	public const int NUMBER_OF_SEMAPHORE_LIGHTS = 4;
	/// <summary>
	/// Equals PRECOUNTDOWN_TICKS plus PREPARATION_TICKS: 75 + 150 = 225.
	/// </summary>
	public const int START_TICK = 225; // 3.75 sec

	/// <summary>
	/// FixedUpdate does nothing until this is set; ClearRaceScene clears it again.
	/// </summary>
	protected bool PhysicsEnabled = false;
	protected int RaceStartTick = START_TICK;
	protected int PreCountdownTick = PRECOUNTDOWN_TICKS;

	/// <summary>
	/// Tick at which a forced stop was requested; 0 means none is pending.
	/// </summary>
	protected int CarPrematurelyStopedTick = 0;
	/// <summary>
	/// Integer division: 150 / 4 gives 37 ticks per semaphore light.
	/// </summary>
	protected int SemaphoreLightLengthInTicks = PREPARATION_TICKS / NUMBER_OF_SEMAPHORE_LIGHTS;

	public event Action OnInited;
	public event Action OnCarPrematurelyStoped;

	// Race logic
	protected PlayerCar PlayerCar = null;
	protected GearboxTuning PlayerCarGearboxTuning = null;
	protected CarDragRace RaceCar = null;
	protected RaceDetails RaceDetails = null;
	protected FinishCheckerOnTick FinishChecker = null;
	protected EngineBlowRandomizer BlowRandomizer = null;
	protected FullPlayerStatistics PlayerStatistics = null;
	protected RaceResultScreenController RaceResultScreen = null;
	protected PhotoFinishTracker photoFinishTracker = null;
	private bool vibrationSubscribed = false;

	/// <summary>
	/// Returns current physical tick number
	/// </summary>
	public int Tick {
		get;
		private set;
	}

	protected abstract Distance GetDistance();

	public DragHud DragHud {
		get {
			return hud as DragHud;
		}
	}

	protected DragRaceEnvironment Env {
		get {
			return env as DragRaceEnvironment;
		}
	}

	protected virtual void OnApplicationPause(bool pause) {
		// Acts only on resume (pause false) during a live race. It hides the HUD and freezes time
		// under an alert; once the alert closes, it restores time and quits the race.
		if(pause || ShouldSkipPause()) {
			return;
		}
		hud.Hide();
		var alert = uiManager.Alert.Message("backInRace", "buttonLabelOk", true);
		Time.timeScale = 0;
		alert.OnClosed += () => {
			Time.timeScale = 1;
			PrematurelyQuitRace();
		};
	}

	protected bool ShouldSkipPause() {
		// True when there is no live race to protect: the component or environment is gone, the
		// player finished or blew the engine, or there is no finish checker, or all cars have
		// finished.
		return this.IsNullOrInactive() 
			|| Env == null 
			|| Env.PlayerController.Finished
			|| Env.PlayerController.EngineBlown
			|| FinishChecker == null
			|| FinishChecker != null && FinishChecker.AllCarsFinished();
	}

	protected virtual void EnableRaceCameraControllers() {
		InitVibration();
		Env.EnableCameraControllers();
	}

	protected override void HideHud() {
		base.HideHud();

		if(Env != null && Env.PlayerController != null) {
			Env.PlayerController.FirstAccelCallback = null;
		}
	}

	public override void ClearRaceScene(Action onCleanup = null) {
		// Clear race logic first
		RaceDetails = null;
		// Physics is switched off before the car is destroyed, so FixedUpdate returns early
		// instead of touching the removed car.
		PhysicsEnabled = false;

		// Clear graphics stuff
		if(env != null) {
			ClearVibration();
			Env.ClearRaceScene();
		}
		if(RaceCar != null) {
			RaceCar.DestroyCar();
			RaceCar = null;
		}
		if(graphicsController != null) {
			graphicsController.Clear();
			Destroy(graphicsController.gameObject);
			graphicsController = null;
		}

		// Finally destroy environment and hud
		if(RaceResultScreen != null) {
			uiManager.DisposeScreen(RaceResultScreen);
			RaceResultScreen = null;
		}

		base.ClearRaceScene(onCleanup);
	}

	protected virtual void FixedUpdate() {
		if(!PhysicsEnabled) {
			return;
		}
		// Input and start logic use the current Tick, then the simulator steps. Only after that
		// does Tick advance, so PostPhysicsUpdate sees the new value.
		PrePhysicsUpdate();
		UpdateAccelarationAndTractionControl();
		CarX.Simulator.Instance.FixedTick();
		Tick++;
		PostPhysicsUpdate();
	}

	protected virtual void UpdateAccelarationAndTractionControl() {
		RaceCar.UpdateAccelarationAndTractionControl(Tick);
	}

	protected PlayerCarRecords GetRecords() {
		return PlayerCar.GetRecord(GetDistance());
	}

	protected override void SceneInitialized() {
		base.SceneInitialized();
		InitRace();
		InstantiateRaceResultScreens();
	}

	protected override Hud CreateHud() {
		return Instantiate(Resources.Load<DragHud>("HUD/DragHud"));
	}


	protected virtual void InstantiateRaceResultScreens() {
		CreateResultScreen();
	}

	protected void CreateResultScreen() {
		RaceResultScreen = uiManager.InstantiateScreen<RaceResultScreenController>();
		// Avatars load asynchronously from PlayerStatistics, so InitRace must already have created
		// it. The screen stays hidden until results are shown.
		SetAvatarsForRaceResult();
		RaceResultScreen.gameObject.SetActive(false);
	}

	protected virtual void InitRace() {
		InitPlayerController();
		Tick = 0;
		PlayerCar = GetPlayerCar();
		InitStatistics();
		InitFinishSound();
		BlowRandomizer = new EngineBlowRandomizer(0);
		ActionExtensions.Fire(this.OnInited);
	}

	private void InitFinishSound() {
		this.FinishSound = Instantiate(Resources.Load<FinishSound>("FinishSound"));
		this.FinishSound.Init();
	}

	protected virtual void PlayIntro(Action callback, Action onShownScreen = null) {
		var hintScreen = uiManager.Open<RaceCutSceneHintController>(onShownScreen);
		// Whichever ends first closes both. Closing the hint switches engine sound to 3D, fires
		// the callback and stops the intro, and the intro's end closes the hint if it is still
		// shown. Engine sound stays 2D while the intro plays.
		hintScreen.OnClosed += () => {
			RaceCar.Sound.EngineSound3D();
			ActionExtensions.Fire(callback);
		};
		hintScreen.OnClosed += () => Env.StopIntro();
		Env.PlayIntro(() => {
			if(hintScreen != null && hintScreen.Shown) {
				hintScreen.CloseScreen();
			}
		});

		RaceCar.Sound.EngineSound2D();
	}

	protected virtual PlayerCar GetPlayerCar() {
		return settings.Profile.PlayerCars.CurrentCar;
	}

	protected virtual void InitPlayerController() {
		Env.PlayerController = gameObject.AddComponent<DragPlayerController>();
		Env.PlayerController.DragHud = this.DragHud;
	}

	protected virtual void InitStatistics() {
		// Any earlier statistics component is destroyed first, so only one stays attached and the
		// environment points at the new one.
		if(PlayerStatistics != null) {
			PlayerStatistics.enabled = false;
			DestroyImmediate(PlayerStatistics);
		}
		PlayerStatistics = gameObject.AddComponent<FullPlayerStatistics>();
		Env.PlayerStatistics = PlayerStatistics;
	}

	protected virtual void SetAvatarsForRaceResult() {
		avatarLoader.LoadAsync(PlayerStatistics, avatar =>
		{
			RaceResultScreen.SetAvatars(avatar);
		});
	}

	protected virtual void CreateFinishPoint(Distance distance) {
		if(Env.finishChecker == null) {
			return;
		}
		FinishChecker = Env.finishChecker;
		FinishChecker.SetEndRace(false);
		FinishChecker.distance = distance.ToValue();
		// The finish line sits on the world x axis at start x plus the distance value; e.g. start
		// x 10 and distance 402 give x 412.
		FinishChecker.transform.position = (Vector3.right * (Env.startPoint.position.x + distance.ToValue()));
		photoFinishTracker = FindObjectOfType<PhotoFinishTracker>();
		photoFinishTracker.OnEffectOver = () => {
			hud.Hide();
		};
	}

	protected void InitFinish(CarRace carPlayer, CarRace carOpponent) {
		FinishChecker.Init(carPlayer, carOpponent, ReportFinish);
	}

	protected void ActivateCrashChecker() {
		FinishChecker.gameObject.AddComponent<CrashChecker>().onCrash = ReportCrash;
		FinishChecker.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Called by FixedUpdate() before physics simulation step, setting up car controller
	/// and player program state machine that uses input
	/// </summary>
	protected virtual void PrePhysicsUpdate() {
		if(Env.PlayerController.IsEnded || Env.PlayerController.EngineBlown) {
			return;
		}
		PlayerStartLogic();
		Env.PlayerController.FixedTick(Tick);
	}

	protected virtual void PlayerStartLogic() {
		// With the default tick fields, the countdown starts at tick 75, and at tick 225 the race
		// starts and the car begins accelerating.
		if(Tick == PreCountdownTick) {
			Env.PlayerController.StartCountdown();
		} else if(Tick == RaceStartTick) {
			Env.PlayerController.StartRace();
			RaceCar.StartAcceleration();
		}
	}

	protected virtual void PostPhysicsUpdate() {
		// The finish checker receives ticks relative to the race start, so they are negative
		// during the countdown. The timer only runs after the start tick.
		FinishChecker.FixedTick(Tick - RaceStartTick);
		if(Env.PlayerController.IsEnded == false && Tick > RaceStartTick) {
			Env.PlayerController.UpdateRaceTimer(GetTimeFromTick(RaceStartTick));
		}
		CheckEngineShutdown();
		CheckOverRev();
		PrematurelyStopCar();
	}

	protected float GetTimeFromTick(int startTick) {
		// Elapsed time plus up to 0.009 s of random jitter. At the 60 ticks per second implied by
		// the tick constants, 60 ticks after the start give 1.0 to 1.009 s.
		return (Tick - startTick) * Time.fixedDeltaTime + UnityEngine.Random.Range(0f, 0.009f);
	}

	protected virtual void CheckEngineShutdown() {
		// A stall is handled only while the race is live, the engine is not blown and the
		// simulator reports the engine stopped. Statistics are marked stalled rather than blown,
		// and by default a forced stop is scheduled that quits the race.
		if(Env.PlayerController.IsEnded || Env.PlayerController.EngineBlown || RaceCar.CarX.IsEngineWorks) {
			return;
		}
		PlayerStatistics.EngineBlown = false;
		PlayerStatistics.EngineStalled = true;
		Env.PlayerController.OnEngineShutdown();
		RaceCar.KillLights();
		this.FinishSound.OnEngineStalled();
		ReportEngineStalled();
	}

	protected virtual void ReportEngineStalled() {
		PrematurelyStopCar(PrematurelyQuitRace);
	}

	protected virtual void CheckOverRev() {
		// Skipped once the race has ended, the engine has already blown or durability is used up.
		// Otherwise the randomizer decides from current rpm, the stock rev limiter and durability.
		if(Env.PlayerController.IsEnded || Env.PlayerController.EngineBlown || PlayerCar.Details.Durability <= 0 || !BlowRandomizer.IsEngineBlown((int)RaceCar.CarX.Rpm, (int)PlayerCar.StockCar.Details.RevLimiter, PlayerCar.Details.Durability)) {
			return;
		}
		PlayerStatistics.EngineStalled = false;
		PlayerStatistics.EngineBlown = true;
		ReportEngineBlown();
	}

	protected virtual void ReportCrash() {
		RaceCar.Crash();
	}

	protected virtual void ReportEngineBlown() {
		BlowEngine();
		PrematurelyStopCar(PrematurelyQuitRace);
	}

	protected void BlowEngine() {
		Env.PlayerController.BlowEngine();
		RaceCar.Crash();
	}

	/// <summary>
	/// Car will be prematurely stoped when game state (engine, gearbox etc.) changed directly during the race (f.e. in tournament)
	/// </summary>
	/// <param name="callback">On car stoped callback</param>
	protected void PrematurelyStopCar(Action callback) {
		// A later request replaces the earlier callback and start tick.
		OnCarPrematurelyStoped = callback;
		CarPrematurelyStopedTick = Tick;
	}

	private void PrematurelyStopCar() {
		// Runs every tick once a stop is requested. Acceleration stops 50 ticks later, the car
		// brakes at 100, and at 250 the engine stops if it blew; a request at tick 400 gives 450,
		// 500 and 650. The callback fires once, on the first tick the speed is below 0.1.
		if(CarPrematurelyStopedTick == 0) {
			return;
		}
		if(Tick == CarPrematurelyStopedTick + 50) {
			RaceCar.StopAcceleration();
		} else if(Tick == CarPrematurelyStopedTick + 100) {
			RaceCar.Brake();
		} else if(Tick == CarPrematurelyStopedTick + 250 && Env.PlayerController.EngineBlown) {
			RaceCar.StopEngine();
		}

		if(OnCarPrematurelyStoped != null && RaceCar.Speed < 0.1f) {
			
			ActionExtensions.Fire(OnCarPrematurelyStoped);
			OnCarPrematurelyStoped = null;
		}
	}
	
	protected virtual void ReportFinish(CarBase finishCar, float time) {
		// Only the player's finish drives the finish graphics, and a photo finish suppresses the
		// finish animation.
		if(graphicsController != null && !finishCar.IsOpponent) {
			graphicsController.OnFinish(FinishChecker.transform.position);
			if (!Env.IsPhotoFinish) {
				Env.PlayFinishAnim();
			}
		}

		finishCar.StopAcceleration();
		finishCar.Brake();
		finishCar.FadeSound();
		// Every finishing car is released and braked; the player is marked finished unless the
		// controller has already ended.
		if(!finishCar.IsOpponent && !Env.PlayerController.IsEnded) {
			Env.PlayerController.Finished = true;
		}
		FinishSound.OnCarFinish(finishCar);
		if(FinishChecker.AllCarsFinished()) {
			HideHud();
		}
	}

	protected bool IsPlayerFinishedCorrectly(CarBase finishCar){
		return !finishCar.IsOpponent && !Env.PlayerController.PrematureEnded;
	}
	
	public override void ProcessAfterRace() {
		LoadLobby();
	}

	protected virtual void PrematurelyQuitRace() {
		ProcessAfterRace();
	}

	protected virtual RaceDetails FillRaceDetails(float time, Distance distance) {
		RaceDetails details = Env.PlayerController.GetRaceDetails();
		// Times are stored as floored milliseconds, e.g. 10.2345 s becomes 10234.
		details.RaceTime = Mathf.FloorToInt((float)(time * 1000));
		details.Distance = distance;
		details.EngineBlown = Env.PlayerController.EngineBlown;
		// Top speed is used as km/h when metric options are on and converted from mph otherwise.
		details.TopSpeedKmh = Mathf.FloorToInt((float)((Options.IsMetric ? PlayerStatistics.TopSpeed : CarCalculator.MPHtoKMH(PlayerStatistics.TopSpeed)) * 1000));
		details.Time60Mph = Mathf.FloorToInt((float)(PlayerStatistics.Time60 * 1000));
		details.Time100Mph = Mathf.FloorToInt((float)(PlayerStatistics.Time100 * 1000));
		// Indexes 0 to 2 need at least three sub-distances for the race distance.
		Distance[] subDistances = DistanceUtils.GetSubDistancesByDistance(PlayerStatistics.RaceDistance);
		details.TimeStat1 = Mathf.FloorToInt((float)(PlayerStatistics.GetDistanceTime(subDistances[0]) * 1000));
		details.TimeStat2 = Mathf.FloorToInt((float)(PlayerStatistics.GetDistanceTime(subDistances[1]) * 1000));
		details.TimeStat3 = Mathf.FloorToInt((float)(PlayerStatistics.GetDistanceTime(subDistances[2]) * 1000));
		// Grades shift down by one and clamp at 0, so grade 3 becomes quality 2 and grades 0 or 1
		// become 0. Only GEAR switches add gear entries.
		int startQuality = Mathf.Max((int)PlayerStatistics.RaceStartGrade - 1, 0);
		details.StartQuality = (Quality)startQuality;
		details.GearQuality = new System.Collections.Generic.List<Quality>();
		details.WheelSlipTicks = PlayerStatistics.TotalSlipTicks;

		foreach(SwitchData data in PlayerStatistics.SwitchDataList) {
			if(data.Type != SwitchType.GEAR) {
				continue;
			}
			int gearQuality = Mathf.Max((int)data.Grade - 1, 0);
			details.GearQuality.Add((Quality)gearQuality);
		}

		var characteristics = settings.Config.GetSurfaceDetails(Surface);
		if(characteristics != null) {
			details.SurfaceDetails = characteristics;
		}
		return details;
	}

	protected void InitVibration() {
		// Subscribes only once and only with haptics enabled, then vibrates once.
		if(vibrationSubscribed || !Options.IsHapticsEnabled) {
			return;
		}
		Env.PlayerCar.OnBrake += VibratePeriodically;
		Env.PlayerCar.OnAccelerationStarted += VibratePeriodically;
		Env.PlayerCar.OnAcceleratorPressed += VibratePeriodically;
		Env.PlayerCar.OnGearUp += VibratePeriodically;
		Env.PlayerController.OnOverRev += Vibrate;
		vibrationSubscribed = true;
		vibrationManager.Vibrate();
	}

	protected void ClearVibration() {
		if(!vibrationSubscribed) return;
		Env.PlayerCar.OnBrake -= VibratePeriodically;
		Env.PlayerCar.OnAccelerationStarted -= VibratePeriodically;
		Env.PlayerCar.OnAcceleratorPressed -= VibratePeriodically;
		Env.PlayerCar.OnGearUp -= VibratePeriodically;
		Env.PlayerController.OnOverRev -= Vibrate;
		vibrationSubscribed = false;
	}

	private void Vibrate() {
		vibrationManager.Vibrate();
	}

	private void VibratePeriodically() {
		vibrationManager.VibratePeriodically();
	}

	/// <summary>
	/// Only acceleration events with a true argument vibrate. The method group resolves to this
	/// overload where the event's delegate takes a bool.
	/// </summary>
	private void VibratePeriodically(bool accel) {
		if(accel){
			vibrationManager.VibratePeriodically();
		}
	}
}
