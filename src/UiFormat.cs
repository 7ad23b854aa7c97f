/*
 * Shared text glyphs, a number format string and colours used when labelling currencies and values
 * in UI text.
 */
using UnityEngine;

public static class UiFormat
{
	public const string CASH_ICON = "~";
	public const string GOLD_ICON = "№";
	public const string CPR_ICON = "^";
	public const string TIMER_ICON = "³";
	/// <summary>
	/// Wraps the CPR glyph in a rich-text color tag, so the tint shows only in text with rich text
	/// enabled.
	/// </summary>
	public const string CPR_ICON_COLORED = "<color=#F65C01FF>^</color>";
	/// <summary>
	/// Formats a number with group separators and no decimals.
	/// </summary>
	public const string PRICE_FORMAT = "{0:n0}";
	public const string ARROW_UP = "{";
	public const string ARROW_DOWN = "}";
	public const string SEASON_POINT_ICON = "ª";
	public const string DRIFT_POINT_ICON = "¬";

	public static readonly Color CPR_COLOR = new Color(1f, 0.5803922f, 0f);
	public static readonly Color GOLD_COLOR = new Color(0.98039216f, 0.7490196f, 0.003921569f);
	public static readonly Color CASH_COLOR = Color.white;

	public static readonly Color BP_ABSOLUTE_COLOR = Color.white;
	public static readonly Color BP_RELATIVE_COLOR = new Color(0f, 1f, 0.7490196f);
}
