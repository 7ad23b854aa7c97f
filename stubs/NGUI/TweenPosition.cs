// Stand-in for NGUI's TweenPosition (NGUI can't be had here): tweens an object's position.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            if (worldSpace) transform.position = value;
            else transform.localPosition = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin(go, duration, pos, true); }

    // The game's NGUI reads the flag as local space: true moves localPosition, false the world position.
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool local)
    {
        var comp = Begin<TweenPosition>(go, duration);
        comp.worldSpace = !local;
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
