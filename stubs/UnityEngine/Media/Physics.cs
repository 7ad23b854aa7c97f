// Stand-in for UnityEngine's physics holders Collider, BoxCollider, Rigidbody and RaycastHit: state kept, no physics runs (the engine can't be had here).
namespace UnityEngine
{
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }

    public class Collider : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class BoxCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Center;
        [SerializeField]
        private Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public bool isKinematic { get; set; }

        public bool useGravity { get; set; } = true;

        public float drag { get; set; }

        public RigidbodyInterpolation interpolation { get; set; }

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>
        /// Moves the transform at once here, while Unity moves the body during the next physics
        /// step, interpolating if interpolation is set.
        /// </summary>
        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }

        public void MoveRotation(Quaternion rot)
        {
            transform.rotation = rot;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }

        public Vector3 point { get; set; }

        public float distance { get; set; }
    }
}
