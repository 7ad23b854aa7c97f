/*
 * Blinks a UIRect's alpha between 0 and 1 for a given number of steps. Begin sets the total
 * duration to the step length times the count. OnUpdate splits the tween's factor into equal steps
 * and reverses direction whenever a new step begins.
 */
using UnityEngine;

public class TweenAlphaPingPong : UITweener {
    private int count;
    private int countPassed;
    private float from;

    private UIRect rect;
    private float to = 1;

    private UIRect Rect {
        get {
            if (rect.IsNull()) {
                rect = GetComponent<UIRect>();
            }
            return rect;
        }
    }

    public float Value {
        get { return Rect.alpha; }
        set { Rect.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) {
        var stepDuration = 1f / count;
        // Example: count 4 gives steps of 0.25, so factor 0.6 falls in step 2 and is 0.4 of the
        // way through it.
        var stepCount = Mathf.FloorToInt(factor / stepDuration);
        if (stepCount != countPassed) {
            countPassed = stepCount;
            from = to;
            // The new step starts from the previous target and heads to the opposite end of the 0
            // to 1 range.
            to = from.EqualsByEpsilon(1) ? 0 : 1;
        }
        var stepFactor = (factor - stepDuration * countPassed) / stepDuration;
        Value = Mathf.Lerp(from, to, stepFactor);
    }

    public static TweenAlphaPingPong Begin(GameObject go, float stepDuration, int count) {
        var totalDuration = stepDuration * count;
        var result = Begin<TweenAlphaPingPong>(go, totalDuration);
        result.count = count;
        result.countPassed = 0;
        result.from = 0;
        result.to = 1;
        if (totalDuration <= 0) {
            result.Sample(1, true);
            result.enabled = false;
        }
        return result;
    }
}
