/*
 * Tweens an NGUI panel's clip offset from its current value to a target, setting the panel's local
 * position to the negated offset at every step.
 */
using UnityEngine;

public class TweenPanelOffset : UITweener {
    private UIPanel panel;

    public Vector2 OffsetFrom { get; private set; }
    public Vector2 OffsetTo { get; private set; }

    protected override void OnUpdate(float factor, bool isFinished) {
        var value = isFinished ? OffsetTo : Vector2.Lerp(OffsetFrom, OffsetTo, factor);
        panel.clipOffset = value;
        panel.transform.localPosition = -value;
    }

    public static TweenPanelOffset Begin(UIPanel panel, float duration, Vector2 target) {
        var result = panel.gameObject.GetComponent<TweenPanelOffset>();
        // A running tween already heading to the same target is returned untouched, so repeated
        // calls do not restart it from a midway offset.
        if (result != null && result.enabled) {
            if (result.OffsetTo.Equals(target))
                return result;
        }

        result = Begin<TweenPanelOffset>(panel.gameObject, duration);
        result.panel = panel;
        result.OffsetFrom = result.panel.clipOffset;
        result.OffsetTo = target;
        if (duration <= 0) {
            result.Sample(1, true);
            result.enabled = false;
        }
        return result;
    }

    public static TweenPanelOffset Begin(GameObject go, float duration, Vector2 target) {
        // The object must carry a UIPanel, since the panel overload reads its gameObject.
        var panel = go.GetComponent<UIPanel>();
        return Begin(panel, duration, target);
    }
}
