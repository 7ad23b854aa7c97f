/*
 * Scrolls a list's child elements by the drag delta along the list's axis, then picks the child
 * whose local position is nearest zero on that axis. OnFocused is raised only when that child
 * differs from the previous focus.
 */
using System;
using UnityEngine;

namespace NguiLayouts.Lists
{
    /// <summary>
    /// A draggable list whose elements move along its orientation; the element nearest the list's
    /// centre is the focused one, reported whenever it changes.
    /// </summary>
    public class NguiLayoutListDraggableFocused : NguiLayoutListDraggableAbstract
    {
        public event Action<NguiLayoutListsElement> OnFocused;

        private NguiLayoutListsElement focused;

        public override void MoveList(float x, float y)
        {
            // The off-axis delta is dropped, so a horizontal list ignores y and a vertical one
            // ignores x.
            var shift = Orientation == ListOrientationValue.Horizontal ? new Vector3(x, 0f, 0f) : new Vector3(0f, y, 0f);
            foreach (var element in GetComponentsInChildren<NguiLayoutListsElement>())
            {
                element.transform.localPosition += shift;
            }
            UpdateFocus();
        }

        private void UpdateFocus()
        {
            NguiLayoutListsElement nearest = null;
            var nearestDistance = float.MaxValue;
            foreach (var element in GetComponentsInChildren<NguiLayoutListsElement>())
            {
                var position = element.transform.localPosition;
                // Distance is the absolute local offset on the axis; with elements at x = -30 and
                // x = 50, the first wins.
                var distance = Mathf.Abs(Orientation == ListOrientationValue.Horizontal ? position.x : position.y);
                // The strict comparison keeps the earlier child on a tie.
                if (distance < nearestDistance)
                {
                    nearest = element;
                    nearestDistance = distance;
                }
            }
            // With no child elements, nearest stays null and a previous focus changes to null.
            if (nearest != focused)
            {
                focused = nearest;
                OnFocused.Fire(focused);
            }
        }
    }
}
