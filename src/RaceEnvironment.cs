using UnityEngine;

/// <summary>
/// Scene root of a race track: its main camera with the screen fade, and the player's car.
/// </summary>
public class RaceEnvironment : MonoBehaviour
{
	public Camera mainCamera;

	public CarRace PlayerCar { get; set; }

	public ScreenFade ScreenFade
	{
		get { return mainCamera != null ? mainCamera.GetComponent<ScreenFade>() : null; }
	}
}
