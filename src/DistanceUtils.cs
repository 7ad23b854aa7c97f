using EVTELIX.Network.Thrift.Model;

public static class DistanceUtils {

	/// <summary>
	/// The three intermediate distances shown for a race of the given length.
	/// </summary>
	public static Distance[] GetSubDistancesByDistance(Distance distance) {
		switch(distance) {
		case Distance.DISTANCE_1_8:
			return new[] { Distance.DISTANCE_165FT, Distance.DISTANCE_330FT, Distance.DISTANCE_1_8 };
		case Distance.DISTANCE_1_2:
			return new[] { Distance.DISTANCE_1_8, Distance.DISTANCE_1_4, Distance.DISTANCE_1_2 };
		case Distance.DISTANCE_1:
			return new[] { Distance.DISTANCE_1_4, Distance.DISTANCE_1_2, Distance.DISTANCE_1 };
		default:
			return new[] { Distance.DISTANCE_330FT, Distance.DISTANCE_1_8, Distance.DISTANCE_1000FT };
		}
	}
}
