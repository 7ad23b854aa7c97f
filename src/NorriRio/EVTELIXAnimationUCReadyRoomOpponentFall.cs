/*
 * Drops an opponent 1000 units down from its Awake position over 0.3 seconds, after the base class
 * delay. Its resets put it at either end of that path with the car visible and the blink hidden.
 */
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationUCReadyRoomOpponentFall : EVTELIXAnimationUCReadyRoomOpponent {
        [SerializeField]
        protected UIWidget OpponentCarWidget;
        [SerializeField]
        protected UIWidget BlinkWidget;

        private TweenPosition tween;
        private Vector3 startPos;
        private Vector3 endPos;

        void Awake() {
            startPos = transform.localPosition;
            // The end point is fixed once in Awake, so later moves of the object do not change the
            // path.
            endPos = startPos + Vector3.down * 1000;
        }

        protected override void DoPlayInternal() {
            // The argument false makes endPos a local position, to match the local positions used
            // by the resets.
            tween = TweenPosition.Begin(gameObject, .3f, endPos, false);
        }

        public void ResetToStart() {
            transform.localPosition = startPos;
            OpponentCarWidget.alpha = 1f;
            BlinkWidget.alpha = 0f;
        }

        public void ResetToEnd() {
            transform.localPosition = endPos;
            OpponentCarWidget.alpha = 1f;
            BlinkWidget.alpha = 0f;
        }

        protected override void DoStop() {
            base.DoStop();
            if (tween != null) {
                tween.enabled = false;
            }
        }
    }
}
