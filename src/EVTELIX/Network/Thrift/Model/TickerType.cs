/*
 * Ticker message kinds counted from TEAM_JOIN_REQUEST_REJECTED at 1 to
 * TEAM_NOTIFICATION_EVENT_PLAYER_STATUS at 11; 0 is unnamed, and inserting a member mid-list
 * shifts every later value.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum TickerType
    {
        TEAM_JOIN_REQUEST_REJECTED = 1,
        TEAM_NOTIFICATION_PLAYER_JOIN,
        TEAM_NOTIFICATION_PLAYER_LEFT,
        TEAM_NOTIFICATION_PLAYER_EXPELLED,
        TEAM_NOTIFICATION_NEW_LEADER,
        TEAM_NOTIFICATION_BONUS_ACTIVATED,
        TEAM_NOTIFICATION_BONUS_ENDED,
        TEAM_NOTIFICATION_EVENT_STARTED,
        TEAM_NOTIFICATION_EVENT_STAGE_ENDED,
        TEAM_NOTIFICATION_EVENT_ENDED,
        TEAM_NOTIFICATION_EVENT_PLAYER_STATUS
    }
}
