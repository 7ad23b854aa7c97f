/*
 * Ranks three event leagues from BRONZE at 1 to GOLD at 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum LeaderboardEventLeague
    {
        BRONZE = 1,
        SILVER = 2,
        GOLD = 3,
    }
}
