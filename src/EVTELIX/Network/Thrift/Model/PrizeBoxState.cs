/*
 * Two prize box states, NEW at 1 and SPECIAL at 2, leaving 0 unnamed.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PrizeBoxState
    {
        NEW = 1,
        SPECIAL = 2,
    }
}
