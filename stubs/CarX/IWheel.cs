// Stand-in for the car physics library's IWheel (the library can't be had here).
using UnityEngine;

namespace CarX
{
    public interface IWheel
    {
        float w { get; }
        Vector3 smokeVelocity { get; }
        float GetSkidVolume();
        float GetSmoke();
    }
}
