/*
 * Enumerates eight distance values; members take implicit numbers 0 through 7 in order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Distance
    {
        DISTANCE_0,
        DISTANCE_1_8,
        DISTANCE_1_4,
        DISTANCE_1_2,
        DISTANCE_1,
        DISTANCE_165FT,
        DISTANCE_330FT,
        DISTANCE_1000FT,
    }
}
