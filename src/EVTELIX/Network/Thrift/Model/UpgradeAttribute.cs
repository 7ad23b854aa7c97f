/*
 * Eight upgrade attributes valued 0 to 7, from POWER to SHIFT_TIME.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum UpgradeAttribute
    {
        POWER,
        TORQUE,
        WEIGHT,
        DURABILITY,
        GRIP,
        NITRO_TORQUE,
        NITRO_DURATION,
        SHIFT_TIME,
    }
}
