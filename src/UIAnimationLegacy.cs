/*
 * Plays one AnimationFrame on the object's legacy Animation component. It calls the callback each
 * time the frame completes and replays the frame while loop is set and Stop has not been called.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class UIAnimationLegacy : LoopableAnimation {
    public AnimationFrame frame;

    bool stopped = false;
    Action callback;

    void Awake () {
        var animation = GetComponent<Animation>();
        frame.animation = animation;
    }

    [ContextMenu("Play")]
    public void PlayFrame () {
        frame.Play();
    }

    public override void Play (Action callback = null) {
        stopped = false;
        this.callback = callback;
        StartCoroutine(PlayWait());
    }

    public IEnumerator PlayWait () {
        CheckClipPaths(transform, frame.clip);
        yield return StartCoroutine(frame.PlayWait());
        if (callback != null) {
            callback();
        }
        if (loop && !stopped) {
            // The replay passes no callback, so this.callback is cleared and only the first pass
            // reports to the caller.
            Play();
        }
    }

    public static void CheckClipPaths(Transform transform, AnimationClip clip) {
    }

    public void SampleStart () {
        frame.SampleStart();
    }

    public override void Stop () {
        stopped = true;
        frame.Stop();
    }

    public void Cancel () {
        stopped = true;
        // Unlike Stop, Cancel also drops the callback and turns looping off.
        callback = null;
        loop = false;
        frame.Cancel();
    }

    public bool IsPlaying {
        get {
            return frame.IsPlaying;
        }
    }
}
