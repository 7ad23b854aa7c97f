/*
 * Server notification kinds counted from TEST at 0 to EVENT_DELAY_REMINDER at 10, so an unset
 * value reads as TEST.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum ServerNotificationType
    {
        TEST = 0,
        NEW_CAR_POPUP,
        LOCAL_PUSH_NOTIFICATION,
        TICKER,
        XMAS_EVENT_POPUP,
        CAR_INTRO_POPUP,
        GOOGLE_PLAY_SALE_POPUP,
        SHORT_TERM_LEADERBOARD_READY,
        LEAGUE_LEADERBOARD_READY,
        INFO_POPUP,
        EVENT_DELAY_REMINDER
    }
}
