/*
 * Three market price kinds numbered 1 to 3, with none at 0.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum MarketPriceType
    {
        MIN = 1,
        MAX = 2,
        NPC = 3,
    }
}
