using System.Collections.Generic;

/// <summary>
/// Statistics of the player's own car: besides the common ones, how the launch and each gear
/// shift were graded, wheel slip, engine failures and the race outcome.
/// </summary>
public class FullPlayerStatistics : FullStatistics {

	private readonly List<SwitchData> switchDataList = new List<SwitchData>();

	public List<SwitchData> SwitchDataList { get { return switchDataList; } }
	public int TotalSlipTicks { get; private set; }
	public bool EngineBlown { get; set; }
	public bool EngineStalled { get; set; }
	public float ReactionTime { get; set; }
	public bool Winner { get; set; }
	public bool Draw { get; set; }

	protected override void Init(CarRace car, EVTELIX.PlayerCars.PlayerCar playerCar, string name) {
		base.Init(car, playerCar, name);
		switchDataList.Clear();
		TotalSlipTicks = 0;
		EngineBlown = EngineStalled = Winner = Draw = false;
		ReactionTime = 0;
	}

	public override void CarStart(float trackLength, float rpm, float optimalLaunchRpm, float optimalLaunchWidthInRpm) {
		base.CarStart(trackLength, rpm, optimalLaunchRpm, optimalLaunchWidthInRpm);
		switchDataList.Add(new SwitchData(SwitchType.START, RaceStartGrade, 0));
	}

	public void AddGearShift(Grade grade, int tick) {
		switchDataList.Add(new SwitchData(SwitchType.GEAR, grade, tick));
	}

	public void AddSlipTick() {
		TotalSlipTicks++;
	}
}
