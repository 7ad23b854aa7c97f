/*
 * Class level values, implicitly numbered 0 (D) through 9 (TIER_CLASS_C).
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CarClassLevel
    {
        D,
        C,
        B,
        B1,
        A_A1,
        S1,
        D_C,
        B_B1,
        A_A1_S,
        TIER_CLASS_C,
    }
}
