using System;

public static class FloatExtensions
{
    public static float Abs(this float value)
    {
        return Math.Abs(value);
    }

    // A float to the server's fixed-point value, e.g. 12.345 gives 12345.
    public static int ToFixedFloat(this float value)
    {
        return MathfUtils.ToServerValue(value);
    }
}
