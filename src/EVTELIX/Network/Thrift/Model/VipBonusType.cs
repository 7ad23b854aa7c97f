/*
 * VIP bonus kinds, counted from IN_APP_AMOUNT at 1 up to SPECIAL_OFFER_COOLDOWN at 18.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum VipBonusType
    {
        /// <summary>
        /// Only this member has an explicit value, so inserting or removing any member shifts every
        /// later value; 0 names no bonus.
        /// </summary>
        IN_APP_AMOUNT = 1,
        RACE_FUNDS,
        CUSTOMIZATION_COUPON,
        MARKET_SLOT,
        RACE_CONSUMABLES,
        VIP_AVATAR_FRAME,
        CREW_RACER_WORK,
        CREW_PROMOTER_COOLDOWN,
        CREW_MANAGER_COOLDOWN,
        CONSUMABLE_SLOT,
        IN_APP_ACCESS,
        CUSTOMIZATIONS,
        CREW_MECHANIC_COOLDOWN,
        VIP_STATUS_PURCHASE,
        IN_APP_VIP_POINTS,
        ANALYZE_BLUEPRINT,
        CAR_DISASSEMBLE_FUNDS,
        SPECIAL_OFFER_COOLDOWN
    }
}
