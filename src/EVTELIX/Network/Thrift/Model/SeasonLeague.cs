/*
 * Five season leagues, explicitly valued from 1 for BRONZE to 5 for DIAMOND.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum SeasonLeague
    {
        BRONZE = 1,
        SILVER = 2,
        GOLD = 3,
        PLATINUM = 4,
        DIAMOND = 5,
    }
}
