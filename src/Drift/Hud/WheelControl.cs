/*
 * Turns a horizontal drag from the press point into wheel steering and animates the wheel through
 * the Planimator. Steering is computed on each read from the tracked pointer's offset, clamped to
 * sideTurnInPixels, and is 0 while the control is disabled. Press enables Update, which samples
 * the "Steering" animation every frame; release disables it and returns the animation to its
 * centre.
 */
using UnityEngine;

namespace Drift.Hud
{
    [RequireComponent(typeof(AppearingTouchControl))]
    public class WheelControl : MonoBehaviour
    {
        [Inject] private UIManager uiManager;

        /// <summary>
        /// Drag distance in pixels from the press point that gives full steering in either
        /// direction.
        /// </summary>
        [SerializeField] private int sideTurnInPixels;
        [SerializeField] private Planimator planimator;

        private int pointerId;
        private Vector2 startMousePosition;

        public AppearingTouchControl AppearingTouchControl { get; private set; }

        public float Steering
        {
            get
            {
                // Disabled means no press is active, so no pointer is looked up.
                if (!enabled)
                {
                    return 0f;
                }

                var mousePosition = uiManager.InputModule.GetPointerData(pointerId).position;
                var xMoveChange = (mousePosition - startMousePosition).x;
                var clampedPos = Mathf.Clamp(xMoveChange, -sideTurnInPixels, sideTurnInPixels);

                // For example, with sideTurnInPixels of 200 and a drag of -100, InverseLerp gives
                // 0.25 and the result is 0.5, a half turn to the left.
                var remapToRange = Mathf.InverseLerp(-sideTurnInPixels, sideTurnInPixels, clampedPos);
                return Mathf.Lerp(1f, -1f, remapToRange);
            }
        }

        private void Awake()
        {
            DependencyInjector.Inject(this);

            AppearingTouchControl = GetComponent<AppearingTouchControl>();

            AppearingTouchControl.OnDown += obj =>
                                            {
                                                // Enabled, the start position and the pointer id
                                                // must all be set before Update runs, otherwise
                                                // Steering would return 0 or read the wrong pointer.
                                                enabled = true;
                                            	startMousePosition = obj.pressPosition;
                                                pointerId = obj.pointerId;
                                                Update();
                                            };

            AppearingTouchControl.OnUp += (arg0) =>
                                          {
                                              enabled = false;
                                              // Update stops once the control is disabled, so the
                                              // animation is recentred here explicitly.
                                              planimator.Sample("Steering", 0.5f);
                                          };

            enabled = false;
        }

        private void Update()
        {
            // Maps steering -1..1 onto the animation's 0..1 range; for example, steering 0.5
            // samples at 0.75.
            var t = Mathf.InverseLerp(-1f, 1f, Steering);
            var value = Mathf.Lerp(0f, 1f, t);

            planimator.Sample("Steering", value);
        }
    }
}
