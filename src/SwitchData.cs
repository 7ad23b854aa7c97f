/// <summary>
/// Immutable record of a switch: its type, its grade and its tick, set once in the constructor.
/// </summary>
public class SwitchData {

	public SwitchType Type { get; private set; }
	public Grade Grade { get; private set; }
	public int Tick { get; private set; }

	public SwitchData(SwitchType type, Grade grade, int tick) {
		Type = type;
		Grade = grade;
		Tick = tick;
	}
}
