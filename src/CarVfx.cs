/*
 * Turns the car's exhaust effects on for a short time after some gear shifts. It subscribes to the
 * race car's gear-up event, starts a timer on a random hit, and Update switches the effects off
 * again once the timer runs out; StopEffects ends them at once.
 */
using UnityEngine;

/// <summary>
/// Exhaust effects of a car: on a gear shift the exhaust fires with ExhaustFireProbability
/// for a moment.
/// </summary>
public class CarVfx : MonoBehaviour
{
	private const float FIRE_TIME = 0.3f;

	private CarBase car;
	private float fireTimeLeft;

	public float ExhaustFireProbability { get; set; }

	private void Awake()
	{
		ExhaustFireProbability = 0.3f;
		car = GetComponent<CarBase>();
	}

	private void Start()
	{
		// Only race cars raise gear-up events; other kinds of car never get exhaust fire.
		var race = car as CarRace;
		if (race != null)
			race.OnGearUp += OnGearUp;
	}

	private void OnDestroy()
	{
		var race = car as CarRace;
		if (race != null)
			race.OnGearUp -= OnGearUp;
	}

	private void OnGearUp()
	{
		// Random.value lies in [0, 1], so a probability of 0.3 fires on about 30% of shifts and 0
		// never fires.
		if (Random.value >= ExhaustFireProbability)
			return;
		fireTimeLeft = FIRE_TIME;
		SetExhaustFire(true);
	}

	private void Update()
	{
		// Counts down only while a fire is active and turns it off on the frame the timer reaches
		// zero.
		if (fireTimeLeft <= 0f)
			return;
		fireTimeLeft -= Time.deltaTime;
		if (fireTimeLeft <= 0f)
			SetExhaustFire(false);
	}

	private void SetExhaustFire(bool active)
	{
		if (car == null || car.Geometry == null)
			return;
		foreach (var locator in car.Geometry.ExhaustFxLocators)
		{
			// Every direct child of each exhaust locator is treated as an effect to toggle.
			foreach (Transform fx in locator)
				fx.gameObject.SetActive(active);
		}
	}

	public void StopEffects()
	{
		fireTimeLeft = 0f;
		SetExhaustFire(false);
	}
}
