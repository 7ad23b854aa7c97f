/*
 * Car booster kinds numbered from 1, POWER_BOOST, to 4, PERFECT_RT_BOOST.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CarBooster
    {
        POWER_BOOST = 1,
        GRIP_BOOST,
        NITRO_BOOST,
        PERFECT_RT_BOOST,
    }
}
