/*
 * Two suspension presets: DRAG at 0 and DRIFT at 1.
 */
using UnityEngine;

namespace EVTELIX.Network.Thrift.Model
{
    public enum SuspensionTuningPreset
    {
        DRAG,
        DRIFT,
    }
}
