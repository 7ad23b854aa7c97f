using UnityEngine;

/// <summary>
/// Scene root of a drift track: the race environment with its chase camera, which stays off until
/// the intro is over.
/// </summary>
public class DriftRaceEnvironment : RaceEnvironment
{
	[SerializeField]
	private DriftCameraController cameraController;

	public DriftCameraController CameraController
	{
		get { return cameraController; }
	}

	public void Init(CarDriftRace car)
	{
		PlayerCar = car;
		cameraController.Init(car.transform);
		cameraController.enabled = false;
	}
}
