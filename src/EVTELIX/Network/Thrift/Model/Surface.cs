/*
 * Two road surfaces: ASPHALT at 0 and WET_ASPHALT at 1.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Surface
    {
        ASPHALT,
        WET_ASPHALT,
    }
}
