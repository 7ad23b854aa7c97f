using UnityEngine;

using CX = CarX;

/// <summary>
/// Car of a drag race: after a gear shift the throttle climbs back to full, traction control
/// eases it while the driven wheels skid, and nitro runs out after its duration.
/// </summary>
public class CarDragRace : CarRace
{
	/// <summary>
	/// Throttle regained per physics tick after a shift.
	/// </summary>
	private const double ACCEL_RECOVERY_PER_TICK = 0.05;
	private const float TC_SKID_THRESHOLD = 0.5f;
	private const double TC_ACCEL = 0.8;

	private Vector3 startPosition;
	private float nitroTimeLeft;

	public override float TrackPosition
	{
		get { return transform.position.x - startPosition.x; }
	}

	public override void SetStartPosition(Vector3 pos)
	{
		base.SetStartPosition(pos);
		startPosition = pos;
	}

	public override void ApplyNitro(bool start)
	{
		nitroTimeLeft = start ? NitroDuration : 0f;
		base.ApplyNitro(start);
	}

	public override void UpdateAccelarationAndTractionControl(int fixedTick)
	{
		if (NoEngineShutdown && !CarX.IsEngineWorks)
			CarX.StartEngine();
		if (IsNitroActive)
		{
			nitroTimeLeft -= Time.fixedDeltaTime;
			if (nitroTimeLeft <= 0f)
				ApplyNitro(false);
		}
		if (ManualAccel || Accelerate <= 0)
			return;
		var front = IsForwardGearType;
		var skid = Mathf.Max(GetSkidVolume(front ? CX.WheelIndex.Front1 : CX.WheelIndex.Rear1),
			GetSkidVolume(front ? CX.WheelIndex.Front2 : CX.WheelIndex.Rear2));
		IsUsingTc = skid > TC_SKID_THRESHOLD;
		var target = IsUsingTc ? TC_ACCEL : 1.0;
		Accelerate = Accelerate < target ? System.Math.Min(target, Accelerate + ACCEL_RECOVERY_PER_TICK) : target;
	}
}
