/*
 * Maps each suspension tuning upgrade type to the fixed list of tuning parameters it controls.
 */
using EVTELIX.Network.Thrift.Model;

public static class SuspensionTuningTypeExtensions
{
    // The tuning parameters an upgrade of this type adjusts, in slider order.
    public static SuspensionTuningParameter[] GetParameters(this SuspensionTuningType type)
    {
        // Each call builds a new array, so a caller can change the result without affecting later
        // calls.
        switch (type)
        {
            case SuspensionTuningType.LOCK_KIT:
                return new[] { SuspensionTuningParameter.FRONT_LOCK, SuspensionTuningParameter.FRONT_CAMBER, SuspensionTuningParameter.REAR_CAMBER };
            case SuspensionTuningType.FRONT_COILOVERS:
                return new[] { SuspensionTuningParameter.FRONT_SPRING_LENGTH, SuspensionTuningParameter.FRONT_STIFFNESS };
            case SuspensionTuningType.REAR_COILOVERS:
                return new[] { SuspensionTuningParameter.REAR_SPRING_LENGTH, SuspensionTuningParameter.REAR_STIFFNESS };
            case SuspensionTuningType.ANTI_ROLL_BARS:
                return new[] { SuspensionTuningParameter.FRONT_STABILIZER, SuspensionTuningParameter.REAR_STABILIZER };
            default:
                // Any other type gets an empty array rather than null, so callers can loop over
                // the result without a check.
                return new SuspensionTuningParameter[0];
        }
    }
}
