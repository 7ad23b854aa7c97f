/*
 * Server error codes that start at 1, with gaps left by explicit values; each unassigned member
 * counts on from the one before.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum ResponseError
    {
        /// <summary>
        /// Zero names no error, so a default value matches no member.
        /// </summary>
        TECHNICAL_ERROR = 1,
        UPDATE_PROFILE_USERNAME_IN_USE,
        UPDATE_PROFILE_USERNAME_INVALID,
        UPDATE_PROFILE_USERNAME_FORBIDDEN,
        UPDATE_PROFILE_FACEBOOK_ID_IN_USE,
        /// <summary>
        /// 6 and 7 are unnamed.
        /// </summary>
        AUTHENTICATION_ERROR = 8,
        /// <summary>
        /// 9 is unnamed.
        /// </summary>
        INVALID_EVENT_STATE = 10,
        /// <summary>
        /// 11 and 12 are unnamed; counting runs to SYNCHRONIZATION_LOST at 17.
        /// </summary>
        PLAYER_CAR_NAME_INVALID = 13,
        PLAYER_CAR_NAME_FORBIDDEN,
        USERNAME_UNKNOWN,
        UNSUPPORTED_CLIENT_VERSION,
        SYNCHRONIZATION_LOST,
        /// <summary>
        /// 18 is unnamed; from 19, counting is unbroken up to PROFILE_DELETED at 46.
        /// </summary>
        RACE_VERIFICATION_FAILED = 19,
        PROMOTER_EVENT_TO_ASSIGN_NOT_FOUND,
        PROMOTER_ACTIVE_EVENT_ALREADY_EXISTS,
        UPDATE_PROFILE_EMAIL_IN_USE,
        UPDATE_PROFILE_EMAIL_INVALID,
        CAR_ENGINE_BLOWN,
        MARKET_ITEM_SOLD,
        CLIENT_MISBEHAVE_ERROR,
        OPPONENT_NOT_READY,
        UPDATE_PROFILE_GOOGLE_ID_IN_USE,
        PLAYER_CAR_ALREADY_LIKED,
        TEAM_MEMBER_RESTRICTION_VIOLATED,
        TEAM_IS_FULL,
        TEAM_NOT_FOUND,
        FORBIDDEN_WORDS_DETECTED,
        TECHNICAL_SERVER_MAINTENANCE,
        TECHNICAL_SERVER_FAILURE,
        OPPONENT_ALREADY_USED,
        OPPONENT_NOT_EXISTS,
        UPDATE_PROFILE_GAME_CENTER_PLAYER_ID_IN_USE,
        CLIENT_MISBEHAVE_REQUESTS_TOO_FAST,
        RACE_TIMEOUT,
        PROFILE_BLOCKED,
        TEAM_EVENT_TEAM_NOT_REGISTERED,
        NO_PURCHASES_ALLOWED,
        TEAM_NAME_IN_USE,
        PRIVACY_POLICY_NOT_AGREED,
        PROFILE_DELETED
    }
}
