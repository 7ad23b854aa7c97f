/*
 * Drivetrain kinds numbered implicitly from 0: GEAR_FWD 0 through GEAR_AWD 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum GearType
    {
        GEAR_FWD,
        GEAR_RWD,
        GEAR_4WD,
        GEAR_AWD,
    }
}
