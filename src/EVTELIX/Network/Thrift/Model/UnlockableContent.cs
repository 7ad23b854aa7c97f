/*
 * Unlockable features and content; only the first twelve members count implicitly, and the rest
 * have explicit values that leave gaps.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum UnlockableContent
    {
        /// <summary>
        /// These first twelve take 0 to 11 implicitly.
        /// </summary>
        CUSTOMIZATION_CUSTOM_PAINT,
        CUSTOMIZATION_TINT,
        CUSTOMIZATION_RIMS,
        CUSTOMIZATION_DECALS,
        UPGRADE,
        MAIL,
        CAR_CLASS_S_COMPACT_SPORTS,
        CAR_CLASS_S_STREET_RACER,
        CAR_CLASS_S_CLASSIC_MUSCLE,
        CAR_CLASS_S_MODERN_SPORTS,
        CAR_CLASS_S_LUXURY_SPORTS,
        CAR_CLASS_S_MODERN_MUSCLE,
        /// <summary>
        /// Every value from here on is explicit; the unnamed numbers are 12, 13, 15, 17, 18, 24,
        /// 25, 45, 47, 59 and 65.
        /// </summary>
        EVENT_GROUP_TRAINING = 14,
        EVENT_GROUP_RATING = 16,
        EVENT_GROUP_CLAN = 19,
        EVENT_GROUP_CAREER = 20,
        EVENT_GROUP_DAILY = 21,
        GEARBOX_TUNING = 22,
        GEARBOX_TUNING_ADVANCED = 23,
        /// <summary>
        /// TIER_STREET to TIER_PRO, at 26 to 28, follow the same order as Tier's STREET to PRO, at
        /// 0 to 2.
        /// </summary>
        TIER_STREET = 26,
        TIER_RACE = 27,
        TIER_PRO = 28,
        CREW_PROMOTER = 29,
        CREW_MECHANIC = 30,
        CREW_RACER = 31,
        CREW_MANAGER = 32,
        CAR_CLASS_R_COMPACT_SPORTS = 33,
        CAR_CLASS_R_STREET_RACER = 34,
        CAR_CLASS_R_CLASSIC_MUSCLE = 35,
        CAR_CLASS_R_MODERN_SPORTS = 36,
        CAR_CLASS_R_LUXURY_SPORTS = 37,
        CAR_CLASS_R_MODERN_MUSCLE = 38,
        CAR_CLASS_R_SUPERCAR = 39,
        CAR_CLASS_R_EXOTIC = 40,
        OVERREV_LIMITER = 41,
        POST_FIRST_STAGE_OBSOLETE = 42,
        CLANS = 43,
        EVENT_GROUP_UNDERGROUND_REACTION = 44,
        EVENT_GROUP_TEAM = 46,
        EVENT_GROUP_SPECIAL = 48,
        EVENT_GROUP_DAILY_NEW = 49,
        TEAM = 50,
        MARKET = 51,
        /// <summary>
        /// The seven UPGRADE_ members, at 52 to 58, follow UpgradeCategory's order from ENGINE to
        /// NITRO, at 0 to 6, so each is 52 higher than its counterpart.
        /// </summary>
        UPGRADE_ENGINE = 52,
        UPGRADE_FORCED_INDUCTION = 53,
        UPGRADE_DRIVETRAIN = 54,
        UPGRADE_INTAKE = 55,
        UPGRADE_TIRES = 56,
        UPGRADE_WEIGHT = 57,
        UPGRADE_NITRO = 58,
        EVENT_GROUP_CAR_INTRO = 60,
        EVENT_GROUP_HOLIDAY = 61,
        CUSTOMIZATION = 62,
        EVENT_GROUP_REALTIME = 63,
        EVENT_GROUP_SHORT_TERM = 64,
        EVENT_GROUP_LEAGUE_LEADERBOARD = 66,
        EVENT_GROUP_CAR_SERIES = 67,
        EVENT_GROUP_DRIFT = 68,
        /// <summary>
        /// This S class sits at 69, apart from the other S classes at 6 to 11.
        /// </summary>
        CAR_CLASS_S_FUN = 69,
        EVENT_GROUP_RUMBLE = 70,
        EVENT_GROUP_TEAM_WARS = 71,
        SUSPENSION_TUNING = 72,
        DRIFT_REALTIME = 73,
        DRIFT_SEASONS = 74
    }
}
