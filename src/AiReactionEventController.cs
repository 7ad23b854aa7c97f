using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Replays a recorded reaction-start race: the opponent launches on its recorded tick, which is
/// its reaction after the green light, and never before the light.
/// </summary>
public class AiReactionEventController : AiEventController {

	public int LaunchTick { get; private set; }

	public override void SetRaceData(RaceDetails details) {
		base.SetRaceData(details);
		if(details != null && details.__isset.raceStartTick) {
			startTick = Mathf.Max(startTick, details.RaceStartTick);
		}
		LaunchTick = startTick;
	}
}
