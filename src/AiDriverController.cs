/// <summary>
/// Drives its car from launch and shift points: it holds the revs at the launch rpm while the
/// lights count down, launches on the start tick and shifts up as the rpm reaches each gear's
/// shift point.
/// </summary>
public class AiDriverController : AiController {

	private bool started;

	public override void FixedTick(int tick) {
		if(ShiftRpms == null || Car == null) {
			return;
		}
		if(!started) {
			if(tick >= DragRace.START_TICK) {
				started = true;
				Car.StartAcceleration();
			} else if(tick >= DragRace.PRECOUNTDOWN_TICKS) {
				Car.Accelerate = Car.Rpm < ShiftRpms[0] ? 1 : 0;
			}
			return;
		}
		// ShiftRpms[gear] is the point to leave that gear, so the last gear has none.
		if(Car.Gear < ShiftRpms.Length && Car.Rpm >= ShiftRpms[Car.Gear]) {
			Car.GearUp();
		}
	}
}
