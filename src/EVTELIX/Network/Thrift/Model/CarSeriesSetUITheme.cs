/*
 * Names the UI themes a CarSeriesSet carries; OVERDRIVE takes value 2.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CarSeriesSetUITheme
    {
        REGULAR = 1,
        OVERDRIVE,
    }
}
