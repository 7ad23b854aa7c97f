namespace EVTELIX.Network.Thrift.Model
{
    public enum EventType
    {
        CAREER = 1,
        TOURNAMENT,
        TRAINING,
        UNDERGROUND_CHALLENGE,
        TEAM_TOURNAMENT,
        CAR_INTRODUCTION,
        REALTIME_BET,
        SHORT_TERM_LEADERBOARD,
        LEAGUE_LEADERBOARD,
        CLAN_TOURNAMENT,
        SPECIAL_RACE_SET,
        CAR_SERIES,
        RATING_LADDER,
        RUMBLE,
        SEASON,
        DRIFT_REALTIME,
        DRIFT_SEASON,
        DRIVERS_BATTLE,
        HOLIDAY,
        LEAGUE,
    }
}
