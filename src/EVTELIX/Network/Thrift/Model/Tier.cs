/*
 * Car tiers STREET 0, RACE 1 and PRO 2, with NONE last at 3 rather than 0.
 */
namespace EVTELIX.Network.Thrift.Model
{
    /**
 * Tier enum
 */
    public enum Tier
    {
        STREET,
        RACE,
        PRO,
        NONE,
    }
}
