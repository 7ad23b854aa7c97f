using UnityEngine;

/// <summary>
/// What start smoke reads from a wheel: how much it smokes (0 to 1) and where the smoke flies.
/// </summary>
public interface IWheelDataForSmoke
{
	float Smoke { get; }
	Vector3 SmokeVelocity { get; }
}
