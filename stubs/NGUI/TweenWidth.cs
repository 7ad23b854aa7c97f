// Stand-in for NGUI's TweenWidth (NGUI can't be had here): tweens a widget's width.
using UnityEngine;

public class TweenWidth : UITweener
{
    public int from = 100;
    public int to = 100;

    UIWidget mWidget;

    public int value
    {
        // Without a UIWidget, this stub reads 0 and ignores writes, whereas NGUI's TweenWidth
        // would throw.
        get { return Widget != null ? mWidget.width : 0; }
        set { if (Widget != null) mWidget.width = value; }
    }

    UIWidget Widget
    {
        get
        {
            if (mWidget == null) mWidget = GetComponent<UIWidget>();
            return mWidget;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.RoundToInt(from * (1f - factor) + to * factor); }

    public static TweenWidth Begin(UIWidget widget, float duration, int width)
    {
        var comp = Begin<TweenWidth>(widget.gameObject, duration);
        comp.mWidget = widget;
        comp.from = widget.width;
        comp.to = width;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
