using UnityEngine;

/// <summary>
/// Sounds at the end of a drag race: the crowd when a car crosses the line, a groan when the
/// player's engine stalls.
/// </summary>
public class FinishSound : MonoBehaviour {

	[SerializeField] private AudioSource finishSource;
	[SerializeField] private AudioSource stallSource;

	private bool playerFinished;

	public void Init() {
		playerFinished = false;
	}

	public void OnCarFinish(CarBase car) {
		if(car.IsOpponent || playerFinished) {
			return;
		}
		playerFinished = true;
		if(finishSource != null && Options.IsSoundEnabled) {
			finishSource.Play();
		}
	}

	public void OnEngineStalled() {
		if(stallSource != null && Options.IsSoundEnabled) {
			stallSource.Play();
		}
	}
}
