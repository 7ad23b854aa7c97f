/*
 * Plays named clips on this object through a PlayableGraph instead of an Animator controller. Each
 * state's clip feeds one mixer input. Update advances the current state either by cross-fading
 * mixer weights (Blend) or by stepping clip time through the state's frame range (PlayAnimation).
 * Init builds the graph once, lazily, from States, and Play, Sample and Stop choose the state and
 * action. When a non-looping state ends, the graph is stopped after that frame and the stored
 * callback fires. Timed sounds play from a per-run copy of the state's cue lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Animations;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;
using UnityEngine.Serialization;

[DisallowMultipleComponent]
public class Planimator : MonoBehaviour
{
    #region Constants

    /// <summary>
    /// The step Update performs; Idle makes the next Update disable the component.
    /// </summary>
    private enum Action
    {
        Idle,
        PlayAnimation,
        Blend,
    }

    #endregion


    #region Nested types

    /// <summary>
    /// One state: a clip, a frame range spread over RangeDuration seconds, blend-in settings, and
    /// sound cues for both the blend and playback.
    /// </summary>
    [Serializable]
    public class PlanimatorState
    {
        #region Fields

        [SerializeField, FormerlySerializedAs("Clip")]
        private AnimationClip clip;

        private string clipName;

        public string Name;
        public float BlendDuration;
        public AnimationCurve BlendCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        public List<AnimSound> BlendSounds;
        public bool Loop;
        public bool IgnoreTimeScale;

        public int RangeStart;
        public int RangeEnd;
        public float RangeDuration;
        public List<AnimSound> AnimSounds;

        #endregion


        #region Properties

        public AnimationClip Animation
        {
            get
            {
                return clip;
            }
            set
            {
                if (clip == value)
                {
                    return;
                }

                clipName = null;
                clip = value;

                DefaultRange();
            }
        }

        /// <summary>
        /// An empty Name falls back to the clip name. GetStateIndex matches against this value, so
        /// among states with the same name the first one always wins.
        /// </summary>
        public string StateName
        {
            get
            {
                if (clipName == null && clip != null)
                {
                    clipName = clip.name;
                }

                if (string.IsNullOrEmpty(Name))
                {
                    return clipName;
                }

                return Name;
            }
        }

        public int FrameCount
        {
            // Rounds up: a 1.01 s clip at 30 fps has 30.3 frames, so the count is 31.
            get { return Mathf.CeilToInt(clip.length * clip.frameRate); }
        }

        public bool CustomRange
        {
            get
            {
                if (clip == null)
                {
                    return false;
                }
                return RangeStart != 0 || RangeEnd != FrameCount || !MathfUtils.EqualsByEpsilon(RangeDuration, clip.length);
            }
        }

        #endregion


        #region Methods

        public void ValidateRange()
        {
            if (clip == null)
            {
                return;
            }

            RangeStart = Mathf.Clamp(RangeStart, 0, FrameCount);
            RangeEnd = Mathf.Clamp(RangeEnd, 0, FrameCount);
        }

        public void DefaultRange()
        {
            RangeStart = 0;
            RangeEnd = 0;
            RangeDuration = 0;

            if (clip != null)
            {
                RangeEnd = FrameCount;
                RangeDuration = clip.length;
            }
        }

        public float LerpTime(float lerpCoef)
        {
            lerpCoef = Mathf.Clamp01(lerpCoef);
            var frame = Mathf.Lerp(RangeStart, RangeEnd, lerpCoef);
            return frame / clip.frameRate;
        }

        /// <summary>
        /// Turns seconds since the run began into clip time. The elapsed time is clamped to
        /// RangeDuration and scaled over the frame range, so a range can play faster or slower than
        /// the clip. Example: frames 0 to 60 at 30 fps over 4 s give frame 15, clip time 0.5 s, at
        /// 1 s.
        /// </summary>
        public float EvaluateFrame(float time)
        {
            time = Mathf.Clamp(time, 0, RangeDuration);
            var frame = 0f;
            var randSpane = !MathfUtils.EqualsByEpsilon(RangeDuration, 0);
            if (randSpane)
            {
                // With zero duration the frame stays 0, so the result is the clip start whatever
                // RangeStart is.
                frame = Mathf.Lerp(RangeStart, RangeEnd, time / RangeDuration);
            }
            return frame / clip.frameRate;
        }

        public float DeltaTime()
        {
            var t = Time.unscaledDeltaTime;
            // A real frame gap of 0.5 s or more advances only 0.01 s. Otherwise the step is scaled
            // or unscaled time, as IgnoreTimeScale selects.
            return t < 0.5f ? (IgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) : 0.01f;
        }

        public AnimSound AddBlendSound()
        {
            if (BlendSounds == null)
            {
                BlendSounds = new List<AnimSound>();
            }
            BlendSounds.Add(new AnimSound());
            return BlendSounds[BlendSounds.Count - 1];
        }

        /// <summary>
        /// Blend cues in the copy keep only clip and time, with source and volume at their
        /// defaults. AnimSounds are not copied, and BlendCurve is shared by reference.
        /// </summary>
        public PlanimatorState Clone()
        {
            List<AnimSound> blendSound = null;
            if (BlendSounds != null)
            {
                blendSound = BlendSounds.Select(s => new AnimSound { Audio = s.Audio, Time = s.Time }).ToList();
            }

            return new PlanimatorState
            {
                Name = Name,
                clip = clip,

                BlendDuration = BlendDuration,
                BlendCurve = BlendCurve,
                BlendSounds = blendSound,

                Loop = Loop,
                IgnoreTimeScale = IgnoreTimeScale,
                RangeStart = RangeStart,
                RangeEnd = RangeEnd,
                RangeDuration = RangeDuration
            };
        }

        #endregion
    }

    #endregion


    #region Fields

    [SerializeField]
    public bool PlayOnStart;

    [SerializeField]
    public List<PlanimatorState> States;

    public bool Debug;

    /// <summary>
    /// Index into States of the active state; -1 until Play or Sample picks one, and it stays set
    /// after a state ends.
    /// </summary>
    private int currentState = -1;

    private PlayableGraph graph;
    private AnimationMixerPlayable mixer;
    private List<Playable> playables;

    private Action currentAction;
    private float currentTime;
    private List<AnimSound> currentSounds;

    /// <summary>
    /// One-shot finish callback, fired by Stop or when a non-looping state ends.
    /// </summary>
    private System.Action callback;

    #endregion

    #region Properties

    public string CurrentStateName
    {
        get { return currentState != -1 ? States[currentState].StateName : null; }
    }

    private PlanimatorState CurrentState
    {
        get { return currentState != -1 ? States[currentState] : null; }
    }

    /// <summary>
    /// Sum of all input weights, or -1 before the graph exists. Blend uses it to tell a full mix
    /// (about 1) from a partial one.
    /// </summary>
    private float MixerWeight
    {
        get
        {
            if (!mixer.IsValid())
            {
                return -1f;
            }

            var sum = 0f;
            for (var i = 0; i < States.Count; i++)
            {
                sum += mixer.GetInputWeight(i);
            }
            return sum;
        }
    }

    #endregion


    #region Methods

    public bool IsCurrentState(string stateName = "")
    {
        return CurrentState != null && string.Equals(CurrentState.StateName, stateName);
    }

    public bool ContainsState(string stateName)
    {
        return GetStateIndex(stateName) != -1;
    }

    public void PlayDefault(System.Action onFinish = null)
    {
        if (States.Count > 0)
        {
            Play(States[0].StateName, onFinish);
        }
    }

    public void Play(string stateName)
    {
        Play(stateName, null);
    }

    /// <summary>
    /// Does not restart a state that is already current, even if it has already finished.
    /// </summary>
    public void PlayOneShot(string stateName)
    {
        if (!IsCurrentState(stateName))
        {
            Play(stateName, null);
        }
    }

    private void Init()
    {
        if (graph.IsValid())
        {
            return;
        }

        var animator = gameObject.GetComponent<Animator>();
        if (animator == null)
        {
            animator = gameObject.AddComponent<Animator>();
        }

        animator.runtimeAnimatorController = null;

        graph = PlayableGraph.Create();
        var output = AnimationPlayableOutput.Create(graph, "Animation", animator);
        mixer = AnimationMixerPlayable.Create(graph, States.Count);
        output.SetSourcePlayable(mixer);

        playables = new List<Playable>(States.Count);

        // One input per state, in list order, so mixer input i and playables[i] belong to
        // States[i]; the list must not change after Init.
        for (var i = 0; i < States.Count; ++i)
        {
            States[i].Animation.wrapMode = WrapMode.Once;
            var clip = AnimationClipPlayable.Create(graph, States[i].Animation);
            playables.Add(clip);
            graph.Connect(clip, 0, mixer, i);
        }

        GraphVisualizerClient.Show(graph, name);
        enabled = false;
    }

    public void Sample(float timeCoef = 0f)
    {
        if (States.Count > 0)
        {
            Sample(States[0].StateName, timeCoef);
        }
    }

    /// <summary>
    /// Poses the object at a fraction of a state's range without animating. The state gets full
    /// weight and the others zero, clip and mixer time are set, and the mixer is paused. The action
    /// becomes Idle, so a running Update turns the component off.
    /// </summary>
    public void Sample(string stateName, float timeCoef = 0f)
    {
        if (!graph.IsValid())
        {
            Init();
        }

        var stIndex = GetStateIndex(stateName);
        if (stIndex == -1)
        {
            return;
        }

        currentState = stIndex;

        var state = States[stIndex];
        var time = state.LerpTime(timeCoef);

        for (var i = 0; i < States.Count; i++)
        {
            mixer.SetInputWeight(i, 0f);
        }
        mixer.SetInputWeight(stIndex, 1f);
        mixer.SetTime(time);
        playables[stIndex].SetTime(time);
        mixer.Pause();

        currentAction = Action.Idle;

        if (!graph.IsPlaying())
        {
            graph.Play();
        }
    }

    public void Play(string stateName, System.Action onFinish)
    {
        var stIndex = GetStateIndex(stateName);
        if (stIndex == -1)
        {
            // An unknown name finishes at once by firing the callback.
            onFinish.Fire();
            return;
        }

        if (!graph.IsValid())
        {
            Init();
        }

        if (!graph.IsPlaying())
        {
            graph.Play();
        }

        callback = onFinish;

        enabled = true;
        currentState = stIndex;
        // Rewinds the clip to the range start before choosing how to continue.
        playables[currentState].SetTime(States[currentState].EvaluateFrame(0f));

        var w = mixer.GetInputWeight(stIndex);

        // A state already at nearly full weight plays at once; any other state blends in from its
        // current weight. With weight 0.5 and BlendDuration 0.4 the blend resumes at 0.2 s, and
        // only blend cues at 0.2 s or later remain.
        if (w >= 0.99f)
        {
            currentAction = Action.PlayAnimation;
            currentSounds = States[currentState].AnimSounds.CloneSounds();
            currentTime = 0f;
            PlayAnimation();
        }
        else
        {
            currentAction = Action.Blend;
            currentTime = w * States[stIndex].BlendDuration;
            currentSounds = States[stIndex].BlendSounds.Where(s => s.Time >= currentTime).ToList();

            Blend();
        }
    }

    /// <summary>
    /// Unlike a natural end, this stops the graph and fires the callback immediately.
    /// </summary>
    public void Stop()
    {
        if (graph.IsValid())
        {
            graph.Stop();
        }

        enabled = false;
        currentAction = Action.Idle;

        var cachedCallback = callback;
        callback = null;
        cachedCallback.Fire();
    }

    private int GetStateIndex(string stateName)
    {
        for (var i = 0; i < States.Count; i++)
        {
            if (States[i].StateName.Equals(stateName))
            {
                return i;
            }
        }

        return -1;
    }

    #endregion

    #region Unity

    private void Start()
    {
        if (!graph.IsValid())
        {
            Init();
        }

        if (PlayOnStart && States.Count > 0)
        {
            Play(States[0].StateName);
        }
    }

    private void OnDestroy()
    {
        if (graph.IsValid())
        {
            graph.Destroy();
        }
    }

    private void Update()
    {
        switch (currentAction)
        {
            case Action.Idle:
                // Turns the component off, so Update stops running until Play enables it again.
                enabled = false;
                break;
            case Action.PlayAnimation:
                currentTime += States[currentState].DeltaTime();
                PlayAnimation();
                break;
            case Action.Blend:

                currentTime += States[currentState].DeltaTime();
                Blend();
                break;
            default:
                if (UnityEngine.Debug.isDebugBuild)
                {
                    throw new ArgumentOutOfRangeException();
                }
                break;
        }
    }

    private void PlayAnimation()
    {
        var frame = States[currentState].EvaluateFrame(currentTime);

        mixer.SetTime(frame);
        playables[currentState].SetTime(frame);

        currentSounds.PlayAndRemoveExpired(currentTime);

        // A looping state keeps the overshoot past RangeDuration and reloads its sound copy. Any
        // other state ends on its last frame.
        if (currentTime >= States[currentState].RangeDuration)
        {
            if (States[currentState].Loop)
            {
                currentTime -= States[currentState].RangeDuration;
                currentSounds = States[currentState].AnimSounds.CloneSounds();
            }
            else
            {
                enabled = false;
                currentAction = Action.Idle;

                currentTime = 0f;
                // The mixer is only paused here; the coroutine stops the graph after the current
                // frame has ended.
                mixer.Pause();

                StartCoroutine(WaitLastFrameUpdate());
            }
        }
    }

    #endregion

    #region Coroutine

    private IEnumerator WaitLastFrameUpdate()
    {
        // The callback field is cleared before invoking, so a callback set from inside the
        // callback survives.
        yield return new WaitForEndOfFrame();
        graph.Stop();

        var cachedCallback = callback;
        callback = null;
        cachedCallback.Fire();
    }

    #endregion


    #region Implementation

    /// <summary>
    /// Fades the current state in along BlendCurve over BlendDuration and shares the remaining
    /// weight among the other inputs.
    /// </summary>
    private void Blend()
    {
        var ownWeigth = 1f;
        // A BlendDuration of zero or less jumps to full weight, and the end check below then
        // switches to playback in the same frame.
        if (States[currentState].BlendDuration > 0)
        {
            ownWeigth = States[currentState].BlendCurve.Evaluate(currentTime / States[currentState].BlendDuration);
        }
        var othersWeigth = 1f - ownWeigth;


        var mixerWeight = MixerWeight;
        // If weights do not sum to about 1, the same delta is subtracted from every other input,
        // never going below zero.
        if (mixerWeight < 0.99f)
        {
            var remove = ownWeigth - mixer.GetInputWeight(currentState);
            for (var i = 0; i < States.Count; i++)
            {
                if (i != currentState)
                {
                    mixer.SetInputWeight(i, Mathf.Max(0f, mixer.GetInputWeight(i) - remove));
                }
            }
        }
        else
        {
            // The others are scaled together so the total stays 1. With own weight 0, others at
            // 0.6 and 0.4, and a new own weight of 0.5, mul is 0.5/1 and the others become 0.3 and
            // 0.2.
            var othersPrevWeight = mixerWeight - mixer.GetInputWeight(currentState);

            // If no other input had weight there is nothing to scale, and only the own weight
            // changes.
            if (!MathfUtils.EqualsByEpsilon(othersPrevWeight, 0))
            {
                var mul = othersWeigth / othersPrevWeight;

                for (var i = 0; i < States.Count; i++)
                {
                    if (i != currentState)
                    {
                        mixer.SetInputWeight(i, mixer.GetInputWeight(i) * mul);
                    }
                }
            }
        }

        mixer.SetInputWeight(currentState, ownWeigth);

        currentSounds.PlayAndRemoveExpired(currentTime);


        // Once the blend time is used up, playback starts at the range beginning with a fresh copy
        // of the animation sounds; time past BlendDuration is dropped.
        if (currentTime >= States[currentState].BlendDuration)
        {
            currentAction = Action.PlayAnimation;
            currentSounds = States[currentState].AnimSounds.CloneSounds();
            currentTime = 0f;
        }
    }

    #endregion
}
