// Stand-in for the car physics library's wheel (the library can't be had here): it never spins or skids.
using UnityEngine;

namespace CarX.Internal
{
    sealed class Wheel : IWheel
    {
        public float w { get { return 0f; } }
        public Vector3 smokeVelocity { get { return Vector3.zero; } }

        public float GetSkidVolume()
        {
            return 0f;
        }

        public float GetSmoke()
        {
            return 0f;
        }
    }
}
