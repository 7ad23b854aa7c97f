/*
 * Five bet request kinds valued 0 to 4, with STATUS as the zero value.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum RealtimeBetRequestType
    {
        STATUS,
        CALL,
        RAISE_CASH,
        FOLD,
        RAISE_GOLD,
    }
}
