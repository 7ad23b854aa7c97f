/*
 * Animates lost attempts. When attemptsCount is below previousAttemptsCount, the attempt scale
 * animations between the two counts play after an optional delay, and the finish is reported once
 * they have all ended. Callers set both counts before playing. ResetAttempts puts attempts below
 * previousAttemptsCount at their start state and the rest at their end state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NorriRio.Bindings;
using NGUIExtensions.Tweens;
using UnityEngine;

namespace NorriRio {
    public class EVTELIXAnimationUCReadyRoomAttempts : EVTELIXAnimationAbstract {
        [SerializeField]
        private EVTELIXAnimationScale[] attempts;
        [SerializeField]
        private float delay;
        [NonSerialized]
        public int attemptsCount;
        [NonSerialized]
        public int previousAttemptsCount;

        protected override void CacheChildren() {
            Children.Clear();
            if (attemptsCount < previousAttemptsCount) {
                // Children are added from the highest index down. For example, a previous count of
                // 3 and a count of 1 add attempts[2] and then attempts[1].
                for (int i = previousAttemptsCount - 1; i >= attemptsCount; i--) {
                    Children.Add(attempts[i]);
                }
            }
        }

        public void ResetAttempts() {
            for (int i = 0; i < attempts.Length; i++) {
                var attempt = attempts[i];
                if (i < previousAttemptsCount) {
                    attempt.ResetToStart();
                }
                else {
                    attempt.ResetToEnd();
                }
            }
        }

        protected override void DoPlay(bool forward = true) {
            CacheChildren();
            // With no lost attempts, or when played backward, the finish is reported at once.
            if (forward && Children.Count > 0) {
                StartCoroutine(PlayInternal());
            }
            else {
                InvokeOnFinished();
            }
        }

        IEnumerator PlayInternal() {
            // The absolute value is used, so a negative delay also waits.
            if(delay.Abs() > 0f) {
                yield return new WaitForSeconds(delay.Abs());
            }
            PlayChildren(true, (a) => {
                InvokeOnFinished();
            });
        }

        protected override void DoStop() {
            StopAllCoroutines();
            StopChildren();
        }
    }
}
