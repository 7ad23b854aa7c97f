using UnityEngine;

/// <summary>
/// Shakes the car body while the engine runs: hardest at standstill, fading out by SETTLE_SPEED
/// km/h, and stronger with revs.
/// </summary>
public class CarShaker : MonoBehaviour
{
	private const float AMPLITUDE = 0.004f;
	private const float SETTLE_SPEED = 30f;
	private const float REV_SCALE = 8000f;

	private CarRace car;
	private Transform body;
	private Vector3 bodyPosition;

	private void Start()
	{
		car = GetComponent<CarRace>();
		body = car.Geometry.BodyLocator;
		bodyPosition = body.localPosition;
	}

	private void LateUpdate()
	{
		if (!car.IsEngineWorks())
		{
			body.localPosition = bodyPosition;
			return;
		}
		var strength = AMPLITUDE * Mathf.Clamp01(1f - car.SpeedKMH / SETTLE_SPEED) * (0.5f + Mathf.Clamp01(car.Rpm / REV_SCALE));
		body.localPosition = bodyPosition + Vector3.up * (strength * Random.Range(-1f, 1f));
	}

	private void OnDisable()
	{
		if (body != null)
			body.localPosition = bodyPosition;
	}
}
