/*
 * Coordinates an appear, a fall and a cross animation for each opponent object. A plain play runs
 * every appear animation in the given direction and finishes once none is playing. After
 * PlayReplace has stored a mask, a flag and a callback, a forward play runs a timed sequence for
 * the masked opponents only: an optional cross, the fall, the callback, then a fresh appear. Start
 * builds the lists lazily, and every entry point calls it first so the lists exist even before
 * Unity runs Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NorriRio.Bindings;
using NGUIExtensions.Tweens;
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationUCReadyRoomOpponents : EVTELIXAnimationAbstract {
        [SerializeField]
        private GameObject[] opponents;

        private List<EVTELIXAnimationUCReadyRoomOpponentAppear> appearAnimations;
        private List<EVTELIXAnimationUCReadyRoomOpponentFall> fallAnimations;
        private List<EVTELIXAnimationScale> crossAnimations;

        void Start() {
            // Each list holds one entry per opponent in the same order, so index i in every list
            // and in replace refers to the same opponent. An opponent without the component leaves
            // a null entry.
            if (appearAnimations == null) {
                appearAnimations = opponents.Select(o => o.GetComponent<EVTELIXAnimationUCReadyRoomOpponentAppear>()).ToList();
            }
            if (fallAnimations == null) {
                fallAnimations = opponents.Select(o => o.GetComponent<EVTELIXAnimationUCReadyRoomOpponentFall>()).ToList();
            }
            if (crossAnimations == null) {
                crossAnimations = opponents.Select(o => o.GetComponentInChildren<EVTELIXAnimationScale>()).ToList();
            }
        }

        private Action onFall;
        private bool[] replace;
        private bool playCross;

        protected override void DoPlay(bool forward = true) {
            // onFall stays set once PlayReplace has been called, so every later forward play runs
            // the replace sequence.
            if (forward && onFall != null) {
                StartCoroutine(PlayReplaceCoroutine(onFall));
            }
            else {
                StartCoroutine(PlayCoroutine(forward));
            }
        }

        public void ResetToStart() {
            // ResetToStart resets the fall animations if a replace is pending, otherwise the
            // appear animations.
            Start();
            if (onFall != null) {
                fallAnimations.ForEach(c => c.ResetToStart());
            }
            else {
                appearAnimations.ForEach(c => c.ResetToStart());
            }
        }

        public void ResetToEnd() {
            Start();
            appearAnimations.ForEach(c => c.ResetToEnd());
        }

        public void PlayReplace(bool[] replace, bool playCross, Action onFall) {
            this.replace = replace;
            this.playCross = playCross;
            this.onFall = onFall;
        }

        IEnumerator PlayCoroutine(bool forward) {
            Start();
            appearAnimations.ForEach(c => c.Play(forward));
            while (appearAnimations.Any(c => c.Playing)) {
                yield return new WaitForEndOfFrame();
            }
            InvokeOnFinished();
        }

        IEnumerator PlayReplaceCoroutine(Action onFall) {
            Start();
            // The timings are fixed waits, not waits on the animations. The sequence waits 0.5 s
            // before starting, 1 s for the cross, 0.7 s for the fall and 0.7 s for the appear.
            yield return new WaitForSeconds(0.5f);
            if (playCross) {
                ForReplacedOpponents(crossAnimations, (a) => a.Play());
                yield return new WaitForSeconds(0.5f * 2);
            }
            ForReplacedOpponents(fallAnimations, (a) => a.Play());
            yield return new WaitForSeconds(0.7f);
            // onFall runs 0.7 s after the fall starts. After it, the masked opponents' cross and
            // appear animations are reset and the appear is played again.
            onFall();
            if (playCross) {
                ForReplacedOpponents(crossAnimations, (a) => a.ResetToStart());
            }
            ForReplacedOpponents(appearAnimations, (a) => a.ResetToStart());
            ForReplacedOpponents(appearAnimations, (a) => a.Play());
            yield return new WaitForSeconds(0.7f);
            InvokeOnFinished();
        }

        void ForReplacedOpponents<T>(List<T> animations, Action<T> callback) where T : EVTELIXAnimationAbstract {
            animations.Each((a, i) => {
                // replace needs at least as many entries as the list it masks.
                if (replace[i]) {
                    callback(a);
                }
            });
        }

        protected override void DoStop() {
            Start();
            StopAllCoroutines();
            appearAnimations.ForEach(c => c.Stop());
            fallAnimations.ForEach(c => c.Stop());
        }
    }
}
