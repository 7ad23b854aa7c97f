/*
 * Small int extensions: clamping, a sign test, km/h to mph, server fixed-point decoding and colour
 * unpacking.
 */
using System;
using UnityEngine;

public static class IntExtensions
{
    public static int Clamp(this int value, int min, int max)
    {
        return value < min ? min : value > max ? max : value;
    }

    public static bool IsPositive(this int value)
    {
        return value > 0;
    }

    // A server fixed-point value to a float, e.g. 12345 gives 12.345.
    public static float FromFixedFloat(this int value)
    {
        return MathfUtils.FromServerValue(value);
    }

    public static int KMHtoMPH(this int kmh)
    {
        // Halves round away from zero, e.g. 100 km/h gives 62 mph.
        return (int)Math.Round(kmh / 1.609344, MidpointRounding.AwayFromZero);
    }

    // 0xRRGGBB, opaque.
    public static Color IntToColor(this int value)
    {
        Color color = ToColor(value);
        // Forces full opacity, since the top byte of a plain 0xRRGGBB value is 0.
        color.a = 1f;
        return color;
    }

    // 0xAARRGGBB.
    public static Color ToColor(this int value)
    {
        // Each byte is cut from its own bit range, and the top byte becomes alpha.
        return new Color32((byte)(value >> 16), (byte)(value >> 8), (byte)value, (byte)(value >> 24));
    }
}
