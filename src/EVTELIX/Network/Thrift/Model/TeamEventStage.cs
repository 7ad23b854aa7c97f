/*
 * Three team event stages whose values match their day numbers, 1 to 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum TeamEventStage
    {
        DAY_1 = 1,
        DAY_2 = 2,
        DAY_3 = 3,
    }
}
