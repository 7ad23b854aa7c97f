using System;

/// <summary>
/// Decides each tick whether an over-revving engine blows. Durability counts the wear in fixed
/// thousandths of a percent: the chance grows with the share of revs above the limiter and with
/// the wear, e.g. 10% over at 50% wear gives 0.05 a tick. Seeded, so a replay decides the same.
/// </summary>
public class EngineBlowRandomizer
{
	private const float MAX_WEAR = 100f * EVTELIX.Network.Thrift.Model.network_commonConstants.FIXED_FLOAT_PRECISION;

	private readonly Random random;

	public EngineBlowRandomizer(int seed)
	{
		random = new Random(seed);
	}

	public bool IsEngineBlown(int rpm, int revLimiter, int durability)
	{
		if (revLimiter <= 0 || rpm <= revLimiter || durability <= 0)
			return false;
		var overRev = Math.Min(1f, (rpm - revLimiter) / (float)revLimiter);
		var chance = overRev * Math.Min(1f, durability / MAX_WEAR);
		return random.NextDouble() < chance;
	}
}
