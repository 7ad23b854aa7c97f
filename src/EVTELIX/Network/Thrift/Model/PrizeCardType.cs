/*
 * Three prize card colours valued 1 to 3, with none at 0.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PrizeCardType
    {
        BLUE_CARD = 1,
        YELLOW_CARD = 2,
        BLACK_CARD = 3,
    }
}
