/*
 * Four prize box reward kinds, valued 0 to 3 in declaration order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PrizeBoxPrizeType
    {
        CASH,
        CONSUMABLE,
        CAR_BOOSTER,
        CUSTOM,
    }
}
