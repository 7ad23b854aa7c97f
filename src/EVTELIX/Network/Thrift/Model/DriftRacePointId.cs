/*
 * Numbers race points; with no named members, values stay plain integers.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum DriftRacePointId
    {
    }
}
