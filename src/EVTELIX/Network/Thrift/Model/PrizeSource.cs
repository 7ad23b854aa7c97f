/*
 * Prize origins numbered from PURCHASE at 1 to TEAM_EVENT at 10; zero is unnamed.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PrizeSource
    {
        PURCHASE = 1,
        RACER,
        QUEST,
        GIFT,
        PLACE_AWARD,
        PROMO,
        REALTIME_LEAGUE,
        VIP_LEVEL,
        RACE,
        TEAM_EVENT,
    }
}
