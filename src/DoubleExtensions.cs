/// <summary>
/// Adds Clamp01 for doubles, limiting a value to the range 0 to 1.
/// </summary>
public static class DoubleExtensions
{
    public static double Clamp01(this double value)
    {
        return value < 0d ? 0d : value > 1d ? 1d : value;
    }
}
