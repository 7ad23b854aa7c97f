/*
 * Lists eight presets whose wire values run from 1 to 8 in declaration order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum GearboxTuningPreset
    {
        A_1_8 = 1,
        A_1_4,
        A_1_2,
        A_1,
        B_1_8,
        B_1_4,
        B_1_2,
        B_1,
    }
}
