/*
 * Converts between Unity's Vector3 and the network Vector3Q by way of Vec3Fint, so both directions
 * use the same fixed-point form.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

namespace Drift.Race.Tracking.Internal
{
    public static class FintExtensions
    {
        public static Vector3 ToVector3(this Vector3Q vec3Q)
        {
            return new Vec3Fint(vec3Q).ToVector3();
        }

        public static Vector3Q ToVector3Q(this Vector3 vec3)
        {
            return new Vec3Fint(vec3).ToVector3Q();
        }
    }
}
