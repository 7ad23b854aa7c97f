/*
 * Drains a progress sprite's fill from 1 to 0 over Duration seconds, then reports the finish and
 * stops, which hides the sprite again. When a ForwardBackwardUCBoosterAnimationBinding sits on the
 * same object, its Forward value replaces the direction passed to DoPlay. Playing backward
 * finishes at once without showing the sprite.
 */
using NorriRio.Bindings;
using NGUIExtensions.Tweens;
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationUCBooster : EVTELIXAnimationAbstract {
        [SerializeField]
        private UISprite ProgressSprite;
        [SerializeField]
        private float Duration = 0.2f;

        private ForwardBackwardUCBoosterAnimationBinding forwardBackwardBinding;

        private ForwardBackwardUCBoosterAnimationBinding ForwardBackwardBinding {
            get {
                // The component is cached after the first lookup that finds it. While none is
                // found the field stays null, so every access searches again.
                if (forwardBackwardBinding == null) {
                    forwardBackwardBinding = GetComponent<ForwardBackwardUCBoosterAnimationBinding>();
                }
                return forwardBackwardBinding;
            }
        }

        void Awake() {
            ProgressSprite.gameObject.SetActive(false);
            ResetToStart();
        }

        void ResetToStart() {
            ProgressSprite.fillAmount = 1f;
        }

        protected override void DoPlay(bool forward = true) {
            if (ForwardBackwardBinding != null) {
                forward = ForwardBackwardBinding.Forward;
            }
            if (forward) {
                Playing = true;
                ProgressSprite.gameObject.SetActive(true);
                ResetToStart();
                // When the tween ends, OnProgressFinished reports the finish and calls Stop, and
                // DoStop then hides the sprite and clears Playing.
                TweenSpriteFillAmount.Begin(ProgressSprite.gameObject, Duration, 0f).SetOnFinished(OnProgressFinished);
            }
            else {
                OnProgressFinished();
            }
        }

        void OnProgressFinished() {
            InvokeOnFinished();
            Stop();
        }

        protected override void DoStop() {
            ProgressSprite.gameObject.SetActive(false);
            Playing = false;
        }
    }
}
