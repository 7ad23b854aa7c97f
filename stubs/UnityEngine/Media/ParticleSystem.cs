// Stand-in for UnityEngine's ParticleSystem and its called modules: settings kept, no particles (the engine can't be had here).
namespace UnityEngine
{
    /// <summary>
    /// Keeps only the emission rateOverDistance and the main startColor; no particles are emitted
    /// or simulated, unlike Unity.
    /// </summary>
    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color)
            {
                this.color = color;
            }

            public Color color { get; set; }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }
        }

        public struct EmissionModule
        {
            internal ParticleSystem m_ParticleSystem;

            public MinMaxCurve rateOverDistance
            {
                get { return m_ParticleSystem.m_RateOverDistance; }
                set { m_ParticleSystem.m_RateOverDistance = value; }
            }
        }

        public struct MainModule
        {
            internal ParticleSystem m_ParticleSystem;

            public MinMaxGradient startColor
            {
                get { return m_ParticleSystem.m_StartColor; }
                set { m_ParticleSystem.m_StartColor = value; }
            }
        }

        [SerializeField]
        private MinMaxCurve m_RateOverDistance;
        [SerializeField]
        private MinMaxGradient m_StartColor = Color.white;

        public EmissionModule emission { get { return new EmissionModule { m_ParticleSystem = this }; } }

        public MainModule main { get { return new MainModule { m_ParticleSystem = this }; } }
    }
}
