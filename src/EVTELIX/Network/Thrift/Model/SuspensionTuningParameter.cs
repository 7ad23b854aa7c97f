/*
 * Suspension parameters counted from FRONT_LOCK at 1 to REAR_STABILIZER at 9; 0 names none.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum SuspensionTuningParameter
    {
        FRONT_LOCK = 1,
        FRONT_CAMBER,
        REAR_CAMBER,
        FRONT_SPRING_LENGTH,
        FRONT_STIFFNESS,
        REAR_SPRING_LENGTH,
        REAR_STIFFNESS,
        FRONT_STABILIZER,
        REAR_STABILIZER,
    }
}
