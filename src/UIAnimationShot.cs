using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays all children at once and calls OnEnd when the count of finished children reaches
/// Shot.Count.
/// </summary>
public class UIAnimationShot : IAnimation {
    [SerializeField]
    List<IAnimation> Shot;

    Action OnEnd;

    int ended = 0;

    public override string AnimationName {
        get {
            return name;
        }
    }

    public override void Play (Action callback = null) {
        ended = 0;
        OnEnd = callback;

        Shot.ForEach(anim => anim.Play(() => OnAnimEnd()));
        if (Shot.Count == 0 && OnEnd != null) {
            OnEnd();
        }
    }

    private void OnAnimEnd () {
        ended++;
        // An empty list fires OnEnd from Play; Stop fires it and any later child finishes do not
        // fire it again.
        if (ended == Shot.Count) {
            if (OnEnd != null) {
                OnEnd();
            }
        }
    }

    public override void Stop () {
        Action callback = OnEnd;
        OnEnd = null;
        Shot.ForEach(anim => anim.Stop());
        if (callback != null) {
            callback();
        }
    }


}
