using UnityEngine;

public static class ColorExtensions
{
    // To 0xRRGGBB; alpha is not kept.
    public static int ColorToInt(this Color color)
    {
        Color32 c = color;
        return (c.r << 16) | (c.g << 8) | c.b;
    }
}
