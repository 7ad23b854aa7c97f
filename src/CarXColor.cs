// Colours as 0xRRGGBB ints, the form the model keeps (see ColorExtensions.ColorToInt).
public static class CarXColor
{
    public const int Green = 0x00FF00;
}
