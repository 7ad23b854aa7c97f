/*
 * Turns a horizontal drag from the press point into steering, shown on a UI slider. On press the
 * slider recentres, the pointer id and press position are saved, and Update is enabled and run at
 * once. Each frame the horizontal offset, clamped to half the slider's width, sets the slider's
 * normalized value. Release recentres the slider and disables Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Drift.Hud
{
    public class SteeringSliderControl : MonoBehaviour
    {
        [Inject] private UIManager uiManager;

        public AppearingTouchControl AppearingTouchControl
        {
            get { return appearingTouchControl; }
        }

        [SerializeField] private Slider slider;
        [SerializeField] private AppearingTouchControl appearingTouchControl;

        private int pointerId;
        private Vector2 startMousePosition;
        private float parentWidth;
        private float sliderHalfWidth;

        public float Steering
        {
            // Reverses the slider's range: 0 gives 1 (full left), 0.5 gives 0 and 1 gives -1.
            get { return Mathf.Lerp(1f, -1f, slider.normalizedValue); }
        }

        private void Awake()
        {
            DependencyInjector.Inject(this);

            appearingTouchControl.OnDown += a =>
                                            {
                                                slider.normalizedValue = 0.5f;
                                                pointerId = a.pointerId;
                                                startMousePosition = a.pressPosition;
                                                enabled = true;
                                                // Runs immediately so the slider reflects the press
                                                // in the same frame; with zero offset it stays at
                                                // 0.5.
                                                Update();
                                            };

            appearingTouchControl.OnUp += a => { slider.normalizedValue = 0.5f; enabled = false; };

            // Measured once at Awake, so later layout changes to the slider's width are not picked
            // up.
            sliderHalfWidth = slider.GetComponent<RectTransform>().rect.width / 2f;

            // Disabled until a press, so Update does not read pointer data when no pointer is
            // tracked.
            enabled = false;
            slider.normalizedValue = 0.5f;
        }

        private void Update()
        {
            var mousePosition = uiManager.InputModule.GetPointerData(pointerId).position;
            var xMoveChange = (mousePosition - startMousePosition).x;
            var clampedPos = Mathf.Clamp(xMoveChange, -sliderHalfWidth, sliderHalfWidth);

            // For example, with a half width of 100 and a drag of +50, InverseLerp gives 0.75 and
            // Steering gives -0.5.
            slider.normalizedValue = Mathf.InverseLerp(-sliderHalfWidth, sliderHalfWidth, clampedPos);
        }
    }
}
