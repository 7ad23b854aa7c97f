using UnityEngine;

/// <summary>
/// How one category of the upgrade categories screen is laid out: where its part sits on the car,
/// whether it is locked, and whether it plays its unlock animation.
/// </summary>
public class UpgradeCategorySetup
{
	public Vector3 carPartPos;
	public bool isLocked;
	public bool unlockAnimation;
}
