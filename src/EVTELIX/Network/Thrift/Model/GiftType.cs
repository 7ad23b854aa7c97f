/*
 * Names three gift kinds numbered 1 to 3, with no member at 0.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum GiftType
    {
        BASIC_PRIZE_BOX = 1,
        PRO_PRIZE_BOX = 2,
        ELITE_PRIZE_BOX = 3,
    }
}
