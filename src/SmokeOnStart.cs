/*
 * InitSmokeOnStart captures each particle system's emission module and its starting
 * rate-over-distance. Update then scales those rates every frame by the wheel's smoke amount,
 * clamped to 0..1, and turns the object to face the smoke velocity. Nothing runs until Init has
 * been called.
 */
using UnityEngine;

/// <summary>
/// Tyre smoke at a driven wheel: emission follows the wheel's smoke amount and the effect points
/// where the smoke flies.
/// </summary>
public class SmokeOnStart : MonoBehaviour
{
	[SerializeField] private ParticleSystem[] particleSystems;

	private IWheelDataForSmoke wheelData;
	private ParticleSystem.EmissionModule[] emissionModules;
	private float[] startEmissionRates;

	public void InitSmokeOnStart(IWheelDataForSmoke wheelData)
	{
		this.wheelData = wheelData;
		if (particleSystems == null || particleSystems.Length == 0)
			particleSystems = GetComponentsInChildren<ParticleSystem>();
		emissionModules = new ParticleSystem.EmissionModule[particleSystems.Length];
		startEmissionRates = new float[particleSystems.Length];
		for (var i = 0; i < particleSystems.Length; i++)
		{
			emissionModules[i] = particleSystems[i].emission;
			// Only the constant of rateOverDistance is read, as the full-strength rate that the
			// smoke amount scales; smoke 0.5 halves it.
			startEmissionRates[i] = emissionModules[i].rateOverDistance.constant;
		}
	}

	private void Update()
	{
		if (wheelData == null)
			return;

		var velocity = wheelData.SmokeVelocity;
		// A zero velocity leaves the facing unchanged, since it gives no direction.
		if (velocity != Vector3.zero)
			transform.forward = velocity;

		var smoke = Mathf.Clamp01(wheelData.Smoke);
		for (var i = 0; i < emissionModules.Length; i++)
			emissionModules[i].rateOverDistance = startEmissionRates[i] * smoke;
	}
}
