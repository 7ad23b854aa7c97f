/*
 * Five upgrade units; UNIT_1 is 0, so each value is one below its name's number.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum UpgradeUnit
    {
        UNIT_1,
        UNIT_2,
        UNIT_3,
        UNIT_4,
        UNIT_5,
    }
}
