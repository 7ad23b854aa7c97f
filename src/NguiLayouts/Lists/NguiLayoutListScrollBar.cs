/*
 * Sizes and places one child bar widget inside this object's widget so that it shows the visible
 * part of a draggable list. Awake keeps one child widget as the bar, destroys the other children
 * and subscribes to the list's move event. Each event then clamps the visible fraction into 0..1
 * and stretches and shifts the bar along the list's orientation.
 */
using UnityEngine;

namespace NguiLayouts.Lists
{
    public class NguiLayoutListScrollBar : QuickGettersMonoBehaviour
    {
        [SerializeField]
        protected NguiLayoutListDraggableAbstract LayoutList;

        private UIWidget barWidget;

        private void Awake()
        {
            var childCount = this.transform.childCount;
            for (var i = 0; i < childCount; i++)
            {
                var child = this.transform.GetChild(i).gameObject;
                var chWidget = child.GetComponent<UIWidget>();

                // Before a bar is chosen, children without a UIWidget are destroyed. Once a bar is
                // chosen, the children after it are destroyed as well.
                if (barWidget != null && child != barWidget || (barWidget == null && chWidget == null))
                {
                    Destroy(child);
                    continue;
                }

                if (barWidget == null && chWidget != null)
                {
                    barWidget = chWidget;
                }
            }

            if (LayoutList != null)
            {
                LayoutList.OnListMoved += OnListMoved;
            }
        }

        private void OnListMoved(float leftTopPercent, float sizePercent)
        {
            if (barWidget != null)
            {
                // Content smaller than the view (size above 1) fills the whole bar. Overscroll
                // past the start shrinks the bar instead: offset -0.1 and size 0.5 become offset 0
                // and size 0.4.
                if (sizePercent > 1f)
                {
                    leftTopPercent = 0f;
                    sizePercent = 1f;
                }
                else if (leftTopPercent < 0f)
                {
                    sizePercent = sizePercent - leftTopPercent.Abs();
                    leftTopPercent = 0f;
                }

                // Clamps the bar's end to 1: offset 0.8 with size 0.3 becomes size 0.2.
                if (leftTopPercent + sizePercent > 1f)
                {
                    sizePercent = 1f - leftTopPercent;
                }

                if (LayoutList.Orientation == NguiLayoutListAbstract.ListOrientationValue.Horizontal)
                {
                    var newWidth = Mathf.RoundToInt(this.Widget.width * sizePercent);  
                    barWidget.SetDimensions(newWidth, this.Widget.height);
                    // Computes the bar's centre from the left edge: width 200, offset 0.25 and
                    // newWidth 100 give x = -100 + 50 + 50 = 0.
                    var localPosX = -(this.Widget.width / 2f) + (this.Widget.width * leftTopPercent) + newWidth / 2f;
                    barWidget.transform.localPosition = new Vector3(localPosX, 0f, 0);
                }
                else if (LayoutList.Orientation == NguiLayoutListAbstract.ListOrientationValue.Vertical)
                {
                    var newHeight = Mathf.RoundToInt(this.Widget.height * sizePercent);
                    barWidget.SetDimensions(this.Widget.width, newHeight);
                    // Mirrors the horizontal case from the top edge, since positive y points up:
                    // offset 0 puts the centre half the bar's height below the top.
                    var localPosY = (this.Widget.height / 2f) - (this.Widget.height * leftTopPercent) - newHeight / 2f;
                    barWidget.transform.localPosition = new Vector3(0f, localPosY, 0);
                }
            }
        }
    }
}
