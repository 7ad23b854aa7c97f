/*
 * Two upgrade brands valued 1 and 2; 0 is unnamed.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum UpgradeBrand
    {
        HANKOOK = 1,
        TOYO,
    }
}
