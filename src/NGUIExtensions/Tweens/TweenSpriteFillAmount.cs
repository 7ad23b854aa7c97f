/*
 * Tweens a UISprite's fill amount between two values. Begin takes the sprite's current fill as the
 * start and stores the target. OnUpdate then blends the two by the tweener's factor. The sprite is
 * looked up on first use and cached.
 */
using UnityEngine;

namespace NGUIExtensions.Tweens {
    public class TweenSpriteFillAmount : UITweener {
        public float from;

        private UISprite sprite;
        public float to;

        private UISprite Sprite {
            get {
                if (sprite == null) {
                    sprite = GetComponent<UISprite>();
                }
                return sprite;
            }
        }

        public float Value {
            get { return Sprite.fillAmount; }
            set { Sprite.fillAmount = value; }
        }

        protected override void OnUpdate(float factor, bool isFinished) {
            Value = from * (1 - factor) + to * factor;
        }

        public static TweenSpriteFillAmount Begin(GameObject go, float duration, float fillAmount) {
            var tween = Begin<TweenSpriteFillAmount>(go, duration);
            tween.from = tween.Value;
            tween.to = fillAmount;

            // A zero or negative duration jumps straight to the target fill and disables the
            // tween, so it never runs over time.
            if (duration <= 0) {
                tween.Sample(1, true);
                tween.enabled = false;
            }

            return tween;
        }
    }
}
