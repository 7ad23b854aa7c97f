/*
 * Float helpers for epsilon comparison, zero tests on floats and vectors, angle normalization, and
 * conversion between floats and the server's fixed-point ints using the shared precision constant.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public static class MathfUtils
{
    /// <summary>
    /// Absolute tolerance shared by the zero and equality tests.
    /// </summary>
    public const float EPSILON = 0.0001f;

    public static float Delta(float a, float b)
    {
        return Math.Abs(a - b);
    }

    public static bool EqualsByEpsilon(this float a, float b)
    {
        return EqualsByCustomEpsilon(a, b, EPSILON);
    }

    public static bool EqualsByCustomEpsilon(float a, float b, float epsilon)
    {
        // Inclusive, so a difference exactly equal to epsilon still counts as equal.
        return Math.Abs(a - b) <= epsilon;
    }

    public static bool IsZero(float value)
    {
        return EqualsByEpsilon(value, 0f);
    }

    public static bool IsZero(this Vector2 value)
    {
        return IsZero(value.x) && IsZero(value.y);
    }

    public static Vector2 Abs(this Vector2 value)
    {
        return new Vector2(Math.Abs(value.x), Math.Abs(value.y));
    }

    public static bool IsZero(Vector4 value)
    {
        return IsZero(value.x) && IsZero(value.y) && IsZero(value.z) && IsZero(value.w);
    }

    public static int ToServerValue(float value)
    {
        // Multiplies in double before rounding; halves round away from zero.
        return (int)Math.Round((double)value * network_commonConstants.FIXED_FLOAT_PRECISION, MidpointRounding.AwayFromZero);
    }

    public static float FromServerValue(int value)
    {
        // Divides in double before narrowing to float.
        return (float)((double)value / network_commonConstants.FIXED_FLOAT_PRECISION);
    }

    public static float FromPercent100(float percent)
    {
        return percent / 100f;
    }

    // Where value lies between min and max, from 0 to 1.
    public static float ToPercent(float value, float min, float max)
    {
        // Clamped, so values outside the range give 0 or 1; e.g. 15 between 10 and 20 gives 0.5.
        return Mathf.InverseLerp(min, max, value);
    }

    // To [0, 360).
    public static float NormalizeAngle360(float angle)
    {
        // The C# remainder keeps the sign, e.g. -90 stays -90 here and then becomes 270.
        angle %= 360f;
        return angle < 0f ? angle + 360f : angle;
    }

    // To (-180, 180].
    public static float NormalizeAngle180(float angle)
    {
        angle = NormalizeAngle360(angle);
        // E.g. 270 becomes -90, while 180 stays 180.
        return angle > 180f ? angle - 360f : angle;
    }

    public static float ToFloat(this double value)
    {
        return (float)value;
    }

    public static bool Contains(Rect outer, Rect inner)
    {
        // Edges may touch, so an inner rect equal to the outer one counts as contained.
        return inner.xMin >= outer.xMin && inner.xMax <= outer.xMax && inner.yMin >= outer.yMin && inner.yMax <= outer.yMax;
    }
}
