/*
 * Numbers the request operations, mostly by implicit counting, with explicit values fixing where
 * several blocks start. An unassigned member is the previous value plus one, so adding or removing
 * a member inside a block shifts every later member of that block up to the next explicit value.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Operation
    {
        /// <summary>
        /// Has no explicit value, so LOGIN is 0 and counting runs to PURCHASE_CAR at 4.
        /// </summary>
        LOGIN,
        SYNC,
        SYNC_CHALLENGE_EVENT,
        UPDATE_PROFILE,
        PURCHASE_CAR,
        /// <summary>
        /// Set to 6, leaving 5 unnamed.
        /// </summary>
        PLAYER_CAR_CUSTOMIZE = 6,
        /// <summary>
        /// 7 to 9 are unnamed; this block counts from 10 up to PURCHASE at 15.
        /// </summary>
        SEND_MAIL = 10,
        SYNC_MAIL,
        CHECK_MAIL,
        LEADERBOARD,
        PLAYER_CAR_GEARBOX_TUNING,
        PURCHASE,
        /// <summary>
        /// 16 is unnamed; this block runs from 17 to LIKE_PLAYER_CAR at 34.
        /// </summary>
        CREW_PROMOTER_REQUEST = 17,
        CREW_MANAGER_BUY_POINTS,
        CREW_RACER_USE,
        GET_CURRENT_CLAN_STATS,
        PASSWORD_RECOVERY,
        ENGINE_REPAIR,
        PLAYER_CAR_UPGRADE,
        PLAYER_CAR_UPGRADE_SALE,
        INVENTORY_PURCHASE_SLOT,
        INVENTORY_SALE,
        VIDEO_OFFER,
        MARKET_ADS,
        MARKET_PURCHASE,
        MARKET_SALE,
        MARKET_PURCHASE_SLOT,
        GET_SHORT_PROFILE,
        GET_SHORT_PLAYER_CARS,
        LIKE_PLAYER_CAR,
        /// <summary>
        /// 35 to 42 are unnamed; counting resumes at 43 and reaches TEAM_EVENTS_LEADERBOARD at 69.
        /// </summary>
        MARKET_RECALL = 43,
        SOCIALIZE,
        TEAM_CREATE,
        TEAM_EDIT,
        TEAM_GET,
        TEAM_FIND,
        TEAM_JOIN,
        TEAM_ABANDON,
        TEAM_JOIN_MEMBER,
        TEAM_ABANDON_MEMBER,
        TEAM_CHAT,
        TEAM_BONUS,
        TEAM_LEADERBOARD,
        HIDE_PROFILE,
        TEAM_EVENT_REGISTER,
        TEAM_EVENT_LEADERBOARD,
        TEAM_ASSIGN_LEADER,
        CREW_MECHANIC_QUERY_V1,
        CREW_MECHANIC_USE_V1,
        TEAM_EVENT_UNREGISTER,
        RACE_PREPARE,
        RACE_START,
        RACE_END,
        PRIZE_CARD_OPEN,
        INVENTORY_SAVE_PENDING,
        CLIENT_ACKNOWLEDGEMENT,
        TEAM_EVENTS_LEADERBOARD,
        /// <summary>
        /// 70 and 71 are unnamed; this block runs from 72 to CAR_INTRO_LEADERBOARD at 76.
        /// </summary>
        SPECIAL_OFFER_PURCHASE = 72,
        APPLY_WILD_CARD,
        GET_PLAYER_STATS,
        PURCHASE_CAR_OFFER,
        CAR_INTRO_LEADERBOARD,
        /// <summary>
        /// 77 and 78 are unnamed; this block runs from 79 to CLAIM_GIFT at 96.
        /// </summary>
        TEST_DRIVE = 79,
        SHORT_TERM_LEADERBOARD,
        REALTIME_SIMPLE_SEARCH_OPPONENT,
        REALTIME_SIMPLE_RACE_START,
        REALTIME_SIMPLE_RACE_END,
        REALTIME_SIMPLE_STATUS,
        TEAM_EVENT_V2_REGISTER,
        TEAM_EVENT_V2_UNREGISTER,
        TEAM_EVENT_V2_LEADERBOARD,
        TEAM_EVENTS_V2_LEADERBOARD,
        PRIZE_BOX_OPEN,
        PRIZE_BOX_PURCHASE,
        LEAGUE_LEADERBOARD,
        LOBBY_SYNC,
        PURCHASE_NOTIFY,
        TEAM_GET_ACTIVE_BONUSES,
        REALTIME_BET,
        CLAIM_GIFT,
        /// <summary>
        /// 97 and 98 are unnamed; from 99, counting runs unbroken to
        /// DRIFT_REALTIME_LEAGUE_I_WANT_MY_PRIZE at 141.
        /// </summary>
        CAREER_RACE_START = 99,
        CAREER_RACE_END,
        RATING_LADDER_RACE_START,
        RATING_LADDER_RACE_END,
        CAR_SERIES_RACE_START,
        CAR_SERIES_RACE_END,
        DRIFT_LEADERBOARD,
        DRIFT_END_RACE,
        DRIFT_START_RACE,
        REALTIME_LEAGUE_I_WANT_MY_PRIZE,
        CREW_MECHANIC_RESET_COOLDOWN,
        CREW_MECHANIC_QUERY_CAR_DISASSEMBLE,
        CREW_MECHANIC_CAR_DISASSEMBLE,
        CREW_MECHANIC_CREATE_BLUEPRINT,
        CREW_MECHANIC_MODIFY_UPGRADE_BLUEPRINT,
        CLIENT_ACTION_COMPLETE,
        PURCHASE_VIP_STATUS,
        CREW_MECHANIC_REWORK_BLUEPRINT,
        CREW_MECHANIC_ANALYZE_BLUEPRINT,
        VIDEO_OFFER_ORDER_CONFIRM,
        RUMBLE_ENTER,
        RUMBLE_LEAVE,
        RUMBLE_STATUS,
        RUMBLE_RACE_START,
        RUMBLE_RACE_END,
        SPECIAL_EVENT_WANT_AWARD,
        TEAM_WARS_ATACK,
        TEAM_WARS_RACE_START,
        TEAM_WARS_RACE_END,
        TEAM_WARS_CHOOSE_MAP,
        PURCHASE_CANCEL,
        USER_DELETE,
        SEASON_RACE_START,
        SEASON_RACE_END,
        SEASON_LEADERBOARD,
        SEASON_STATUS,
        PLAYER_CAR_SUSPENSION_TUNING,
        DRIFT_REALTIME_SEARCH_OPPONENT,
        DRIFT_REALTIME_RACE_START,
        DRIFT_REALTIME_RACE_END,
        DRIFT_REALTIME_STATUS,
        DRIFT_REALTIME_BET,
        DRIFT_REALTIME_LEAGUE_I_WANT_MY_PRIZE,
    }
}
