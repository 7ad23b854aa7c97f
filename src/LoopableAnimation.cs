using System;
using UnityEngine;

// An animation that can be played once or in a loop and stopped.
public abstract class LoopableAnimation : MonoBehaviour
{
    public bool loop;

    public abstract void Play(Action callback = null);

    public abstract void Stop();
}
