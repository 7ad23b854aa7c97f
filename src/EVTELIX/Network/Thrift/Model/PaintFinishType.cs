/*
 * Six paint finishes valued 0 to 5; NORMAL is last at 5, not 0.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum PaintFinishType
    {
        CARBON_GLOSS,
        GLOSS,
        MATTE,
        METALLIC,
        PEARL,
        NORMAL,
    }
}
