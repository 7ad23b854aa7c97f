using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Slows time down while the cars cross the line side by side, then reports the effect over.
/// </summary>
public class PhotoFinishTracker : MonoBehaviour {

	[SerializeField] private float slowTimeScale = 0.2f;
	[SerializeField] private float effectDuration = 1f;

	public Action OnEffectOver;

	private bool played;

	private void OnTriggerEnter(Collider other) {
		var car = other.GetComponentInParent<CarBase>();
		var env = FindObjectOfType<DragRaceEnvironment>();
		if(played || car == null || car.IsOpponent || env == null || !env.IsPhotoFinish) {
			return;
		}
		played = true;
		StartCoroutine(PlayEffect());
	}

	private IEnumerator PlayEffect() {
		Time.timeScale = slowTimeScale;
		yield return new WaitForSecondsRealtime(effectDuration);
		Time.timeScale = 1f;
		OnEffectOver.Fire();
	}
}
