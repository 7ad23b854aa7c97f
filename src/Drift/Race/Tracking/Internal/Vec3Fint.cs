/*
 * Three-component vector of Fint values with component-wise add, subtract, scale and divide, plus
 * dot product, length and normalisation. It converts to and from Unity's Vector3 through floats
 * and to and from Thrift's Vector3Q through integer components. As a struct, every operator
 * returns a new value; only TryNormalize changes the instance it is called on.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

namespace Drift.Race.Tracking.Internal
{
    public struct Vec3Fint
    {
        public Fint x;
        public Fint y;
        public Fint z;

        public Vec3Fint(Vector3 vec3) : this(vec3.x, vec3.y, vec3.z)
        {
        }

        /// <summary>
        /// Each Vector3Q component goes to Fint as a long; ToVector3Q writes the components' Raw
        /// values back as int.
        /// </summary>
        public Vec3Fint(Vector3Q vec3Q) : this(new Fint((long) vec3Q.X), new Fint((long) vec3Q.Y), new Fint((long) vec3Q.Z))
        {
        }

        public Vec3Fint(float x, float y, float z) : this(new Fint(x), new Fint(y), new Fint(z))
        {
        }

        public Vec3Fint(int x, int y, int z) : this(new Fint(x), new Fint(y), new Fint(z))
        {
        }

        public Vec3Fint(Fint x, Fint y, Fint z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vec3Fint Zero
        {
            get { return new Vec3Fint(0, 0, 0); }
        }

        public static Vec3Fint operator +(Vec3Fint vec1, Vec3Fint vec2)
        {
            return new Vec3Fint(vec1.x + vec2.x, vec1.y + vec2.y, vec1.z + vec2.z);
        }

        public static Vec3Fint operator -(Vec3Fint vec1, Vec3Fint vec2)
        {
            return new Vec3Fint(vec1.x - vec2.x, vec1.y - vec2.y, vec1.z - vec2.z);
        }

        public static Vec3Fint operator *(Vec3Fint vec, Fint fint)
        {
            return new Vec3Fint(vec.x*fint, vec.y*fint, vec.z*fint);
        }

        /// <summary>
        /// Integer scalars are wrapped in a Fint and the Fint overload does the work.
        /// </summary>
        public static Vec3Fint operator *(Vec3Fint vec, int scalar)
        {
            return vec*new Fint(scalar);
        }

        public static Vec3Fint operator /(Vec3Fint vec, Fint fint)
        {
            return new Vec3Fint(vec.x/fint, vec.y/fint, vec.z/fint);
        }

        public static Vec3Fint operator /(Vec3Fint vec, int scalar)
        {
            return vec/new Fint(scalar);
        }

        public static Fint Dot(Vec3Fint vec1, Vec3Fint vec2)
        {
            return vec1.x*vec2.x + vec1.y*vec2.y + vec1.z*vec2.z;
        }

        public static Fint Magnitude(Vec3Fint vec)
        {
            // Length is the square root of the vector dotted with itself.
            return Fint.Sqrt(SqrMagnitude(vec));
        }

        public static Fint SqrMagnitude(Vec3Fint vec)
        {
            return Dot(vec, vec);
        }

        public Fint Magnitude()
        {
            return Magnitude(this);
        }

        /// <summary>
        /// Returns false and leaves the vector unchanged when its length is zero or below;
        /// otherwise divides every component by the length. Because it assigns to this, calling it
        /// on a copy, such as a readonly field, leaves the stored vector as it was.
        /// </summary>
        public bool TryNormalize()
        {
            var magnitude = Magnitude(this);
            if (magnitude <= Fint.Zero)
            {
                return false;
            }
            this = this/magnitude;
            return true;
        }

        public override string ToString()
        {
            return string.Format("(x={0}, y={1}, z={2})", x, y, z);
        }

        public Vector3 ToVector3()
        {
            return new Vector3(x.ToFloat(), y.ToFloat(), z.ToFloat());
        }

        public Vector3Q ToVector3Q()
        {
            var result = new Vector3Q();
            result.X = (int) x.Raw;
            result.Y = (int) y.Raw;
            result.Z = (int) z.Raw;
            return result;
        }
    }
}
