/*
 * Quaternion whose four components are Fint values. The float constructor rounds each component to
 * the nearest raw unit, while the int constructor is exact. Zero has all four components zero,
 * which is not the identity rotation, since that has w equal to 1.
 */
using UnityEngine;

namespace Drift.Race.Tracking.Internal
{
    struct QuatFint
    {
        public Fint x;
        public Fint y;
        public Fint z;
        public Fint w;

        public QuatFint(Quaternion quat) : this(quat.x, quat.y, quat.z, quat.w)
        {
        }

        public QuatFint(float x, float y, float z, float w) : this(new Fint(x), new Fint(y), new Fint(z), new Fint(w))
        {
        }

        public QuatFint(int x, int y, int z, int w) : this(new Fint(x), new Fint(y), new Fint(z), new Fint(w))
        {
        }

        public QuatFint(Fint x, Fint y, Fint z, Fint w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static QuatFint Zero
        {
            get { return new QuatFint(0, 0, 0, 0); }
        }
    }
}
