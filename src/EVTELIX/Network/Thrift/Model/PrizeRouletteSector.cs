/*
 * Eight roulette sectors, valued 0 to 7 in declaration order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PrizeRouletteSector
    {
        CAR,
        CASH,
        BIG_CASH,
        CAR_BOOSTER,
        CONSUMABLE,
        JOKER,
        CUSTOMIZATION,
        BLUEPRINT,
    }
}
