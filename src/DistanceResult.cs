/// <summary>
/// The time at which a car passed one of the race's distances.
/// </summary>
public class DistanceResult {

	public float Time { get; private set; }

	public DistanceResult(float time) {
		Time = time;
	}
}
