/*
 * Fades an opponent car in together with a blink widget after the base class delay, and the end of
 * the car's fade reports the finish. Both reset methods restore the position captured in Awake and
 * hide the blink. One leaves the car fully hidden, the other fully shown.
 */
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationUCReadyRoomOpponentAppear : EVTELIXAnimationUCReadyRoomOpponent {
        [SerializeField]
        protected UIWidget OpponentCarWidget;
        [SerializeField]
        protected UIWidget BlinkWidget;

        [SerializeField]
        protected AnimationCurve AnimationCurveOpponentCar = AnimationCurve.Linear(0, 0, 1, 1);
        [SerializeField]
        protected AnimationCurve AnimationCurveBlink = AnimationCurve.EaseInOut(0, 0, 1, 1);

        private TweenAlpha tweenOpponent;
        private TweenAlpha tweenBlink;
        private Vector3 pos;

        void Awake() {
            pos = transform.localPosition;
        }

        public void ResetToStart() {
            transform.localPosition = pos;
            OpponentCarWidget.alpha = 0f;
            BlinkWidget.alpha = 0f;
        }

        public void ResetToEnd() {
            transform.localPosition = pos;
            OpponentCarWidget.alpha = 1f;
            BlinkWidget.alpha = 0f;
        }

        protected override void DoPlayInternal() {
            if (playingForward) {
                ResetToStart();
                // Both fades take 0.33 seconds. Only the car tween reports the finish, so the
                // blink fade is not awaited.
                tweenOpponent = TweenAlpha.Begin(OpponentCarWidget.gameObject, .33f, 1f);
                tweenOpponent.animationCurve = AnimationCurveOpponentCar;
                tweenOpponent.SetOnFinished(InvokeOnFinished);
                BlinkWidget.alpha = 0f;
                tweenBlink = TweenAlpha.Begin(BlinkWidget.gameObject, .33f, 1f);
                tweenBlink.animationCurve = AnimationCurveBlink;
            }
            else {
                // Backward play does not animate; it reports the finish and stops at once.
                InvokeOnFinished();
                Stop();
            }
        }

        protected override void DoStop() {
            // base.DoStop cancels a pending delayed start before the running tweens are disabled.
            base.DoStop();
            if (tweenOpponent != null) {
                tweenOpponent.enabled = false;
            }
            if (tweenBlink != null) {
                tweenBlink.enabled = false;
            }
        }
    }
}
