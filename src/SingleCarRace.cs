/// <summary>
/// Drag race with the player's car alone on the track.
/// </summary>
public abstract class SingleCarRace : DragRace {

	protected void InitFinish(CarRace car) {
		InitFinish(car, null);
	}
}
