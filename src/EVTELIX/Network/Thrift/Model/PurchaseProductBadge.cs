/*
 * Three product badges; NONE is 0, so an unset value means no badge.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PurchaseProductBadge
    {
        NONE,
        MOST_POPULAR,
        BEST_VALUE,
    }
}
