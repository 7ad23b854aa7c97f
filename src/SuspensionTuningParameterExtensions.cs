using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public static class SuspensionTuningParameterExtensions
{
    // Tuning values travel as whole numbers scaled by FIXED_FLOAT_PRECISION; sliders show them as floats.
    public static float FormatFloat(this SuspensionTuningParameter parameter, int value)
    {
        return value / (float) network_commonConstants.FIXED_FLOAT_PRECISION;
    }

    public static int FormatInt(this SuspensionTuningParameter parameter, float value)
    {
        return Mathf.RoundToInt(value * network_commonConstants.FIXED_FLOAT_PRECISION);
    }
}
