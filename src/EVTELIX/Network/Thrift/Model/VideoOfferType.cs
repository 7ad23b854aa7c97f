/*
 * Video offer kinds counted from FREE_GOLD at 1 to the last member at 7; 0 is unnamed.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum VideoOfferType
    {
        FREE_GOLD = 1,
        FREE_ENGINE_REPAIR,
        FREE_MANAGER_USE,
        FREE_GOLD_POPUP,
        SPEED_UP_RACER,
        SPEED_UP_MECHANIC,
        FREE_GOLD_TAPJOY,
    }
}
