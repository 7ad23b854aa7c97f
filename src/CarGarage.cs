using System.Linq;
using UnityEngine;

/// <summary>
/// A car shown in the garage: kinematic on its podium until physics is enabled for a test drive.
/// </summary>
public class CarGarage : CarBase
{
	public float Starter
	{
		get { return CarX.Starter; }
		set { CarX.Starter = value; }
	}

	public void EnablePhysics(bool enable)
	{
		Rigidbody.isKinematic = !enable;
		CarX.enabled = enable;
	}

	public bool CanInstallRims()
	{
		return Geometry.Wheels.All(w => w.HasCustomizableRim);
	}

	protected override void InitGeometry(GameObject physics, bool lazyLoading)
	{
		base.InitGeometry(physics, lazyLoading);
		Geometry.SetGarageEnvironment();
	}
}
