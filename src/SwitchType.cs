/// <summary>
/// Kinds of switch a SwitchData records: a start or a gear switch.
/// </summary>
public enum SwitchType
{
	START,
	GEAR,
}
