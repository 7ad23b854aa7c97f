/*
 * Work kinds sent as 32-bit integers: RACE_ONE is 1, RACE_TWO is 2.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CrewRacerWorkType
    {
        RACE_ONE = 1,
        RACE_TWO,
    }
}
