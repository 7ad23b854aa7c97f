using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Drift.Hud
{
    /// <summary>
    /// On-screen touch area that reports presses and releases; it fades out once the player has
    /// started touching the controls and shows again while pressed.
    /// </summary>
    public class AppearingTouchControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private float fadedAlpha;

        private bool faded;

        public event Action<PointerEventData> OnDown;
        public event Action<PointerEventData> OnUp;

        public void OnPointerDown(PointerEventData eventData)
        {
            SetAlpha(1f);
            OnDown.Fire(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (faded)
            {
                SetAlpha(fadedAlpha);
            }
            OnUp.Fire(eventData);
        }

        public void Fade()
        {
            faded = true;
            SetAlpha(fadedAlpha);
        }

        private void SetAlpha(float alpha)
        {
            if (canvasGroup != null)
            {
                canvasGroup.alpha = alpha;
            }
        }
    }
}
