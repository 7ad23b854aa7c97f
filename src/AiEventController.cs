using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Replays a recorded race on its car: the accelerator as pressed during preparation, the launch
/// on the recorded start tick and each gear shift on its recorded tick.
/// </summary>
public class AiEventController : AiController {

	private HashSet<int> gearTicks = new HashSet<int>();
	protected int startTick = DragRace.START_TICK;
	private bool started;
	private bool acceleratorPressed;

	public override void SetRaceData(RaceDetails details) {
		base.SetRaceData(details);
		gearTicks.Clear();
		if(details == null) {
			return;
		}
		if(details.__isset.startTick) {
			startTick = details.StartTick;
		}
		if(details.GearFrames != null) {
			gearTicks.UnionWith(details.GearFrames);
		}
	}

	public override void FixedTick(int tick) {
		if(RaceDetails == null || Car == null) {
			return;
		}
		if(!started) {
			if(tick >= startTick) {
				started = true;
				Car.StartAcceleration();
			} else {
				SetAccelerator(IsPreparationPressed(tick));
			}
			return;
		}
		if(gearTicks.Contains(tick)) {
			Car.GearUp();
		}
	}

	// Preparation frames map the tick the accelerator went down to the tick it came up.
	private bool IsPreparationPressed(int tick) {
		if(RaceDetails.PreparationFrames == null) {
			return false;
		}
		foreach(var frame in RaceDetails.PreparationFrames) {
			if(tick >= frame.Key && tick < frame.Value) {
				return true;
			}
		}
		return false;
	}

	private void SetAccelerator(bool pressed) {
		if(pressed == acceleratorPressed) {
			return;
		}
		acceleratorPressed = pressed;
		Car.Accelerate = pressed ? 1 : 0;
		Car.PressAccelerator(pressed);
	}
}
