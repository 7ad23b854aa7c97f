/*
 * Race that passes each finish to a callback, with the time for opponents only, before the normal
 * finish handling.
 */
using System;
using EVTELIX;
using UnityEngine;

public class ValidatePhysicsRace : GameEventRace {
	public Action<float> opponentFinished;
	public Action onPlayerFinished;

	protected override void ReportFinish(CarBase finishCar, float time)
	{
		if (finishCar.IsOpponent)
		{
			opponentFinished.Fire(time);
		}
		else
		{
			onPlayerFinished.Fire();
		}

		base.ReportFinish(finishCar, time);
	}
}
