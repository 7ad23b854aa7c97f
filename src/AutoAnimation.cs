/*
 * Base for tweens that run on their own. Play resets the elapsed time and the delay and copies the
 * sound list. Each Update, or Editor_Update in the editor, counts down the delay, advances the
 * elapsed time, maps it through the curve and passes the result to the subclass's Apply. It also
 * plays sounds that are due and checks for the end. At the end a looping run wraps its time and
 * reloads its sounds, and any other run switches off; both then fire the one-shot callback.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Animations;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

public abstract class AutoAnimation : LoopableAnimation
{
    #region Fields

    /// <summary>
    /// When set, the next Play draws one random delay and copies it to every AutoAnimation on the
    /// object. It then clears the flag on all of them, so the draw happens only once.
    /// </summary>
    [FormerlySerializedAs("randomDelay"), HideInInspector]
    public bool syncRandomDelay;
    [HideInInspector]
    public float delay;

    [HideInInspector]
    [SerializeField]
    public List<AnimSound> Sounds;

    [SerializeField]
    private bool runOnStart = true;

    [SerializeField]
    protected float time = 0.5f;

    [SerializeField]
    protected AnimationCurve changeCurve = AnimationCurve.Linear(0, 0, 1f, 1f);

    private Action callback;

    /// <summary>
    /// Elapsed seconds of the current run. A negative value means idle, which UpdateImpl and
    /// Running both check.
    /// </summary>
    private float timeSpent = -1f;

    private List<AnimSound> currentSounds;

    private float editorStartDelay;

    private float delayLeft;

    #endregion

    #region Properties

    public bool Running { get { return timeSpent >= 0f && timeSpent <= time; } }
    public float AnimTime
    {
        get { return time; }
        set { time = value; }
    }

    #endregion

    #region Methods

    protected abstract void Apply(float curveVal);

    public abstract void StartFromCurrentValue();

    public abstract void CurrentValueFromStart();

    public abstract void EndFromCurrentValue();

    public abstract void CurrentValueFromEnd();

    #endregion

    #region Unity

    protected virtual void Start()
    {
        if (runOnStart)
        {
            Play();
        }
    }

    #endregion

    #region LoopableAnimation

    public override void Play(Action callback = null)
    {
        this.callback = callback;

        if (syncRandomDelay)
        {
            // Overwrites delay with the drawn value, so later plays start from it and not from the
            // original maximum; for example, delay 2 may become 0.7.
            delay = Random.Range(0, delay);
            var automations = GetComponents<AutoAnimation>();
            foreach (var automation in automations)
            {
                automation.syncRandomDelay = false;
                automation.delay = delay;
                automation.delayLeft = delay;
            }
        }

        timeSpent = 0f;
        delayLeft = delay;
        // Works on a copy, so PlayAndRemoveExpired can drop played cues without touching the
        // serialized list.
        currentSounds = Sounds.CloneSounds();
    }

    public virtual void Editor_StartAnimation()
    {
        editorStartDelay = delay;
        Play();
    }

    public virtual void Editor_StopAnimation()
    {
        delay = editorStartDelay;
        Stop();
    }

    public override void Stop()
    {
        FinalizeAnimation();
        timeSpent = -1f;
        FireCallback();
    }

    #endregion

    #region Animation

    public void Sample(float normalized)
    {
        var curveVal = changeCurve.Evaluate(normalized);
        Apply(curveVal);
    }

    /// <summary>
    /// Copies timing, curve and delay settings but not sounds or subclass endpoints; the curve
    /// object is shared, not cloned.
    /// </summary>
    public void CopyProps(AutoAnimation from)
    {
        runOnStart = from.runOnStart;
        AnimTime = from.AnimTime;

        changeCurve = from.changeCurve;

        syncRandomDelay = from.syncRandomDelay;
        delay = from.delay;
    }

    /// <summary>
    /// Unlike Stop, this never fires the callback, which stays stored until the next Play
    /// overwrites it.
    /// </summary>
    public void Cancel(bool finalize = true)
    {
        if (finalize)
        {
            FinalizeAnimation();
        }
        timeSpent = -1f;
    }

    #endregion

    #region Implementation

    private void FinalizeAnimation()
    {
        var curveVal = changeCurve.Evaluate(1f);
        // Finalize
        Apply(curveVal);
    }

    public void Editor_Update(float dt)
    {
        UpdateImpl(dt);
    }

    private void Update()
    {
        UpdateImpl(Time.unscaledDeltaTime);
    }

    private void UpdateImpl(float dt)
    {
        // A frame of 0.2 s or longer is counted as 0.03 s, so a stall does not skip most of the
        // animation.
        if (dt >= 0.2f)
        {
            dt = 0.03f;
        }

        // Delay counting, from each Play
        if (delayLeft > 0)
        {
            // A frame spent on the delay does not advance timeSpent, and any overshoot past zero
            // is dropped.
            delayLeft -= dt;
            return;
        }

        // Working only when is on (timeSpent >= 0)
        if (timeSpent < 0)
        {
            return;
        }

        timeSpent += dt;

        // Normalized timeSpent
        var normalized = Mathf.Clamp01(timeSpent / time);
        // With time 0.5 and timeSpent 0.3 the curve is sampled at 0.6; time beyond the end is held
        // at 1.
        var curveVal = changeCurve.Evaluate(normalized);
        Apply(curveVal);
        currentSounds.PlayAndRemoveExpired(timeSpent);
        CheckFinish();
    }

    private void CheckFinish()
    {
        if (timeSpent < time)
        {
            return;
        }

        if (loop)
        {
            currentSounds = Sounds.CloneSounds();
            // Keeps the overshoot: time 0.5 and timeSpent 0.53 restart the cycle at 0.03.
            timeSpent -= time;
        }
        else
        {
            timeSpent = -1f;
        }
        FireCallback();
    }

    private void FireCallback()
    {
        // The field is cleared before the callback is invoked. A callback that calls Play again
        // therefore keeps its newly registered callback instead of having it wiped.
        var cachedCallback = callback;
        callback = null;
        cachedCallback.Fire();
    }

    #endregion

    #region Statics and Helper

    public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float coef)
    {
        return a * (1 - coef) + b * coef;
    }

    protected static Color LerpUnclamped(Color a, Color b, float coef)
    {
        return a * (1 - coef) + b * coef;
    }

    protected static float LerpUnclamped(float a, float b, float coef)
    {
        // Linear blend with no clamping, used by subclasses: a=0, b=10 and coef 1.5 give 15.
        return a * (1 - coef) + b * coef;
    }

    protected static Rect LerpUnclamped(Rect from, Rect to, float coef)
    {
        var x = LerpUnclamped(from.x, to.x, coef);
        var y = LerpUnclamped(from.y, to.y, coef);
        var width = LerpUnclamped(from.width, to.width, coef);
        var height = LerpUnclamped(from.height, to.height, coef);
        return new Rect(x, y, width, height);
    }

    #endregion

    #region ContextMenu

    [ContextMenu("Play")]
    private void ContextMenu_Play()
    {
        Play();
    }
    
    #endregion
}
