/*
 * Lists consumable kinds as numbered values, from ENGINE_UPGRADE_KIT = 1 to TIRE_PREP = 5.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Consumable
    {
        ENGINE_UPGRADE_KIT = 1,
        TRANSMISSION_UPGRADE_KIT,
        WEIGHT_REDUCTION_KIT,
        NITROUS_KIT,
        TIRE_PREP,
    }
}
