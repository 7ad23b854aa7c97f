/*
 * Resizes the layout widget to fit its children and then stacks them from the top down, separated
 * by span. BeforeExecute sets the size and a cursor at the top of the padded bounds. ProcessChild
 * places each child's top edge at the cursor and moves the cursor down by the child's height plus
 * span. AfterExecute refits the widget's collider when the widget asks for that.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NguiLayouts
{
    public class NguiLayoutResizeAndFillVertical : NguiLayout
    {
        [SerializeField]
        private int span = 10;

        private Vector3 childPosition = Vector3.zero;

        protected override void BeforeExecute(List<Transform> children)
        {
            NguiLayoutChildrenSizes childrenSizes = NguiLayoutHelpers.GetChildrenSizes(children.ToArray(), span, ConsiderInactive);
            // Width is the widest child with paddings and height is the summed size with paddings,
            // both truncated to int.
            Widget.SetDimensions((int)childrenSizes.MaxSizeWithPaddings.x, (int)childrenSizes.SizeAllPaddings.y);

            NguiLayoutBounds bounds = LayoutBounds.CloneWidthPaddings(span);
            childPosition.Set(bounds.Top.x, bounds.Top.y, 0);
        }

        protected override void ProcessChild(int index, Transform child)
        {
            Vector4 shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);
            Vector3 pos = childPosition;
            pos.y -= shiftAndSize.z / 2;
            pos.y -= shiftAndSize.y;
            child.localPosition = pos;
            // For example, with top y = 100, heights 40 and 20 and span 10, the centres are 80 and
            // 40 and the cursor ends at 20. x keeps the top point's value with no horizontal shift
            // applied.
            childPosition.y -= shiftAndSize.z + span;
        }

        protected override void AfterExecute(List<Transform> children)
        {
            if (Widget != null && Widget.autoResizeBoxCollider)
            {
                Widget.ResizeCollider();
            }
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
