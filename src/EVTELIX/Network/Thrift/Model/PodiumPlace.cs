/*
 * Podium places whose values equal the finishing position, 1 to 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PodiumPlace
    {
        FIRST = 1,
        SECOND = 2,
        THIRD = 3,
    }
}
