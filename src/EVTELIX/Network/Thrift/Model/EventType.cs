/*
 * Event kinds with explicit integer values. The numbering has gaps (no 1, 12, 13, 20 to 40, 42, 44
 * or 45), so a new member must be given its own number rather than left to follow the previous
 * one.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum EventType
    {
        CAREER = 0,
        TOURNAMENT = 2,
        TRAINING = 3,
        UNDERGROUND_CHALLENGE = 4,
        TEAM_TOURNAMENT = 5,
        CAR_INTRODUCTION = 6,
        RATING_LADDER = 7,
        SHORT_TERM_LEADERBOARD = 8,
        LEAGUE_LEADERBOARD = 9,
        CLAN_TOURNAMENT = 10,
        SPECIAL_RACE_SET = 11,
        RUMBLE = 14,
        SEASON = 15,
        DRIFT_REALTIME = 16,
        DRIFT_SEASON = 17,
        DRIVERS_BATTLE = 18,
        HOLIDAY = 19,
        REALTIME_BET = 41,
        CAR_SERIES = 43,
        LEAGUE = 46,
    }
}
