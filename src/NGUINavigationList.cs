/*
 * Scrolls a list panel so a highlighted navigation item comes into view. A UniversalList, when
 * present, scrolls to the item itself. Otherwise the item's offset is compared with the visible
 * window along the list's axis, and the content is moved by the overshoot. The axis comes from the
 * draggable list's orientation, or else from the scroll view's movement.
 */
using NguiLayouts.Lists;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class NGUINavigationList : MonoBehaviour {

    UIPanel panel;
    UIScrollView scrollView;
    UniversalList universalList;
    NguiLayoutListDraggableAbstract draggable;

    UIPanel Panel {
        get { return this.GetComponentIfNull(ref panel); }
    }

    UIScrollView ScrollView {
        get { return this.GetComponentIfNull(ref scrollView); }
    }

    UniversalList UniversalList {
        get { return this.GetComponentIfNull(ref universalList); }
    }

    NguiLayoutListDraggableAbstract Draggable {
        get { return this.GetComponentIfNull(ref draggable); }
    }

    public void Highlight(NGUINavigationItem item) {
        if (UniversalList != null) {
            UniversalList.ScrollToItem(item.gameObject);
            return;
        }

        var itemWidget = item.GetComponentInChildren<UIWidget>();
        var panel = Panel;

        var isVerticalPanel = false;
        if (Draggable != null) {
            isVerticalPanel = Draggable.Orientation == NguiLayoutListAbstract.ListOrientationValue.Vertical;
        } else if (ScrollView != null) {
            isVerticalPanel = ScrollView.movement == UIScrollView.Movement.Vertical;
        }

        if (isVerticalPanel) {
            // Vertically, the item offset is measured downward from the parent and movement runs
            // along Vector3.down. Horizontally, both run to the right.
            MoveScrollView(panel.height, panel.clipSoftness.y, itemWidget.height, transform.localPosition.y + panel.clipOffset.y + panel.baseClipRegion.y, transform.lossyScale.y, transform.parent.position.y - item.transform.position.y, Vector3.down);
        } else {
            MoveScrollView(panel.width, panel.clipSoftness.x, itemWidget.width, transform.localPosition.x + panel.clipOffset.x + panel.baseClipRegion.x, transform.lossyScale.x, item.transform.position.x - transform.parent.position.x, Vector3.right);
        }
    }

    private void MoveScrollView(float panelSize, float panelSoftness, float itemSize, float pos, float scale, float itemPos, Vector3 moveDir) {
        // Half the room left beside the item, minus the soft clip edge, gives the allowed band
        // around the panel centre. Example: panel 400, item 100 and softness 10 give space 140.
        // With pos 0 and scale 1 the band is -140 to 140, so an item at 200 moves by -60 along
        // moveDir.
        var space = (panelSize - itemSize) / 2 - panelSoftness;
        var interval = new Vector2(pos - space, pos + space) * scale;
        if (itemPos < interval.x)
            Move(moveDir * (interval.x - itemPos));
        if (itemPos > interval.y)
            Move(moveDir * (interval.y - itemPos));
    }

    private void Move(Vector3 delta) {
        if (Draggable != null) {
            // The draggable list takes local units, so the world delta is divided by the scale.
            Draggable.MoveList(delta.x / transform.lossyScale.x, delta.y / transform.lossyScale.y);
            return;
        }

        if (ScrollView != null)
            ScrollView.MoveAbsolute(delta);
    }
}
