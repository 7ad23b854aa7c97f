using UnityEngine;

// An animation that can be played once or in a loop and stopped.
public abstract class LoopableAnimation : IAnimation
{
    public bool loop;

    public override string AnimationName
    {
        get { return name; }
    }
}
