/*
 * Lists event progress states numbered from 1: ASSIGNED 1, STARTED 2, COMPLETED 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum EventState
    {
        ASSIGNED = 1,
        STARTED,
        COMPLETED,
    }
}
