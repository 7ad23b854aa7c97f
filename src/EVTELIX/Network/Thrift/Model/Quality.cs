/*
 * Three quality grades valued 0 to 2, from POOR to PERFECT.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Quality
    {
        POOR,
        GOOD,
        PERFECT,
    }
}
