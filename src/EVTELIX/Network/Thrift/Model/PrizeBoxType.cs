/*
 * Three prize box grades valued 1 to 3, the same values as the matching GiftType members.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PrizeBoxType
    {
        BASIC = 1,
        PRO = 2,
        ELITE = 3,
    }
}
