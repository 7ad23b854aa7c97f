/// <summary>
/// Quality of a launch or a gear shift by its rpm; values above 0 map to Quality shifted down by one.
/// </summary>
public enum Grade
{
	EARLY,
	OVERREV,
	GOOD,
	PERFECT,
}
