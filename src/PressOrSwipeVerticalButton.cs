/*
 * Tells a tap from a vertical swipe on an NGUI collider. Vertical drag deltas are summed from
 * press to release, and on release the sum is compared with a fraction of the screen height. A
 * smaller sum runs the press delegates, a positive one the swipe-up delegates, and a negative one
 * the swipe-down delegates.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class PressOrSwipeVerticalButton : MonoBehaviour
{
    public float SwipeTresholdScreenMultiplier = 0.25f;
    public List<EventDelegate> OnPressEventDelegates = new List<EventDelegate>();
    public List<EventDelegate> OnSwipeUpEventDelegates = new List<EventDelegate>();
    public List<EventDelegate> OnSwipeDownEventDelegates = new List<EventDelegate>();
    private float dragY = 0f;
    private float swipeTreshold = 0.25f;

    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            dragY = 0f;
        }
        else
        {
            // Recomputed at every release from the current screen height, e.g. 1920 * 0.25 gives
            // 480.
            swipeTreshold = Screen.height * SwipeTresholdScreenMultiplier;

            if (Mathf.Abs(dragY) < swipeTreshold)
            {
                EventDelegate.Execute(OnPressEventDelegates);
            }
            else if (dragY > 0)
            {
                EventDelegate.Execute(OnSwipeUpEventDelegates);
            }
            else
            {
                EventDelegate.Execute(OnSwipeDownEventDelegates);
            }
        }
    }

    private void OnDrag(Vector2 delta)
    {
        dragY += delta.y;
    }
}
