/*
 * Names three decal views; members take implicit values 0, 1 and 2.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum DecalView
    {
        TOP,
        LEFT,
        RIGHT,
    }
}
