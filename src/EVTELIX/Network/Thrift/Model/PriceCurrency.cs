namespace EVTELIX.Network.Thrift.Model
{
    /**
 * <summary>Currency used to calculate price.</summary>
 */
    public enum PriceCurrency
    {
        /// <summary>
        /// Implicit order gives Soft 0, Premium 1, Both 2.
        /// </summary>
        Soft,
        Premium,
        Both,
    }
}
