/*
 * Lays out at most three children inside the layout's bounds. Child 0 sits with its top edge on
 * the top of the bounds, and child 2 sits with its bottom edge on the bottom unless it is anchored
 * or carries UIButtonEVTELIX. Child 1 is centred horizontally and placed halfway between those two
 * edges. Any further child is deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NguiLayouts
{
    public class NguiLayoutMapEventInfo : NguiLayout
    {
        private NguiLayoutBounds selfBounds;

        protected override void BeforeExecute(List<Transform> children)
        {
            selfBounds = LayoutBounds.CloneWidthPaddings(0);

            Vector3 pos = selfBounds.Top;
            Vector3 posBottom = selfBounds.Bottom;

            Transform child = children.Count > 0 ? children[0] : null;
            if (child != null)
            {
                Vector4 shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);
                pos = selfBounds.Top;
                pos.y -= shiftAndSize.z / 2;
                pos.x -= shiftAndSize.x;
                pos.y -= shiftAndSize.y;
                child.localPosition = pos;
                // Leaves pos.y at the first child's bottom edge: Top.y - z/2 - y + y - z/2 = Top.y
                // - z. For example, with Top.y = 100 and height 40 the child is centred at 80 and
                // pos.y becomes 60.
                pos.y += shiftAndSize.y - shiftAndSize.z / 2;
            }

            child = children.Count > 2 ? children[2] : null;
            if (child != null)
            {
                UIRect anchor = child.GetComponent<UIRect>();

                // An anchored child or a UIButtonEVTELIX child only refreshes its anchors. In that
                // case posBottom stays at selfBounds.Bottom for the middle child's midpoint.
                if (!child.HasComponent<UIButtonEVTELIX>())
                {
                    if (anchor != null && anchor.isAnchored)
                    {
                        anchor.UpdateAnchors();
                    }
                    else
                    {
                        Vector4 shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);

                        posBottom = selfBounds.Bottom;

                        posBottom.y += shiftAndSize.z / 2;
                        posBottom.x -= shiftAndSize.x;
                        posBottom.y -= shiftAndSize.y;
                        child.localPosition = posBottom;
                        // Leaves posBottom.y at the third child's top edge, Bottom.y + z. For
                        // example, with Bottom.y = -100 and height 30 it becomes -70.
                        posBottom.y += shiftAndSize.y + shiftAndSize.z / 2;
                    }
                }
                else if (anchor != null)
                {

                    anchor.UpdateAnchors();
                }
            }

            child = children.Count > 1 ? children[1] : null;
            if (child != null)
            {
                Vector4 shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);

                // With the traced values 60 and -70, the middle child is centred at y = -5. When
                // child 0 is absent, pos stays at selfBounds.Top.
                var virtualPos = new Vector3(selfBounds.Center.x, (pos.y + posBottom.y) / 2, 0);

                virtualPos.x -= shiftAndSize.x;
                virtualPos.y -= shiftAndSize.y;

                child.localPosition = virtualPos;
            }
        }

        protected override void ProcessChild(int index, Transform child)
        {
            // Children after the third are hidden because this layout positions only indices 0 to
            // 2.
            if (index > 2)
            {
                child.gameObject.SetActive(false);
            }
        }

        protected override void AfterExecute(List<Transform> children)
        {

        }

        protected override void OnChildChange()
        {

        }
    }
}
