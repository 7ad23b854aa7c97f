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
        if (index > 0 && index <= Sequence.Count) {
            var playing = Sequence[index - 1];
            index = -1;
            playing.Stop();
            if (OnEnd != null) {
                OnEnd();
            }
        }
    }

    private void Loop () {
        // A child stopped by Stop still reports its end; the stopped sequence ignores it.
        if (index < 0) {
            return;
        }
        if (index == Sequence.Count) {
            index = -1;
            if (OnEnd != null) {
                OnEnd();
            }
        }
        else {
            // index moves on before the child plays, so a child finishing synchronously
            // runs Loop with the next position already set.
            int current = index;
            index++;
            Sequence[current].Play(() => Loop());
        }
    }


}
