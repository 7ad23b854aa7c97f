/*
 * Smooths the rpm shown on a tachometer for auto-clutch cars, easing toward the engine's rpm with
 * a catch-up rate that grows each frame and resets on every shift; at or above the red line, the
 * raw rpm is shown.
 */
using UnityEngine;
using CX = CarX;

public class CarRpmInterpolator : MonoBehaviour
{
	private CX.Car car;
	public float RPM { get; private set; }
	private float currentSpeed;

	public float RedLineRpm { get; set; }

	[SerializeField]    
	private float _speed = 10;

	public float TahometerRPM
	{
		get
		{
			float rpmFromCar = car.Rpm;
			return rpmFromCar < RedLineRpm ? RPM : rpmFromCar;
		}
	}

	#region MonoBehavior

	void Start()
	{
		car = GetComponent<CX.Car>();
		RPM = car.EngineIdleRpm;
		currentSpeed = _speed;
	}

	void Update()
	{
		if (car == null)
		{
			return;
		}

		if (!car.AutoClutch)
		{
			RPM = car.Rpm;
			return;
		}

		if (car.IsShifting)
		{
			currentSpeed = _speed;
		}

		// For example, a rate of 10 at 0.016 s per frame closes 16% of the gap; once the step
		// reaches 1, the rpm snaps to the engine's value.
		var delta = currentSpeed * Time.deltaTime;
		if (delta < 1f)
		{
			RPM += (car.Rpm - RPM) * delta;
			currentSpeed += 0.2f;
		}
		else
		{
			RPM += (car.Rpm - RPM);
		}
	}

	#endregion
}
