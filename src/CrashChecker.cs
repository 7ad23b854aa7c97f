using System;
using UnityEngine;

/// <summary>
/// Reports the player's car running into the collider on this object (the finish barrier).
/// </summary>
public class CrashChecker : MonoBehaviour {

	public Action onCrash;

	private void OnTriggerEnter(Collider other) {
		var car = other.GetComponentInParent<CarBase>();
		if(car == null || car.IsOpponent) {
			return;
		}
		onCrash.Fire();
	}
}
