/*
 * Plays every UIAppearanceAnimation under this object in the show or the hide direction at once,
 * and calls one callback when all of them have reported back. Outside play mode the trigger list
 * is rebuilt in Awake and whenever a child appearance animation asks for it. The list is
 * serialized so that play mode can use it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class ScreenAnimator : MonoBehaviour {
    [HideInInspector]
    [SerializeField]
    List<UIAppearanceAnimation> triggers = new List<UIAppearanceAnimation>();

    int finished = 0;
    Action onFinished = null;
    bool Playing;

    void Awake () {
        if (!Application.isPlaying)
            Initialize();
    }

    public void Initialize () {
        triggers.Clear();
        triggers.AddRange(GetComponentsInChildren<UIAppearanceAnimation>(true));
    }

    public void SampleShowStart () {
        foreach (var animator in triggers) {
            animator.SampleShowStart();
        }
    }

    public void Show (Action callback = null) {
        Play(true, callback);
    }
    public void Hide (Action callback = null) {
        Play(false, callback);
    }

    public void Play (bool show, Action callback = null) {
        // A play that is already running is stopped first, which fires its callback before the new
        // one is stored.
        Stop();

        var count = triggers.Count;
        // With no triggers the callback is called at once.
        if (count == 0) {
            if (callback != null)
                callback();
            return;
        }

        finished = 0;
        Playing = true;
        onFinished = callback;

        foreach (var anim in triggers) {
            anim.Play(show, OnTriggerFinished);
        }
    }

    public void Stop () {
        // Stopping a running play fires its pending callback even though the triggers did not
        // finish.
        if (!Playing) return;

        foreach (var anim in triggers) {
            anim.Stop();
        }
        FireOnFinished();
    }

    void OnTriggerFinished () {
        finished++;
        // Finish reports are counted rather than tracked per trigger, so the callback fires once
        // the count reaches the number of triggers.
        if (finished >= triggers.Count) {
            FireOnFinished();
        }
    }

    void FireOnFinished () {
        finished = 0;
        Playing = false;

        if (onFinished != null)
            onFinished();
    }
}
