/*
 * Tells a tap from a horizontal swipe on an NGUI collider. Drag deltas are summed from press to
 * release. On release, a sum below a fraction of the screen width runs the press delegates, and a
 * larger sum runs the left or right swipe delegates depending on its sign.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class PressOrSwipeButton : MonoBehaviour
{
    public float SwipeTresholdScreenMultiplier = 0.25f;
    public List<EventDelegate> OnPressEventDelegates = new List<EventDelegate>();
    public List<EventDelegate> OnSwipeLeftEventDelegates = new List<EventDelegate>();
    public List<EventDelegate> OnSwipeRightEventDelegates = new List<EventDelegate>();

    private float dragX = 0f;
    private float swipeTreshold = 0.25f;

    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            dragX = 0f;
        }
        else
        {
            // Recomputed at each release, so a change in screen width or multiplier applies at
            // once. For example, 1080 * 0.25 gives 270.
            swipeTreshold = Screen.width * SwipeTresholdScreenMultiplier;

            // A total exactly equal to the threshold counts as a swipe; with the example
            // threshold, a drag of -300 runs the left swipe delegates.
            if (Mathf.Abs(dragX) < swipeTreshold)
            {
                EventDelegate.Execute(OnPressEventDelegates);
            }
            else if (dragX < 0)
            {
                EventDelegate.Execute(OnSwipeLeftEventDelegates);
            }
            else
            {
                EventDelegate.Execute(OnSwipeRightEventDelegates);
            }
        }
    }

    private void OnDrag(Vector2 delta)
    {
        dragX += delta.x;
    }
}
