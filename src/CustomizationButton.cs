/// <summary>
/// Names the customization buttons: rims, decals, stock paint, custom paint and custom parts.
/// </summary>
public enum CustomizationButton
{
    Rims,
    Decals,
    StockPaint,
    CustomPaint,
    CustomParts,
}
