/*
 * Four video offer providers with explicit values 0 to 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum VideoOfferProvider
    {
        UNITY_ADS = 0,
        TAPJOY = 1,
        TAPDAQ = 2,
        TAPSELL = 3,
    }
}
