/*
 * Holds two values, S and R, which are carried on the wire as I32 0 and 1.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CustomizationVariant
    {
        S,
        R,
    }
}
