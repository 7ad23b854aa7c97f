/*
 * Measures a UI child for the layout classes and returns one Vector4. x and y hold the offset from
 * the child's pivot to its visual centre, z holds its height and w holds its width. A UIWidget is
 * measured from its pivot and dimensions, and a BoxCollider from its centre and size. Callers
 * subtract x and y from a target point so that the child's centre lands on that point. Both the
 * per-child buffer and the children-sizes object are static and shared by every caller.
 */
using UnityEngine;

namespace NguiLayouts
{
    public static class NguiLayoutHelpers
    {
        /// <summary>
        /// Returns all zeros when IsNull reports the child as null, or when the child has neither a
        /// UIWidget nor a BoxCollider.
        /// </summary>
        public static Vector4 GetObjectShiftAndSize(Transform child)
        {
            _childSizeBuffer.Set(0f, 0f, 0f, 0f);
            if (child.IsNull())
            {
                return _childSizeBuffer;
            }

            // A widget takes precedence over a collider on the same object, so a widget's
            // pivot-based measure wins.
            if (child.HasComponent<UIWidget>())
            {
                return GetShiftAndSizeFromWidget(child);
            }

            if (child.HasComponent<BoxCollider>())
            {
                return GetShiftAndSizeFromCollider(child);
            }

            return _childSizeBuffer;
        }

        private static Vector4 GetShiftAndSizeFromCollider(Transform child)
        {
            _childSizeBuffer.Set(0f, 0f, 0f, 0f);

            var collider = child.GetComponent<BoxCollider>();
            if (collider != null)
            {
                // Size is stored swapped into z = size.y (height) and w = size.x (width) to match
                // the widget layout; the collider centre is used directly as the shift.
                _childSizeBuffer.Set(collider.center.x, collider.center.y, collider.size.y, collider.size.x);
            }

            return _childSizeBuffer;
        }
        
        private static Vector4 GetShiftAndSizeFromWidget(Transform child)
        {
            _childSizeBuffer.Set(0f, 0f, 0f, 0f);

            UIWidget widget = child.GetComponent<UIWidget>();
            if (widget != null)
            {
                // The shift points from the pivot to the centre, e.g. a Left pivot with width 100
                // and height 40 gives (50, 0, 40, 100). A pivot not listed here leaves all four
                // components at zero.
                if (widget.pivot == UIWidget.Pivot.Center) _childSizeBuffer.Set(0, 0, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.Left) _childSizeBuffer.Set(widget.width / 2f, 0, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.Right) _childSizeBuffer.Set(-widget.width / 2f, 0, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.Top) _childSizeBuffer.Set(0, -widget.height / 2f, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.Bottom) _childSizeBuffer.Set(0, widget.height / 2f, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.TopLeft) _childSizeBuffer.Set(widget.width / 2f, -widget.height / 2f, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.BottomLeft) _childSizeBuffer.Set(widget.width / 2f, widget.height / 2f, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.TopRight) _childSizeBuffer.Set(-widget.width / 2f, -widget.height / 2f, widget.height, widget.width);
                else if (widget.pivot == UIWidget.Pivot.BottomRight) _childSizeBuffer.Set(-widget.width / 2f, widget.height / 2f, widget.height, widget.width);
            }
            return _childSizeBuffer;
        }
        
        /// <summary>
        /// Every call returns the same static instance after calling its Set with these arguments,
        /// so the values read from an earlier result change on the next call.
        /// </summary>
        public static NguiLayoutChildrenSizes GetChildrenSizes(Transform[] children, int paddings, bool considerInactive = true)
        {
            ChildrenSizes.Set(children, paddings, considerInactive);
            return ChildrenSizes;
        }
        
        /// <summary>
        /// Vector4 is a struct, so each caller gets its own copy of this buffer's value.
        /// </summary>
        private static Vector4 _childSizeBuffer = Vector4.zero;
        private static readonly NguiLayoutChildrenSizes ChildrenSizes = new NguiLayoutChildrenSizes();
    }
}
