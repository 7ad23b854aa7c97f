/// <summary>
/// Drag race with the player's car alone on the track.
/// </summary>
public abstract class SingleCarRace : DragRace {

	/// <summary>
	/// Called as the player's interaction starts, when the HUD comes up, as the two-car races show theirs.
	/// </summary>
	protected void InitFinish(CarRace car) {
		hud.Show();
		InitFinish(car, null);
	}
}
