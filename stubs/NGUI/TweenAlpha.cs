// Stand-in for NGUI's TweenAlpha (NGUI can't be had here): tweens the alpha of a widget or panel.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    public float value
    {
        get { return Rect != null ? mRect.alpha : 1f; }
        set { if (Rect != null) mRect.alpha = value; }
    }

    UIRect Rect
    {
        get
        {
            if (mRect == null)
            {
                mRect = GetComponent<UIRect>();
                if (mRect == null) mRect = GetComponentInChildren<UIRect>();
            }
            return mRect;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var comp = Begin<TweenAlpha>(go, duration);
        return Setup(comp, duration, comp.value, alpha);
    }

    // The game's NGUI takes the start value after the target.
    public static TweenAlpha Begin(GameObject go, float duration, float alpha, float from)
    {
        return Setup(Begin<TweenAlpha>(go, duration), duration, from, alpha);
    }

    static TweenAlpha Setup(TweenAlpha comp, float duration, float from, float to)
    {
        comp.from = from;
        comp.to = to;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
