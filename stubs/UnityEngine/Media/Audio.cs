// Stand-in for UnityEngine's AudioClip, AudioSource and AudioListener: what is set is kept, no sound plays (the engine can't be had here).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField]
        private float m_Length;

        public float length { get { return m_Length; } }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip m_Clip;
        [SerializeField]
        private float m_Volume = 1f;
        [SerializeField]
        private bool m_Mute;
        [SerializeField]
        private bool m_Loop;

        private bool playing;
        private float startTime;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }

        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }

        public bool mute { get { return m_Mute; } set { m_Mute = value; } }

        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        public bool isPlaying
        {
            get { return playing && m_Clip != null && (m_Loop || Time.time - startTime < m_Clip.length); }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        /// <summary>
        /// Does nothing here, while Unity plays the clip once, scaled by volumeScale, without
        /// replacing clip or stopping what plays.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public sealed class AudioListener : Behaviour
    {
        private static float s_Volume = 1f;

        public static float volume { get { return s_Volume; } set { s_Volume = Mathf.Clamp01(value); } }
    }
}
