using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays child animations one after another; index -1 means idle, and a Play during a run is
/// ignored.
/// </summary>
public class UIAnimationSequence : IAnimation {

    [SerializeField]
    List<IAnimation> Sequence;

    Action OnEnd;

    int index = -1;
    public override string AnimationName {
        get {
            return name;
        }
    }
    public override void Play (Action callback = null) {
        if (index != -1) {
            return;
        }

        index = 0;
        OnEnd = callback;
        Loop();
    }

    public override void Stop () {
        // Calls OnEnd only while a child is in progress; when idle nothing fires.
        if (index >= 0 && index < Sequence.Count) {
            Sequence[index].Stop();
            index = -1;
            if (OnEnd != null) {
                OnEnd();
            }
        }
    }

    private void Loop () {
        if (index == Sequence.Count) {
            index = -1;
            if (OnEnd != null) {
                OnEnd();
            }
        }
        else {
            // The child receives Loop as its callback before index moves on; a child finishing
            // synchronously would run Loop before the increment.
            Sequence[index].Play(() => Loop());
            index++;
        }
    }


}
