/*
 * Suspension tuning levels valued 1 to 3, from BASIC to FULL.
 */
using UnityEngine;

namespace EVTELIX.Network.Thrift.Model
{
    public enum SuspensionTuningLevel
    {
        BASIC = 1,
        MEDIUM,
        FULL,
    }
}
