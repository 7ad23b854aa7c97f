// Stand-in for UnityEngine's legacy Animation, AnimationClip, AnimationState and Animator: clips, states and parameters kept, nothing animated;
// a clip's events are sent to the animation's object as a sample passes their time (the engine can't be had here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        [SerializeField]
        private float m_Length;
        [SerializeField]
        private float m_FrameRate = 60f;

        public float length { get { return m_Length; } }

        public float frameRate { get { return m_FrameRate; } set { m_FrameRate = value; } }

        public WrapMode wrapMode { get; set; }

        private List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public AnimationEvent[] events { get { return m_Events.ToArray(); } set { m_Events = new List<AnimationEvent>(value ?? new AnimationEvent[0]); } }

        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }
    }

    public sealed class AnimationState
    {
        public AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip;
            this.name = name;
        }

        public AnimationClip clip { get; private set; }

        public string name { get; private set; }

        public bool enabled { get; set; }

        public float speed { get; set; } = 1f;

        /// <summary>
        /// Nothing in this stub advances time, even while the state is enabled; Unity moves it
        /// forward each frame by speed, whereas here a caller sets time before Sample for events to
        /// fire.
        /// </summary>
        public float time { get; set; }

        public float weight { get; set; }

        // the time of the last sample, so that each event is sent once as a sample passes it
        internal float sampledTime = -1f;
    }

    public sealed class Animation : Behaviour
    {
        [SerializeField]
        private AnimationClip m_Animation;
        [SerializeField]
        private AnimationClip[] m_Animations = new AnimationClip[0];

        private List<AnimationState> states;

        private List<AnimationState> States
        {
            get
            {
                if (states == null)
                {
                    states = new List<AnimationState>();
                    foreach (var c in m_Animations)
                    {
                        if (c != null)
                        {
                            states.Add(new AnimationState(c, c.name));
                        }
                    }
                }
                return states;
            }
        }

        public AnimationClip clip { get { return m_Animation; } set { m_Animation = value; } }

        public AnimationState this[string name]
        {
            get { return States.Find(s => s.name == name); }
        }

        public bool isPlaying
        {
            get { return States.Exists(s => s.enabled); }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            States.RemoveAll(s => s.name == newName);
            States.Add(new AnimationState(clip, newName));
        }

        public AnimationClip GetClip(string name)
        {
            var state = this[name];
            return state != null ? state.clip : null;
        }

        public bool IsPlaying(string name)
        {
            var state = this[name];
            return state != null && state.enabled;
        }

        public bool Play()
        {
            return m_Animation != null && Play(m_Animation.name);
        }

        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null)
            {
                return false;
            }
            foreach (var s in States)
            {
                s.enabled = s == state;
            }
            state.time = 0f;
            state.weight = 1f;
            state.sampledTime = -1f;
            return true;
        }

        public void Stop()
        {
            foreach (var s in States)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public void Stop(string name)
        {
            var state = this[name];
            if (state != null)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        public void Sample()
        {
            foreach (var state in States.ToArray())
            {
                if (!state.enabled || state.clip == null)
                {
                    continue;
                }
                // a sample back to the start (a new play) sends the events again
                var from = state.time < state.sampledTime ? -1f : state.sampledTime;
                state.sampledTime = state.time;
                foreach (var evt in state.clip.events)
                {
                    if (evt.time > from && evt.time <= state.time)
                    {
                        gameObject.SendMessage(evt.functionName, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        internal int m_NameHash;

        public bool IsName(string name)
        {
            return Animator.StringToHash(name) == m_NameHash;
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        private readonly HashSet<int> triggers = new HashSet<int>();
        private int stateHash;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public static int StringToHash(string name)
        {
            // Hashes here come from string.GetHashCode, so they differ from Unity's and, on
            // runtimes that randomize string hashing, from one run to the next; compare them only
            // within one process.
            return (name ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Any name is accepted and stored here, whereas Unity's Animator sets only parameters its
        /// controller defines and warns about others.
        /// </summary>
        public void SetFloat(string name, float value) { floats[StringToHash(name)] = value; }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(StringToHash(name), out value) ? value : 0f;
        }

        public void SetBool(string name, bool value) { bools[StringToHash(name)] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(StringToHash(name), out value) && value;
        }

        /// <summary>
        /// Triggers are only recorded here and nothing reads or clears them, whereas Unity's
        /// controller resets a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(StringToHash(name)); }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            // Only the name hash is kept: layer and normalizedTime are ignored and no controller
            // is checked, so any name becomes the current state, where Unity plays only a state
            // its controller has.
            stateHash = StringToHash(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_NameHash = stateHash };
        }
    }
}
