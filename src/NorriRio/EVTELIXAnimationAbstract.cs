/*
 * Base for chained UI animations. Play stores a finish callback and marks Playing before the
 * subclass starts its tween, and the subclass reports the end through InvokeOnFinished.
 * PlayChildren starts every child with a shared countdown so that one callback runs after the last
 * child ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NorriRio {
    public abstract class EVTELIXAnimationAbstract : MonoBehaviour {
        [NonSerialized]
        public bool Playing;

        protected readonly List<EVTELIXAnimationAbstract> Children = new List<EVTELIXAnimationAbstract>();

        private Action onFinished;

        protected abstract void DoPlay(bool forward = true);

        protected abstract void DoStop();

        protected virtual void CacheChildren() {
        }

        public void Play(bool forward = true) {
            Play(null, forward);
        }

        public void Play(Action onFinished, bool forward = true) {
            // A new Play replaces any callback still pending from an earlier Play, and that
            // earlier callback then never runs.
            this.onFinished = onFinished;
            Playing = true;
            DoPlay(forward);
        }

        public void Stop() {
            DoStop();
            Playing = false;
        }

        protected void InvokeOnFinished() {
            // The callback is cleared before it runs, so a callback that calls Play again keeps
            // its new callback.
            var callback = onFinished;
            onFinished = null;
            Playing = false;
            if (callback != null) {
                callback();
            }
        }

        protected void PlayChildren(bool forward, Action<EVTELIXAnimationAbstract> onAllFinished) {
            var left = Children.Count;
            if (left == 0) {
                if (onAllFinished != null) {
                    onAllFinished(this);
                }
                return;
            }
            // Each child decrements the shared count; with three children, the third finish calls
            // onAllFinished. The array copy lets Children change during the loop.
            foreach (var child in Children.ToArray()) {
                child.Play(() => {
                    left--;
                    if (left == 0 && onAllFinished != null) {
                        onAllFinished(this);
                    }
                }, forward);
            }
        }

        protected void StopChildren() {
            // Stop does not call InvokeOnFinished, so stopped children never complete a
            // PlayChildren countdown.
            foreach (var child in Children) {
                child.Stop();
            }
        }
    }
}
