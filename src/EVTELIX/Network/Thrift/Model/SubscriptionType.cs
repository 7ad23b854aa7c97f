/*
 * Two subscription kinds: GOLD_PASS at 0 and VIP_STATUS at 1.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum SubscriptionType
    {
        GOLD_PASS,
        VIP_STATUS,
    }
}
