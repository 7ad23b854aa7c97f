using UnityEngine;

// Hides an NGUI rect by its alpha, keeping it active and laid out; its colliders follow unless told not to.
public static class UIRectVisibilityHelper
{
    public static void SetVisibility(this UIRect rect, bool visible, bool updateColliders = true)
    {
        if (rect == null)
        {
            return;
        }
        rect.alpha = visible ? 1f : 0f;
        if (updateColliders)
        {
            foreach (var collider in rect.GetComponentsInChildren<Collider>(true))
            {
                collider.enabled = visible;
            }
        }
    }

    public static bool GetVisibility(this UIRect rect)
    {
        return rect != null && rect.finalAlpha > 0f;
    }
}
