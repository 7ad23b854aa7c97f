/*
 * Three wild card kinds valued 1 to 3, from BLUEPRINT_BLUE to BLUEPRINT_BLACK.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum WildCardType
    {
        BLUEPRINT_BLUE = 1,
        BLUEPRINT_YELLOW,
        BLUEPRINT_BLACK,
    }
}
