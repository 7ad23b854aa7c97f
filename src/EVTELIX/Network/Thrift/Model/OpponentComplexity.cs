/*
 * Four opponent difficulty levels with explicit values 0 to 3, rising in order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum OpponentComplexity
    {
        EASY = 0,
        NORMAL = 1,
        HARD = 2,
        IMPOSSIBLE = 3,
    }
}
