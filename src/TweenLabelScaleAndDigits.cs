/*
 * Counts a label's number from a start value to a target while pulsing its scale between a minimum
 * and a maximum. The tween factor drives both. The shown number is the rounded interpolation, and
 * the scale rises during even-numbered pieces and falls during odd ones. Each piece lasts
 * scaleDuration out of the total.
 */
using UnityEngine;

public class TweenLabelScaleAndDigits : UITweener {
    private UILabel label;
    private Transform transform;
    private float maxScale;
    private float minScale;
    private float scaleFactorPiece;
    private int startNum;
    private int targetNum;

    protected override void OnUpdate(float factor, bool isFinished) {
        // On finish the label snaps to the minimum scale and the exact target number.
        if (isFinished) {
            transform.SetLocalXYScale(minScale);
            label.text = targetNum.ToString("0");
            return;
        }
        var currValue = Mathf.RoundToInt(Mathf.Lerp(startNum, targetNum, factor));
        label.text = currValue.ToString("0");

        // Example: total 2 and scale 0.5 give pieces of 0.25. Factor 0.3 is then piece 1, 0.2 of
        // the way through, so the scale falls from max toward min.
        var step = Mathf.FloorToInt(factor / scaleFactorPiece);
        var dt = (factor % scaleFactorPiece) / scaleFactorPiece;
        var scale = step % 2 == 0 ? Mathf.Lerp(minScale, maxScale, dt) : Mathf.Lerp(maxScale, minScale, dt);
        transform.SetLocalXYScale(scale);
    }

    public static TweenLabelScaleAndDigits Begin(UILabel label, float totalDuration, float scaleDuration, float minScale, float maxScale, int startNum, int targetNum) {
        var result = Begin<TweenLabelScaleAndDigits>(label.gameObject, totalDuration);
        result.label = label;
        result.transform = label.transform;
        result.minScale = minScale;
        result.maxScale = maxScale;
        result.scaleFactorPiece = scaleDuration/totalDuration;
        result.startNum = startNum;
        result.targetNum = targetNum;
        if (totalDuration <= 0) {
            result.Sample(1, true);
            result.enabled = false;
        }
        return result;
    }
}
