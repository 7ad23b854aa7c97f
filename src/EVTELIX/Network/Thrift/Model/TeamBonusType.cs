/*
 * Five team bonus kinds valued 0 to 4, with BLUEPRINT_DROP as the zero value.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum TeamBonusType
    {
        BLUEPRINT_DROP,
        ADDITIONAL_CONSUMABLE_SPONSORED_EVENT,
        RANDOM_CONSUMABLE_NON_SPONSORED_EVENT,
        CREW_COOLDOWN,
        CREW_PROMOTER_COOLDOWN_IN_MINUTES,
    }
}
