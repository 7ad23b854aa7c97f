/*
 * Resizes the layout widget to fit its children and then places them left to right, separated by
 * span. BeforeExecute sets the widget size and a cursor at the left of the padded bounds. Each
 * ProcessChild call centres one child after the cursor and then advances the cursor by that
 * child's width plus span.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NguiLayouts
{
    public class NguiLayoutResizeAndFillHorizontal : NguiLayout
    {
        [SerializeField]
        private int span = 10;

        private Vector3 childPosition = Vector3.zero;

        protected override void BeforeExecute(List<Transform> children)
        {
            NguiLayoutChildrenSizes childrenSizes = NguiLayoutHelpers.GetChildrenSizes(children.ToArray(), span, ConsiderInactive);
            // Width is the summed size with paddings and height is the largest child with
            // paddings; the int casts truncate any fraction.
            Widget.SetDimensions((int)childrenSizes.SizeAllPaddings.x, (int)childrenSizes.MaxSizeWithPaddings.y);

            NguiLayoutBounds bounds = LayoutBounds.CloneWidthPaddings(span);
            childPosition.Set(bounds.Left.x, bounds.Left.y, 0);
        }

        protected override void ProcessChild(int index, Transform child)
        {
            Vector4 shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);
            Vector3 pos = childPosition;
            pos.x += shiftAndSize.w / 2;
            pos.x -= shiftAndSize.x;
            child.localPosition = pos;
            // For example, with left x = -100, widths 40 and 60 and span 10, the centres are -80
            // and -20 and the cursor ends at 20. The y position is not corrected by the child's
            // vertical shift.
            childPosition.x += shiftAndSize.w + span;
        }

        protected override void AfterExecute(List<Transform> children)
        {
        }

        protected override void OnChildChange()
        {
            if (ExecuteOnChildrenChange)
            {
                Execute();
            }
        }
    }
}
