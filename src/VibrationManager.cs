/*
 * Vibrates the device when haptics are enabled, and records the time so that VibratePeriodically
 * fires again only once MathfUtils.Delta from that time exceeds 0.2 seconds.
 */
using UnityEngine;

public class VibrationManager
{
	private const float VIBRATE_PERIOD = .2f;

	private float lastVibrateTime;

	public void Vibrate()
	{
		if (!Options.IsHapticsEnabled) return;
		lastVibrateTime = Time.realtimeSinceStartup;
		Handheld.Vibrate();
	}

	public void VibratePeriodically()
	{
		if (MathfUtils.Delta(lastVibrateTime, Time.realtimeSinceStartup) > VIBRATE_PERIOD)
			Vibrate();
	}
}
