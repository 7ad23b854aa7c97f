/*
 * Five team leagues valued 1 to 5, the same values as PlayerLeague.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum TeamLeague
    {
        BRONZE = 1,
        SILVER = 2,
        GOLD = 3,
        DIAMOND = 4,
        BLACK = 5,
    }
}
