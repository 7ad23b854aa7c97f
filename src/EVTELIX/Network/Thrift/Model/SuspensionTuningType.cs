/*
 * Four suspension part kinds valued 1 to 4, starting with LOCK_KIT.
 */
using UnityEngine;

namespace EVTELIX.Network.Thrift.Model
{
    public enum SuspensionTuningType
    {
        LOCK_KIT = 1,
        FRONT_COILOVERS,
        REAR_COILOVERS,
        ANTI_ROLL_BARS,
    }
}
