using System;
using UnityEngine;

/// <summary>
/// Checks on each physics tick whether the cars have covered the race distance and reports
/// each car once, with its time measured from the start tick.
/// </summary>
public class FinishCheckerOnTick : MonoBehaviour {

	/// <summary>
	/// Race distance in meters.
	/// </summary>
	public float distance;

	private CarRace playerCar;
	private CarRace opponentCar;
	private Action<CarBase, float> onFinish;
	private bool endRace;

	public bool PlayerCarFinished { get; private set; }
	public bool OpponentCarFinished { get; private set; }

	public void Init(CarRace playerCar, CarRace opponentCar, Action<CarBase, float> onFinish) {
		this.playerCar = playerCar;
		this.opponentCar = opponentCar;
		this.onFinish = onFinish;
		PlayerCarFinished = false;
		OpponentCarFinished = opponentCar == null;
	}

	public void SetEndRace(bool endRace) {
		this.endRace = endRace;
	}

	public bool AllCarsFinished() {
		return endRace || PlayerCarFinished && OpponentCarFinished;
	}

	public void FixedTick(int ticksFromStart) {
		if(endRace || ticksFromStart <= 0) {
			return;
		}
		float time = ticksFromStart * Time.fixedDeltaTime;
		if(!PlayerCarFinished && HasFinished(playerCar)) {
			PlayerCarFinished = true;
			Report(playerCar, time);
		}
		if(!OpponentCarFinished && HasFinished(opponentCar)) {
			OpponentCarFinished = true;
			Report(opponentCar, time);
		}
	}

	private bool HasFinished(CarRace car) {
		return car != null && car.TrackPosition >= distance;
	}

	private void Report(CarBase car, float time) {
		if(onFinish != null) {
			onFinish(car, time);
		}
	}
}
