/*
 * Names notifications; each member after the first takes the previous value plus one, so inserting
 * one mid-list renumbers all that follow.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum NotificationType
    {
        /// <summary>
        /// Starting at 1 leaves 0 unnamed; the list ends at SPECIAL_OFFER_CAR_EXPIRATION with 13.
        /// </summary>
        TEAM_EVENT_OPENED = 1,
        TEAM_EVENT_STARTED,
        TEAM_EVENT_STAGE_REMINDER,
        TEAM_EVENT_STAGE_STARTED,
        TEAM_EVENT_ENDED,
        CAR_INTRO_COMPLETE_EVENT_FIRST,
        CAR_INTRO_COMPLETE_EVENT_SECOND,
        SHORT_TERM_LEADERBOARD_REMINDER,
        LEAGUE_LEADERBOARD_REMINDER,
        CREW_RACER_USE_REMINDER,
        CREW_RACER_TAKE_PRIZE_REMINDER,
        SPECIAL_OFFER_CAR_ACTIVATION,
        SPECIAL_OFFER_CAR_EXPIRATION,
    }
}
