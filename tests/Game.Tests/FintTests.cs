/*
 * Tests that pin down Fint's fixed-point rules: Floor rounds toward negative infinity, modulo
 * takes the divisor's sign, arithmetic keeps fractions, a long argument is stored raw, and edge
 * cases throw or clamp. These edge cases are division by zero, Abs of the smallest raw value, the
 * square root of a negative, and an empty InverseLerp range.
 */
using System;
using Drift.Race.Tracking.Internal;
using Xunit;

public class FintTests
{
    [Fact]
    public void FloorRoundsTowardNegativeInfinityAndModuloTakesTheDivisorsSign()
    {
        Assert.Equal(new Fint(1), Fint.Floor(new Fint(1.5)));
        Assert.Equal(new Fint(-2), Fint.Floor(new Fint(-1.5)));
        // -1 mod 3 is expected to be 2, not the -1 that C#'s % on ints gives, because the result
        // takes the divisor's sign.
        Assert.Equal(new Fint(2), new Fint(-1) % new Fint(3));
        Assert.Equal(new Fint(2), new Fint(5) % new Fint(3));
        // With a negative divisor the sign flips the other way: 2 mod -3 is expected to be -1
        // rather than 2.
        Assert.Equal(new Fint(-1), new Fint(2) % new Fint(-3));
    }

    [Fact]
    public void ArithmeticKeepsFractionsAndRawConstructorIsNotScaled()
    {
        Assert.Equal(3.75, (new Fint(2.5) * new Fint(1.5)).ToDouble(), 4);
        Assert.Equal(0.5, (new Fint(1) / new Fint(2)).ToDouble(), 4);
        // A long argument selects the raw overload and is stored unscaled, while an int or double
        // is scaled, so new Fint(1).Raw must exceed 3.
        Assert.Equal(3L, new Fint(3L).Raw);
        Assert.True(new Fint(1).Raw > 3L);
        Assert.Throws<DivideByZeroException>(() => new Fint(1) / Fint.Zero);
        // Negating long.MinValue cannot be represented, so Abs of that raw value is expected to
        // throw OverflowException rather than wrap around.
        Assert.Throws<OverflowException>(() => Fint.Abs(new Fint(long.MinValue)));
        Assert.Equal(new Fint(2), Fint.Abs(new Fint(-2)));
    }

    [Fact]
    public void SqrtConvergesAndRejectsNegatives()
    {
        Assert.Equal(1.5, Fint.Sqrt(new Fint(2.25)).ToDouble(), 3);
        Assert.Equal(300.0, Fint.Sqrt(new Fint(90000)).ToDouble(), 2);
        Assert.Equal(Fint.Zero, Fint.Sqrt(Fint.Zero));
        Assert.Throws<ArithmeticException>(() => Fint.Sqrt(new Fint(-1)));
    }

    [Fact]
    public void InverseLerpClampsAndGuardsAnEmptyRange()
    {
        Assert.Equal(0.25, Fint.InverseLerp(new Fint(2), new Fint(6), new Fint(3)), 4);
        Assert.Equal(0.0, Fint.InverseLerp(new Fint(2), new Fint(6), new Fint(1)));
        Assert.Equal(1.0, Fint.InverseLerp(new Fint(2), new Fint(6), new Fint(7)));
        // With from equal to to the range is empty, and the expected result is 0 instead of a
        // division by a zero width.
        Assert.Equal(0.0, Fint.InverseLerp(new Fint(2), new Fint(2), new Fint(2)));
    }
}
