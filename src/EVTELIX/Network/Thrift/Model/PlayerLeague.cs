/*
 * Five player leagues, explicitly valued from 1 for BRONZE to 5 for BLACK.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PlayerLeague
    {
        BRONZE = 1,
        SILVER = 2,
        GOLD = 3,
        DIAMOND = 4,
        BLACK = 5,
    }
}
