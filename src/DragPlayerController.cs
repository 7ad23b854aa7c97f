/*
 * Runs the player's side of a drag race. A HUD is assigned through the DragHud property, whose
 * setter moves the input handlers from the old HUD to the new one. The race code calls
 * InitController, PrepareCountdown, StartCountdown and StartRace in that order, and FixedTick on
 * every physics tick. FixedTick grades the current rpm against the launch target before the start
 * and against the shift target after it, and pushes rpm, speed, gear and track positions to the
 * HUD. Input handlers act on the car, record the tick of each gear shift, and end-of-race calls
 * set the flags that freeze input.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The player's side of a drag race: takes the HUD's input (accelerator, launch, gear, nitro),
/// grades the launch and the shifts against the optimal rpm and keeps the HUD up to date.
/// </summary>
public class DragPlayerController : MonoBehaviour {

	/// <summary>
	/// With a rev limiter of 8000 rpm, the launch target is 5600 rpm and the shift target is 7200
	/// rpm.
	/// </summary>
	private const float OPTIMAL_LAUNCH_RATIO = 0.7f;
	private const float OPTIMAL_SHIFT_RATIO = 0.9f;

	/// <summary>
	/// Widths of the graded band around each target, passed to the HUD and to the rpm grading.
	/// </summary>
	public float OptimalLaunchWidthInRpm = 600f;
	public float OptimalShiftWidthInRpm = 500f;

	public Action FirstAccelCallback;
	public Action onLaunch;
	public event Action OnOverRev;

	private DragHud dragHud;
	private CarRace car;
	private CarRace opponent;
	private float revLimiter;
	private bool accelPressed;
	private bool overRev;
	/// <summary>
	/// Ticks come from CurrentFixedTick, so FixedTick must have run before StartCountdown and
	/// StartRace for these to hold real values.
	/// </summary>
	private int startTick;
	private int raceStartTick;
	private bool finished;
	private readonly List<int> gearFrames = new List<int>();

	public float OptimalLaunchRpm { get; private set; }
	public float OptimalShiftRpm { get; private set; }
	public bool? CheatWin { get; private set; }
	public bool IsEnded { get; private set; }
	public bool EngineBlown { get; private set; }
	public bool PrematureEnded { get; private set; }
	public bool LaunchPressed { get; private set; }
	public bool RaceStarted { get; private set; }
	public bool PlayerFinished { get; set; }
	public Grade ShiftGrade { get; private set; }
	public Grade ShiftGradeOnLastGearShift { get; private set; }
	public int CurrentFixedTick { get; private set; }

	public DragHud DragHud {
		get { return dragHud; }
		// Unsubscribing from the old HUD before storing the new one means handlers are never
		// attached to two HUDs at once or twice to one.
		set {
			Subscribe(false);
			dragHud = value;
			Subscribe(true);
		}
	}

	public bool Finished {
		get { return finished; }
		set {
			finished = value;
			// Setting false only clears the flag; IsEnded and PlayerFinished stay as they were.
			if(value) {
				IsEnded = true;
				PlayerFinished = true;
				if(dragHud != null) {
					dragHud.PlayerFinished();
				}
			}
		}
	}

	/// <summary>
	/// Must come before PrepareCountdown, which shows OptimalLaunchRpm, and before FixedTick
	/// grading. A HUD assigned after this call does not get the gear count, distance or surface.
	/// </summary>
	public void InitController(CarRace car, float revLimiter, CarRace opponent, Distance distance, Surface surface) {
		this.car = car;
		this.opponent = opponent;
		this.revLimiter = revLimiter;
		OptimalLaunchRpm = revLimiter * OPTIMAL_LAUNCH_RATIO;
		OptimalShiftRpm = revLimiter * OPTIMAL_SHIFT_RATIO;
		if(dragHud != null) {
			dragHud.GearsCount = car.CarX.NumGears;
			dragHud.Distance = distance;
			dragHud.Surface = surface;
		}
	}

	public void PrepareCountdown() {
		if(dragHud != null) {
			dragHud.SetOptimalRpm(OptimalLaunchRpm, OptimalLaunchWidthInRpm);
			dragHud.LaunchEnabled = true;
		}
	}

	public void StartCountdown() {
		startTick = CurrentFixedTick;
		if(dragHud != null) {
			dragHud.StartCountdown();
		}
	}

	public void StartRace() {
		RaceStarted = true;
		raceStartTick = CurrentFixedTick;
		onLaunch.Fire();
		if(dragHud != null) {
			dragHud.RaceStarted = true;
			dragHud.StartRace();
			// From here on the HUD shows the shift target instead of the launch target.
			dragHud.SetOptimalRpm(OptimalShiftRpm, OptimalShiftWidthInRpm);
		}
	}

	public void FixedTick(int tick) {
		CurrentFixedTick = tick;
		if(car == null) {
			return;
		}
		float rpm = car.Rpm;
		float optimal = RaceStarted ? OptimalShiftRpm : OptimalLaunchRpm;
		float width = RaceStarted ? OptimalShiftWidthInRpm : OptimalLaunchWidthInRpm;
		// ShiftGrade is refreshed every tick, and Gear stores the value it held at the moment of
		// the shift.
		ShiftGrade = StatisticsUtils.CalculateRpmGrade(rpm, optimal, width);
		// Edge-triggered: OnOverRev fires only on the tick rpm first reaches the limiter, and
		// again only after rpm has dropped below it. A limiter of 0 or less never counts as
		// over-rev.
		bool nowOverRev = revLimiter > 0 && rpm >= revLimiter;
		if(nowOverRev && !overRev) {
			OnOverRev.Fire();
		}
		overRev = nowOverRev;
		if(dragHud != null) {
			dragHud.SetRpm(rpm);
			// For imperial units, km/h is divided by the km/h in one mph.
			dragHud.SetSpeed(Options.IsMetric ? car.SpeedKMH : (float)(car.SpeedKMH / CarCalculator.MPHtoKMH(1)));
			dragHud.Gear = car.Gear;
			if(opponent != null) {
				dragHud.OpponentPathPosition = opponent.TrackPosition;
			}
			dragHud.PlayerPathPosition = car.TrackPosition;
		}
	}

	public void UpdateRaceTimer(float time) {
		if(dragHud != null) {
			dragHud.SetRaceTime(time);
		}
	}

	public void UpdateReactionTimer(float time) {
		if(dragHud != null) {
			dragHud.ReactionTime = time;
		}
	}

	public void OnEngineShutdown() {
		IsEnded = true;
		PrematureEnded = true;
		if(dragHud != null) {
			dragHud.EngineStalled();
		}
	}

	/// <summary>
	/// A launch before the green light of a reaction start.
	/// </summary>
	public void Disqualify() {
		IsEnded = true;
		PrematureEnded = true;
		if(dragHud != null) {
			dragHud.Disqualify();
		}
	}

	public void BlowEngine() {
		EngineBlown = true;
		IsEnded = true;
		PrematureEnded = true;
		if(dragHud != null) {
			dragHud.EngineBlown();
		}
	}

	/// <summary>
	/// The gear tick list is copied, so shifts made after this call do not change the returned
	/// details.
	/// </summary>
	public RaceDetails GetRaceDetails() {
		return new RaceDetails {
			StartTick = startTick,
			RaceStartTick = raceStartTick,
			GearFrames = new List<int>(gearFrames),
		};
	}

	private void Subscribe(bool on) {
		if(dragHud == null) {
			return;
		}
		if(on) {
			dragHud.OnAcceleratorDown += AcceleratorDown;
			dragHud.OnAcceleratorUp += AcceleratorUp;
			dragHud.OnLaunch += Launch;
			dragHud.OnGear += Gear;
			dragHud.OnNitro += Nitro;
			dragHud.OnCheat += Cheat;
		} else {
			dragHud.OnAcceleratorDown -= AcceleratorDown;
			dragHud.OnAcceleratorUp -= AcceleratorUp;
			dragHud.OnLaunch -= Launch;
			dragHud.OnGear -= Gear;
			dragHud.OnNitro -= Nitro;
			dragHud.OnCheat -= Cheat;
		}
	}

	private void AcceleratorDown() {
		// Input is ignored once the race has ended, by finish, stall, disqualification or a blown
		// engine.
		if(IsEnded || car == null) {
			return;
		}
		if(!accelPressed) {
			accelPressed = true;
			// The callback is cleared before it runs, so it fires at most once, even if it causes
			// another accelerator press.
			var callback = FirstAccelCallback;
			FirstAccelCallback = null;
			callback.Fire();
		}
		car.Accelerate = 1;
		car.PressAccelerator(true);
	}

	private void AcceleratorUp() {
		if(car != null) {
			car.Accelerate = 0;
			car.PressAccelerator(false);
		}
	}

	private void Launch() {
		LaunchPressed = true;
	}

	private void Gear() {
		// Shifts before the start or after the end are not recorded and do not change gear.
		if(!RaceStarted || IsEnded || car == null) {
			return;
		}
		ShiftGradeOnLastGearShift = ShiftGrade;
		gearFrames.Add(CurrentFixedTick);
		var statistics = GetComponent<FullPlayerStatistics>();
		if(statistics != null) {
			statistics.AddGearShift(ShiftGrade, CurrentFixedTick);
		}
		car.GearUp();
	}

	private void Nitro() {
		if(RaceStarted && !IsEnded && car != null) {
			car.ApplyNitro(true);
		}
	}

	private void Cheat() {
		CheatWin = true;
	}
}
