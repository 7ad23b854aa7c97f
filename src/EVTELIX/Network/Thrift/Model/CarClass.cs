/*
 * Car class values, implicitly numbered from 0 (COMPACT_SPORTS) through 8 (FUN).
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CarClass
    {
        COMPACT_SPORTS,
        STREET_RACER,
        MODERN_SPORTS,
        CLASSIC_MUSCLE,
        LUXURY_SPORTS,
        MODERN_MUSCLE,
        SUPERCAR,
        EXOTIC,
        FUN,
    }
}
