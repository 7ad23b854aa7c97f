namespace EVTELIX.Network.Thrift.Model
{
    /**
 * Real Prize enum. Used in leagues.
 */
    public enum RealPrize
    {
        /// <summary>
        /// Prizes are numbered 1 to 10 and match their names.
        /// </summary>
        PRIZE_1 = 1,
        PRIZE_2,
        PRIZE_3,
        PRIZE_4,
        PRIZE_5,
        PRIZE_6,
        PRIZE_7,
        PRIZE_8,
        PRIZE_9,
        PRIZE_10,
    }
}
