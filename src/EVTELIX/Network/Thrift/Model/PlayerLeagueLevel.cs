/*
 * Three levels within a player league, valued 1 to 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PlayerLeagueLevel
    {
        ONE = 1,
        TWO = 2,
        THREE = 3,
    }
}
