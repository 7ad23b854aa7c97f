/*
 * Base for opponent animations that start late. DoPlay stores the direction and schedules
 * DoPlayInternal after Delay seconds through Invoke, and stopping cancels that pending call.
 */
using UnityEngine;

namespace NorriRio {
    public abstract class EVTELIXAnimationUCReadyRoomOpponent : EVTELIXAnimationAbstract {
        public float Delay;
        protected bool playingForward;

        protected abstract void DoPlayInternal();

        protected override void DoPlay(bool forward = true) {
            playingForward = forward;
            Invoke("DoPlayInternal", Delay);
        }

        protected override void DoStop() {
            CancelInvoke();
        }
    }
}
