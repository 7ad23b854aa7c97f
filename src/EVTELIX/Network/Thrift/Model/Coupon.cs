/*
 * Defines one coupon kind, CUSTOMIZATION, with the value 1.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Coupon
    {
        CUSTOMIZATION = 1,
    }
}
