using UnityEngine;

public static class StatisticsUtils {

	private const float OPTIMAL_LAUNCH_SPREAD = 0.01f;

	/// <summary>
	/// PERFECT inside the optimal window, GOOD within twice its width, otherwise EARLY below
	/// and OVERREV above it.
	/// </summary>
	public static Grade CalculateRpmGrade(float rpm, float optimalRpm, float optimalWidthInRpm) {
		float delta = rpm - optimalRpm;
		float half = Mathf.Abs(optimalWidthInRpm) / 2f;
		if(Mathf.Abs(delta) <= half) {
			return Grade.PERFECT;
		}
		if(Mathf.Abs(delta) <= half * 2f) {
			return Grade.GOOD;
		}
		return delta < 0 ? Grade.EARLY : Grade.OVERREV;
	}

	public static float MinOptimalLaunchRpm(float optimalLaunchRpm) {
		return optimalLaunchRpm * (1f - OPTIMAL_LAUNCH_SPREAD);
	}

	public static float MaxOptimalLaunchRpm(float optimalLaunchRpm) {
		return optimalLaunchRpm * (1f + OPTIMAL_LAUNCH_SPREAD);
	}
}
