using System;
using System.Collections;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Drag race of the player's car against one opponent car, driven by an AI controller or by the
/// subclass; results go through the win animation, prizes and the result screen.
/// </summary>
public abstract class TwoCarRace : DragRace {

	[Inject] protected PrizeBoxManager prizeBoxManager;
	[Inject] protected PopupsManager popupsManager;

	/// <summary>
	/// Seconds from the last car finishing until the race end is reported.
	/// </summary>
	private const float RACE_END_DELAY = 2f;
	/// <summary>
	/// Seconds the disqualification of a jump start shows before the race is quit.
	/// </summary>
	private const float DISQUALIFY_DELAY = 2f;

	protected EVTELIX.PlayerCars.PlayerCar OpponentCar = null;
	protected OpponentGame OpponentGame = null;
	protected CarRace RaceCarOpponent = null;
	protected FullStatistics OpponentStatistics = null;
	protected AiController AiController = null;
	protected string Token = null;
	protected int PreviousRaceNum = -1;
	protected RaceRewardsScreenController RewardsScreen = null;
	private GameObject winScreen;
	private bool reactionLaunchByPlayer;

	public int CrashCost { get; protected set; }
	public int MaintenanceCost { get; protected set; }
	public bool RaceInterrupted { get; private set; }

	protected virtual string GetOpponentName() {
		return OpponentGame != null && OpponentGame.Opponent != null ? OpponentGame.Opponent.Name : string.Empty;
	}

	protected override void InitStatistics() {
		base.InitStatistics();
		if(OpponentStatistics != null) {
			DestroyImmediate(OpponentStatistics);
		}
		OpponentStatistics = gameObject.AddComponent<FullStatistics>();
	}

	/// <summary>
	/// Called once the opponent is known (usually on the server's start response).
	/// </summary>
	protected virtual void StartRace() {
		CreateFinishPoint(GetDistance());
		CreateCars();
		PlayerStatistics.InitPlayer(RaceCar, PlayerCar, settings.Profile);
		OpponentStatistics.InitOpponent(RaceCarOpponent, OpponentCar, GetOpponentName(), OpponentGame.Opponent);
		InitGraphics(RaceCar, Surface);
		StartCutScene(() => uiManager.Loading.Hide());
	}

	protected virtual void CreateCars() {
		RaceCar = carFactory.Car().WithSurface(Surface).WithGearboxTuning(PlayerCarGearboxTuning).For(PlayerCar).Create<CarDragRace>();
		RaceCarOpponent = carFactory.Car().WithSurface(Surface).For(OpponentCar).SetOpponent().Create<CarDragRace>();
		InitCars();
	}

	protected void InitCars() {
		Env.PlayerCar = RaceCar;
		Env.OpponentCar = RaceCarOpponent;
		RaceCar.SetStartPosition(Env.startPoint.position);
		RaceCarOpponent.SetStartPosition(Env.startPointOpponent.position);
		RaceCar.StartEngine();
		RaceCarOpponent.StartEngine();
		Env.ApplyLightprobes();
		Env.InitCameraControllerAnchors();
	}

	protected virtual void StartCutScene(Action onShownScreen = null) {
		PlayIntro(StartUserInteraction, onShownScreen);
	}

	protected void SetDefaultStateCutScene(CarRace car, Transform startPoint) {
		car.SetStartPosition(startPoint.position);
		car.Sound.EngineSound3D();
	}

	protected virtual void StartUserInteraction() {
		hud.Show();
		InitFinish(RaceCar, RaceCarOpponent);
		Env.PlayerController.InitController(RaceCar, PlayerCar.StockCar.Details.RevLimiter, RaceCarOpponent, GetDistance(), Surface);
		InitAiController();
		InitCountdown();
		EnableRaceCameraControllers();
	}

	protected virtual void InitAiController() {
		AiController = RaceCarOpponent.gameObject.AddComponent<AiEventController>();
		AiController.SetRaceData(OpponentGame.RaceDetails);
	}

	/// <summary>
	/// The countdown starts on the player's first press of the accelerator.
	/// </summary>
	protected virtual void InitCountdown() {
		Env.PlayerController.FirstAccelCallback = Countdown;
	}

	protected void Countdown() {
		Env.PlayerController.PrepareCountdown();
		PhysicsEnabled = true;
	}

	protected override void UpdateAccelarationAndTractionControl() {
		RaceCar.UpdateAccelarationAndTractionControl(Tick);
		RaceCarOpponent.UpdateAccelarationAndTractionControl(Tick);
	}

	protected override void PrePhysicsUpdate() {
		base.PrePhysicsUpdate();
		OpponentStartLogic();
	}

	protected override void PlayerStartLogic() {
		if(Tick == PreCountdownTick) {
			Env.PlayerController.StartCountdown();
		} else if(Tick == RaceStartTick) {
			PlayerStart();
		}
	}

	protected void PlayerStart() {
		Env.PlayerController.StartRace();
		RaceCar.StartAcceleration();
		PlayerStatistics.CarStart(GetTrackLength(), RaceCar.Rpm, Env.PlayerController.OptimalLaunchRpm, Env.PlayerController.OptimalLaunchWidthInRpm);
	}

	protected virtual void OpponentStartLogic() {
		if(AiController == null) {
			return;
		}
		AiController.FixedTick(Tick);
		if(Tick == RaceStartTick) {
			OpponentStatistics.CarStart(GetTrackLength(), RaceCarOpponent.Rpm, Env.PlayerController.OptimalLaunchRpm, Env.PlayerController.OptimalLaunchWidthInRpm);
		}
	}

	/// <summary>
	/// A reaction start: the semaphore counts down and the player launches by hand, unless the
	/// launch is left to the race (a perfect reaction booster).
	/// </summary>
	protected void InitReactionPlayerController(bool launchByPlayer) {
		reactionLaunchByPlayer = launchByPlayer;
		DragHud.SemaphoreEnabled = true;
		DragHud.LaunchEnabled = launchByPlayer;
	}

	/// <summary>
	/// The semaphore lights one light every SemaphoreLightLengthInTicks from the pre-countdown on;
	/// a launch before the green light disqualifies the player.
	/// </summary>
	protected void ReactionPlayerStart() {
		if(Tick == PreCountdownTick) {
			Env.PlayerController.StartCountdown();
		}
		if(Tick >= PreCountdownTick && Tick <= RaceStartTick && SemaphoreLightLengthInTicks > 0) {
			int lights = (Tick - PreCountdownTick) / SemaphoreLightLengthInTicks;
			DragHud.ActivateSemaphoreLight(Mathf.Min(1f, (float)lights / NUMBER_OF_SEMAPHORE_LIGHTS));
		}
		if(reactionLaunchByPlayer && Tick < RaceStartTick && Env.PlayerController.LaunchPressed) {
			Env.PlayerController.Disqualify();
			PlayerStatistics.DNF = true;
			this.WaitDelay(DISQUALIFY_DELAY, PrematurelyQuitRace);
		}
	}

	/// <summary>
	/// The opponent launches on its own reaction, so its start is counted from its launch tick.
	/// </summary>
	protected void ReactionOpponentStartLogic() {
		if(AiController == null) {
			return;
		}
		AiController.FixedTick(Tick);
		var reactionController = AiController as AiReactionEventController;
		int launchTick = reactionController != null ? reactionController.LaunchTick : RaceStartTick;
		if(Tick == launchTick) {
			OpponentStatistics.CarStart(GetTrackLength(), RaceCarOpponent.Rpm, Env.PlayerController.OptimalLaunchRpm, Env.PlayerController.OptimalLaunchWidthInRpm);
		}
	}

	private float GetTrackLength() {
		return FinishChecker.transform.position.x - Env.startPoint.position.x;
	}

	protected override void PostPhysicsUpdate() {
		base.PostPhysicsUpdate();
		int ticks = Tick - RaceStartTick;
		if(!Env.PlayerController.IsEnded && !Env.PlayerController.EngineBlown) {
			PlayerStatistics.UpdateStatistics(RaceCar.FrontLocator.position.x - Env.startPoint.position.x, Env.PlayerController.ShiftGradeOnLastGearShift, ticks, FinishChecker.PlayerCarFinished);
		}
		OpponentStatistics.UpdateStatistics(RaceCarOpponent.FrontLocator.position.x - Env.startPoint.position.x, Grade.PERFECT, ticks, FinishChecker.OpponentCarFinished);
	}

	/// <summary>
	/// Records the finish of either car; when both are in, the race end is reported.
	/// </summary>
	protected void ReportFinishWithEvent(CarBase finishCar, float time) {
		if(finishCar.IsOpponent) {
			OpponentStatistics.CarFinish(time);
		} else {
			PlayerStatistics.CarFinish(time);
			if(IsPlayerFinishedCorrectly(finishCar)) {
				RaceDetails = FillRaceDetails(time, GetDistance());
			}
		}
		if(FinishChecker.AllCarsFinished()) {
			StartCoroutine(WaitAndReportRaceEnd(time));
		}
	}

	protected virtual IEnumerator WaitAndReportRaceEnd(float time) {
		yield return new WaitForSeconds(RACE_END_DELAY);
	}

	protected void FinishRace(float time) {
		PhysicsEnabled = false;
		HideHud();
		SendEndRace();
	}

	/// <summary>
	/// Races without a server report go straight to the win animation.
	/// </summary>
	protected virtual void SendEndRace() {
		ShowWinAnimation();
	}

	protected void OnRaceEndSuccess(EventType eventType, bool win, PlayerCarModifications mods, RaceResult raceResult = null) {
		if(mods != null) {
			settings.Profile.PlayerCars.Update(mods, RaceDetails);
		}
		PlayerStatistics.Winner = win;
		if(raceResult != null) {
			PlayerStatistics.Awards = raceResult.Awards;
			PlayerStatistics.AwardResult = raceResult.AwardResult;
		}
		ShowWinAnimation();
	}

	protected void ShowResultScreenWithDelay() {
		this.WaitDelay(RACE_END_DELAY, ShowWinAnimation);
	}

	/// <summary>
	/// A race against an opponent goes on from its result to its rewards, a won one through the win
	/// animation.
	/// </summary>
	protected override void InstantiateRaceResultScreens() {
		CreateResultScreen();
		CreateRewardsScreen();
		CreateWinScreen();
	}

	protected void CreateWinScreen() {
		var prefab = Resources.Load<GameObject>("HUD/WinAnimation");
		if(prefab != null) {
			winScreen = Instantiate(prefab);
			winScreen.SetActive(false);
		}
	}

	protected void CreateRewardsScreen() {
		RewardsScreen = uiManager.InstantiateScreen<RaceRewardsScreenController>();
		RewardsScreen.gameObject.SetActive(false);
	}

	/// <summary>
	/// A won race plays the win animation first; the result view opens after it.
	/// </summary>
	protected virtual void ShowWinAnimation() {
		if(winScreen == null || !PlayerStatistics.Winner) {
			OpenResultView();
			return;
		}
		winScreen.SetActive(true);
		this.WaitDelay(RACE_END_DELAY, () => {
			winScreen.SetActive(false);
			OpenResultView();
		});
	}

	protected virtual void OpenResultView() {
		ShowPrizes(() => ShowResultScreen(-1));
	}

	protected virtual void ShowPrizes(Action onShown) {
		SuperBoxController.ShowRaceRewards(PlayerStatistics.GetAllRewards(), () => {
			prizeBoxManager.OpenFirstClosedPrizeBox(false, onShown);
		});
	}

	protected void ShowResultScreen(int eventType, bool showNextRaceButtonAlways = false, bool withRewards = true) {
		RaceResultScreen.gameObject.SetActive(true);
		uiManager.Open(RaceResultScreen, false);
		RaceResultScreen.Init(this, PlayerStatistics, OpponentStatistics, eventType, withRewards ? RewardsScreen : null, showNextRaceButtonAlways: showNextRaceButtonAlways, isTuningModeScreen: false);
	}

	protected void ShowRaceInterruptedPopup() {
		RaceInterrupted = true;
		PhysicsEnabled = false;
		HideHud();
		uiManager.Alert.Message("raceInterrupted").OnClosed += LoadLobby;
	}

	protected override void PrematurelyQuitRace() {
		RaceInterrupted = true;
		RestoreTimeScaleAndQuit();
	}

	protected virtual void RestoreTimeScaleAndQuit() {
		Time.timeScale = 1;
		LoadLobby();
	}
}
