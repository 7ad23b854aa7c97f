using System;
using UnityEngine;

// Something on a UI object that plays, calls back when it ends and can be stopped; sequences and
// shots of them are animations too.
public abstract class IAnimation : MonoBehaviour
{
    public abstract string AnimationName { get; }

    public abstract void Play(Action callback = null);

    public abstract void Stop();
}
