
namespace EVTELIX.Network.Thrift.Model
{
    /// <summary>
    /// Values have gaps at 5 and 7, where explicit numbers skip ahead.
    /// </summary>
    public enum RestrictionErrorCode
    {
        INVALID_CAR_CLASS_TIER = 0,
        INVALID_CAR_COUNTRY,
        INVALID_CAR_MARK,
        INVALID_CAR_MODEL,
        INVALID_CAR_POWER,
        INVALID_CAR_ENGINE = 6,
        /// <summary>
        /// This is 8; the following members run to CAR_INTRO at 13.
        /// </summary>
        INVALID_CAR_POTENTIAL_RANK = 8,
        INVALID_PLAYER_LICENSE,
        INVALID_RECORD_RACE_TIME,
        INVALID_CAR_WEIGHT,
        INVALID_CAR_TUNING_ATELIER,
        CAR_INTRO,
    }

}
