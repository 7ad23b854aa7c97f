/// <summary>
/// The kinds of car customization action, from paint and decals to underglow.
/// </summary>
public enum ActionType
{
    CustomPaint,
    Decals,
    Rims,
    StockPaint,
    Tint,
    CustomParts,
    Underglow
}
