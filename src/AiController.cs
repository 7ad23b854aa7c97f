using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Drives the race car it is added to, tick by tick, from recorded race details or from
/// launch and shift points.
/// </summary>
public abstract class AiController : MonoBehaviour {

	protected CarRace Car;
	protected RaceDetails RaceDetails;
	/// <summary>
	/// Launch rpm first, then the shift points for each gear.
	/// </summary>
	protected float[] ShiftRpms;
	protected float LaunchWidthInRpm;
	protected Distance Distance;

	protected virtual void Awake() {
		Car = GetComponent<CarRace>();
	}

	/// <summary>
	/// Replays a recorded race: its start and gear shift ticks.
	/// </summary>
	public virtual void SetRaceData(RaceDetails details) {
		RaceDetails = details;
		if(details != null) {
			Distance = details.Distance;
		}
	}

	public virtual void SetRaceData(float[] shiftRpms, float launchWidthInRpm, Distance distance) {
		ShiftRpms = shiftRpms;
		LaunchWidthInRpm = launchWidthInRpm;
		Distance = distance;
	}

	/// <summary>
	/// Called on each physics tick before the simulation step.
	/// </summary>
	public abstract void FixedTick(int tick);
}
