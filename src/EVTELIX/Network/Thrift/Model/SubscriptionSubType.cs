/*
 * Four gold pass variants valued 0 to 3, with GOLD_PASS_CUSTOM as the zero value.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum SubscriptionSubType
    {
        GOLD_PASS_CUSTOM = 0,
        GOLD_PASS_MONTH,
        GOLD_PASS_YEAR,
        GOLD_PASS_LIFETIME,
    }
}
