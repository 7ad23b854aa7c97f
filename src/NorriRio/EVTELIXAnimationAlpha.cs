/*
 * Fades the object's alpha with a TweenAlpha over duration seconds; forward and backward swap the
 * two alphas, and the tween's finish calls InvokeOnFinished.
 */
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationAlpha : EVTELIXAnimationAbstract {
        [SerializeField]
        private float fromAlpha = 1f;
        [SerializeField]
        private float toAlpha;
        [SerializeField]
        private float duration = 0.3f;

        private TweenAlpha tween;

        protected override void DoPlay(bool forward = true) {
            tween = TweenAlpha.Begin(gameObject, duration, forward ? toAlpha : fromAlpha, forward ? fromAlpha : toAlpha);
            tween.SetOnFinished(InvokeOnFinished);
        }

        protected override void DoStop() {
            if (tween != null) {
                // Only disables the tween; no finish callback runs from here.
                tween.enabled = false;
            }
        }
    }
}
