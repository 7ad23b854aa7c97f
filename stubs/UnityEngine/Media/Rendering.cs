// Stand-in for UnityEngine's rendering holders: Rendering enums, ReflectionProbe, Graphics, GL, Gizmos, ScreenCapture; Blit copies pixels and GL.Clear fills the active render texture, nothing else is drawn (the engine can't be had here).
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        Zero = 0,
        One = 1,
        DstColor = 2,
        SrcColor = 3,
        OneMinusDstColor = 4,
        SrcAlpha = 5,
        OneMinusSrcColor = 6,
        DstAlpha = 7,
        OneMinusDstAlpha = 8,
        SrcAlphaSaturate = 9,
        OneMinusSrcAlpha = 10
    }

    public enum ReflectionProbeMode { Baked = 0, Realtime = 1, Custom = 2 }
}

namespace UnityEngine
{
    public sealed class ReflectionProbe : Behaviour
    {
        [SerializeField]
        private Vector3 m_Center;
        [SerializeField]
        private Vector3 m_Size = new Vector3(10f, 10f, 10f);
        [SerializeField]
        private ReflectionProbeMode m_Mode;
        [SerializeField]
        private Texture m_BakedTexture;
        [SerializeField]
        private Texture m_CustomBakedTexture;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        public ReflectionProbeMode mode { get { return m_Mode; } set { m_Mode = value; } }

        public Texture bakedTexture { get { return m_BakedTexture; } set { m_BakedTexture = value; } }

        public Texture customBakedTexture { get { return m_CustomBakedTexture; } set { m_CustomBakedTexture = value; } }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (dest != null && source != null)
            {
                dest.CopyFrom(source);
            }
        }

        // The material's shader can't run here, so the source is copied as it is.
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1)
        {
            Blit(source, dest);
        }
    }

    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
            if (clearColor && RenderTexture.active != null)
            {
                RenderTexture.active.Fill(backgroundColor);
            }
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>
        /// The gizmo calls draw nothing here, while Unity draws them in the Scene view.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius) { }

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// No file is written here, while Unity saves the rendered frame as a PNG under that name.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }
}
