// Stand-in for UnityEngine's Camera: projection settings kept and points projected to the screen, nothing rendered (the engine can't be had here).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField]
        private float m_FieldOfView = 60f;
        [SerializeField]
        private float m_NearClipPlane = 0.3f;
        [SerializeField]
        private float m_FarClipPlane = 1000f;
        [SerializeField]
        private int m_CullingMask = -1;
        [SerializeField]
        private RenderTexture m_TargetTexture;

        private float m_Aspect = -1f;

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }

        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }

        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }

        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }

        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }

        /// <summary>
        /// Holds only what was last set and is never derived from fieldOfView or the clip planes,
        /// unlike Unity, which computes it from them until it is set.
        /// </summary>
        public Matrix4x4 projectionMatrix { get; set; }

        public int pixelWidth { get { return m_TargetTexture != null ? m_TargetTexture.width : Screen.width; } }

        public int pixelHeight { get { return m_TargetTexture != null ? m_TargetTexture.height : Screen.height; } }

        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); }
            set { m_Aspect = value; }
        }

        /// <summary>
        /// Nothing is rendered here, while Unity renders this camera into targetTexture or the
        /// screen.
        /// </summary>
        public void Render() { }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float z = local.z;
            float halfHeight = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * (Mathf.Abs(z) > 1e-6f ? z : 1e-6f);
            float x = local.x / (halfHeight * aspect);
            float y = local.y / halfHeight;
            return new Vector3((x + 1f) * 0.5f * pixelWidth, (y + 1f) * 0.5f * pixelHeight, z);
        }
    }
}
