/*
 * Three team league levels valued 1 to 3, like PlayerLeagueLevel.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum TeamLeagueLevel
    {
        ONE = 1,
        TWO = 2,
        THREE = 3,
    }
}
