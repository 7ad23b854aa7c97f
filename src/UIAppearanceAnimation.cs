/*
 * Holds a show and a hide AnimationFrame on the same legacy Animation and plays one of them after
 * that frame's own delay. When the frame ends it samples the end state and fires the callback two
 * frames later. Outside play mode, creating or destroying the component makes the parent
 * ScreenAnimator rebuild its trigger list.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animation))]
[ExecuteInEditMode]
public class UIAppearanceAnimation : MonoBehaviour {

    [Serializable]
    class Frame : AnimationFrame {
        public float delay;
    }

    [SerializeField]
    private Frame show;

    [SerializeField]
    private Frame hide;

    void Awake () {
        if (!Application.isPlaying) {
            InitAnimator();
            return;
        }

        // Both frames share one Animation component, which is why Play stops both before starting
        // either.
        var animation = GetComponent<Animation>();
        show.animation = animation;
        hide.animation = animation;
    }

    public void SampleShowStart () {
        show.SampleStart();
    }

    void OnDestroy () {
        if (!Application.isPlaying)
            InitAnimator();
    }

    void InitAnimator () {
        var animator = GetComponentInParent<ScreenAnimator>();
        if (animator != null) {
            animator.Initialize();
        }
    }

    public void Play (bool show, Action callback) {
        StartCoroutine(Play(show ? this.show : hide, callback));
    }


    private IEnumerator Play (Frame t, Action callback) {
        UIAnimationLegacy.CheckClipPaths(transform, t.clip);

        // Stopping both frames before sampling means a show that interrupts a hide does not leave
        // both playing.
        Stop();

        t.SampleStart();
        yield return new WaitForSeconds(t.delay);
        yield return StartCoroutine(t.PlayWait());

        // The frame's end state is sampled again once playback has finished.
        t.SampleEnd();
        StartCoroutine(WaitAndFire(callback));
    }

    public void Stop () {
        show.Stop();
        hide.Stop();
    }

    IEnumerator WaitAndFire (Action action) {
        yield return null;
        yield return null;
        action.Fire();
    }
}
