/*
 * Gives the length in metres of each drag race Distance value, using a statute mile and an
 * international foot.
 */
using EVTELIX.Network.Thrift.Model;

public static class DistanceExtensions {

	private const float MILE = 1609.344f;
	private const float FOOT = 0.3048f;

	/// <summary>
	/// Length of the distance in meters.
	/// </summary>
	public static float ToValue(this Distance distance) {
		// For example 1/8 mile is 1609.344 / 8 = 201.168 m, and 165 ft is 165 × 0.3048 = 50.292 m.
		switch(distance) {
		case Distance.DISTANCE_1_8: return MILE / 8f;
		case Distance.DISTANCE_1_4: return MILE / 4f;
		case Distance.DISTANCE_1_2: return MILE / 2f;
		case Distance.DISTANCE_1: return MILE;
		case Distance.DISTANCE_165FT: return 165 * FOOT;
		case Distance.DISTANCE_330FT: return 330 * FOOT;
		case Distance.DISTANCE_1000FT: return 1000 * FOOT;
		// Any other value gives 0 m.
		default: return 0f;
		}
	}
}
