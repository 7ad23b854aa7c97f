/*
 * Plays a fixed sequence of tweens that opens a prize box. The box and its shadow shift, a hexagon
 * sprite fills, and the box centre moves. Three white parts then fly out, shrink and hide, the
 * hexagon empties, and a final alpha animation plays. DoPlay runs these steps in a coroutine that
 * waits for each step's tweens to disable themselves before it starts the next one. Stopping
 * cancels the coroutine and disables every UITweener beneath this object after clearing its finish
 * callbacks.
 */
using System.Collections;
using NGUIExtensions.Tweens;
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationUCPrizeBox : EVTELIXAnimationAbstract {
        /// <summary>
        /// This is one frame at 30 frames per second, and every step length is a multiple of it.
        /// For example, DurationOneFrame * 18 is about 0.6 seconds.
        /// </summary>
        const float DurationOneFrame = .033333f;

        [SerializeField]
        private GameObject mainGO;
        [SerializeField]
        private GameObject shadowGO;
        [SerializeField]
        private GameObject labelGO;
        [SerializeField]
        private GameObject boxCenterGO;
        [SerializeField]
        private GameObject grayBoxGO;
        [SerializeField]
        private GameObject whiteBoxGO;
        [SerializeField]
        private GameObject whitePartLeftGO;
        [SerializeField]
        private GameObject whitePartRightGO;
        [SerializeField]
        private GameObject whitePartTopGO;
        [SerializeField]
        private GameObject fillHexGO;
        [SerializeField]
        private EVTELIXAnimationAlpha finalAlphaAnimation;
        private UISprite fillHexSprite;
        private Coroutine playRoutine;

        void Awake () {
            // fillHexGO must carry a UISprite, because DoPlayRoutine later sets the alpha of this
            // sprite.
            if (fillHexSprite == null) {
                fillHexSprite = fillHexGO.GetComponent<UISprite>();
            }
        }

        protected override void DoStop() {
            Playing = false;
            if (playRoutine != null) {
                StopCoroutine(playRoutine);
                playRoutine = null;
            }
            // Clearing onFinished before disabling stops a finish callback of an interrupted tween
            // from firing. The widgets stay wherever the tweens left them.
            var tweens = gameObject.SlowlyGetRecoursivelyAllObjectsByType<UITweener>();
            foreach (var tween in tweens) {
                tween.onFinished.Clear();
                tween.enabled = false;
            }
        }

        protected override void DoPlay(bool forward = true) {
            Playing = true;
            playRoutine = StartCoroutine(DoPlayRoutine());
        }

        IEnumerator DoPlayRoutine() {
            // The first tween starts one frame after DoPlay.
            yield return null;

            UITweener tween1 = TweenPosition.Begin(shadowGO, DurationOneFrame * 3, shadowGO.transform.localPosition + new Vector3(-10, 5, 0));
            UITweener tween2 = TweenPosition.Begin(mainGO, DurationOneFrame * 3, mainGO.transform.localPosition + Vector3.down * 5);
            // A finished tween disables itself, so each wait loop checks enabled once per frame.
            while (tween1.enabled || tween2.enabled) {
                yield return null;
            }

            labelGO.SetActive(false);

            tween1 = TweenSpriteFillAmount.Begin(fillHexGO, DurationOneFrame * 18, 1);
            while (tween1.enabled) {
                yield return null;
            }

            tween1 = TweenPosition.Begin(boxCenterGO, DurationOneFrame * 3, new Vector3(0, 10, 0));
            while (tween1.enabled) {
                yield return null;
            }

            // These moves undo the opening offsets, shifting the shadow by (10, -5) and the box up
            // by 5 from where the first tweens left them. They are not awaited, so they run over
            // 12 frames alongside the following steps.
            TweenPosition.Begin(shadowGO, DurationOneFrame * 12, shadowGO.transform.localPosition + new Vector3(10, -5, 0));
            TweenPosition.Begin(mainGO, DurationOneFrame * 12, mainGO.transform.localPosition + Vector3.up * 5);

            // The three white parts fly to fixed local positions rather than to offsets from where
            // they are.
            tween1 = TweenPosition.Begin(whitePartLeftGO, DurationOneFrame * 3, new Vector3(-65, -55, 0));
            tween2 = TweenPosition.Begin(whitePartRightGO, DurationOneFrame * 3, new Vector3(65, -55, 0));
            UITweener tween3 = TweenPosition.Begin(whitePartTopGO, DurationOneFrame * 3, new Vector3(0, 70, 0));
            while (tween1.enabled || tween2.enabled || tween3.enabled) {
                yield return null;
            }

            tween1 = TweenScale.Begin(fillHexGO, DurationOneFrame * 5, new Vector3(.3f, .3f, 1));
            while (tween1.enabled) {
                yield return null;
            }

            // The hexagon is made fully opaque before it scales back to full size together with
            // the shrinking white parts.
            fillHexSprite.alpha = 1;

            tween1 = TweenScale.Begin(whitePartLeftGO, DurationOneFrame * 10, new Vector3(.3f, .3f, 1));
            tween2 = TweenScale.Begin(whitePartRightGO, DurationOneFrame * 10, new Vector3(.3f, .3f, 1));
            tween3 = TweenScale.Begin(whitePartTopGO, DurationOneFrame * 10, new Vector3(.3f, .3f, 1));
            var tween4 = TweenScale.Begin(fillHexGO, DurationOneFrame * 10, Vector3.one);
            while (tween1.enabled || tween2.enabled || tween3.enabled || tween4.enabled) {
                yield return null;
            }

            // After this step only the white box and the hexagon of the box remain active.
            grayBoxGO.SetActive(false);
            whitePartLeftGO.SetActive(false);
            whitePartRightGO.SetActive(false);
            whitePartTopGO.SetActive(false);

            tween1 = TweenSpriteFillAmount.Begin(fillHexGO, DurationOneFrame * 14, 0);
            while (tween1.enabled) {
                yield return null;
            }

            // The finish is reported only after finalAlphaAnimation.Playing has cleared.
            finalAlphaAnimation.Play();
            while (finalAlphaAnimation.Playing) {
                yield return null;
            }

            InvokeOnFinished();
            // DoStop runs last, so Playing is cleared and any tweens still running in the
            // hierarchy are disabled.
            DoStop();
        }
    }
}
