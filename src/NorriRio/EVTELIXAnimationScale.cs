/*
 * Scales the object between startScale and endScale with a TweenScale; forward aims at endScale,
 * backward at startScale, and the tween's finish calls InvokeOnFinished.
 */
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationScale : EVTELIXAnimationAbstract {
        [SerializeField]
        private Vector3 startScale = Vector3.zero;
        [SerializeField]
        private Vector3 endScale = Vector3.one;
        [SerializeField]
        private float duration = 0.3f;

        private TweenScale tween;

        /// <summary>
        /// Sets the scale at once, with no tween and no callback.
        /// </summary>
        public void ResetToStart() {
            transform.localScale = startScale;
        }

        public void ResetToEnd() {
            transform.localScale = endScale;
        }

        protected override void DoPlay(bool forward = true) {
            // Only the target is given, so the tween runs from the current scale.
            tween = TweenScale.Begin(gameObject, duration, forward ? endScale : startScale);
            tween.SetOnFinished(InvokeOnFinished);
        }

        protected override void DoStop() {
            if (tween != null) {
                tween.enabled = false;
            }
        }
    }
}
