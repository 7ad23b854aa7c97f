/*
 * Tuning ateliers numbered from NONE at 1000, with the rest at 1001 to 1005.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum TuningAtelier
    {
        NONE = 1000,
        ABT,
        LB,
        WCC,
        FOOSE,
        TOFUGARAGE,
    }
}
