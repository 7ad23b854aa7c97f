/*
 * Drives UI selectables from code. The press helpers send pointer events straight to a
 * selectable's object, and FindNextSelectable picks the neighbour in a stick or d-pad direction
 * according to the selectable's navigation mode.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class SelectableExtensions {
    /// <summary>
    /// Sends pointer-down and then click with no pointer-up in between, both sharing one event-data
    /// object.
    /// </summary>
    public static void SimulatePress(this Selectable selectable)
    {
        var eventData = new PointerEventData(EventSystem.current);
        ExecuteEvents.Execute(selectable.gameObject, eventData, ExecuteEvents.pointerDownHandler);
		ExecuteEvents.Execute(selectable.gameObject, eventData, ExecuteEvents.pointerClickHandler);
    }

    /// <summary>
    /// Splits a press across two calls. Passing true sends down, and passing false sends up
    /// followed by click, so a button can be held between the calls.
    /// </summary>
    public static void SimulatePress(this Selectable selectable, bool press)
    {
        var eventData = new PointerEventData(EventSystem.current);
        if(press)
        {
            ExecuteEvents.Execute(selectable.gameObject, eventData, ExecuteEvents.pointerDownHandler);
        }
        else
        {
            ExecuteEvents.Execute(selectable.gameObject, eventData, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(selectable.gameObject, eventData, ExecuteEvents.pointerClickHandler);
        }
    }

	/// <summary>
	/// Explicit mode falls back to automatic search when no neighbour is set for the direction. Any
	/// other mode searches along the dominant axis; for example, (0.3, -0.8) searches down.
	/// </summary>
	public static Selectable FindNextSelectable(this Selectable selectable, Vector2 nav)
	{
		if(selectable.navigation.mode == Navigation.Mode.Automatic) {
			return selectable.FindSelectable (nav);
		}

		if(selectable.navigation.mode == Navigation.Mode.Explicit) {
			Selectable result = selectable.navigation.GetExplicitSelectable(nav);
			return result != null ? result : selectable.FindSelectable (nav);
		}

		if(Mathf.Abs(nav.x) > Mathf.Abs(nav.y))
		{
			return nav.x > 0 ? selectable.FindSelectableOnRight () : selectable.FindSelectableOnLeft ();
		}
		return nav.y > 0 ? selectable.FindSelectableOnUp () : selectable.FindSelectableOnDown ();
	}

	public static Selectable GetExplicitSelectable(this Navigation navigation, Vector2 nav)
	{
		// When the two components are equal, the vertical branch is taken, so (0, 0) resolves to
		// selectOnDown.
		if(Mathf.Abs(nav.x) > Mathf.Abs(nav.y))
		{
			return nav.x > 0 ? navigation.selectOnRight : navigation.selectOnLeft;
		}
		return nav.y > 0 ? navigation.selectOnUp : navigation.selectOnDown;
	}
}
