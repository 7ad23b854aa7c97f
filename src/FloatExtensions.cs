using System;

public static class FloatExtensions
{
    public static float Abs(this float value)
    {
        return Math.Abs(value);
    }
}
