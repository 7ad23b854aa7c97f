/*
 * Sizes and positions a scrollbar thumb to mirror a UniversalList's horizontal scroll. Start keeps
 * the first child carrying a UIWidget as the thumb, destroys every other child, subscribes to the
 * list's OnListMoved and sizes the thumb once. For vertical lists, or content that fits, the thumb
 * keeps the bar's full size at the centre.
 */
using UnityEngine;
 public class UniversalListScrollBar : MonoBehaviour
 {
    [SerializeField]
    UniversalList universalList;

    UIWidget barWidget;

    UIWidget Widget
    {
        get
        {
            return gameObject.GetComponentUsingCache<UIWidget>();
        }
    }

    void Start()
    {
        var childrenCount = transform.childCount;

        for (var i = 0; i < childrenCount; ++i)
        {
            var child = transform.GetChild(i).gameObject;
            var widget = child.GetComponent<UIWidget>();
            if (barWidget != null && child != barWidget || barWidget == null && widget == null)
            {
                // DestroyImmediate removes the child at once, so the index steps back and the
                // count is reread to visit the child that moved into this slot.
                DestroyImmediate(child);
                --i;
                childrenCount = transform.childCount;
            }
            else if (barWidget == null && widget != null)
            {
                barWidget = widget;
            }
         }

        if (universalList != null)
        {
            universalList.OnListMoved += OnListMoved;
        }

        OnListMoved();
    }
    void OnListMoved()
    {
        if (barWidget == null)
        {
            return;
        }

        var barWidth = Widget.width;
        var barHeight = Widget.height;
        var barPos = Vector2.zero;

        if (!universalList.ContentFitInPanel)
        {
            if (universalList.Direction == UniversalList.ListDirection.Horizontal)
            {
                var panelWidth = universalList.Panel.width - universalList.Panel.clipSoftness.x * 2f;
                var contentWidth = universalList.ContentSize.x;

                // Thumb length is the visible share of the content: panel 400 over content 1000
                // gives 0.4, so a 200-wide bar gets an 80-wide thumb.
                var barScale = panelWidth / contentWidth;

                var minMaxPanelPosXPair = universalList.PanelMinMax;
                // Bounds are negated and ordered so they compare with the negated list position,
                // e.g. min -750 and max -150 become 150 and 750.
                var minPanelPosX = -Mathf.Max(minMaxPanelPosXPair.x, minMaxPanelPosXPair.y);
                var maxPanelPosX = -Mathf.Min(minMaxPanelPosXPair.x, minMaxPanelPosXPair.y);

                var progress = MathfUtils.ToPercent(-universalList.transform.localPosition.x, minPanelPosX, maxPanelPosX);

                barWidth = Mathf.RoundToInt(Widget.width * barScale);
                // Progress moves the thumb's centre across the free length: with 0.5, -100 + 120 ×
                // 0.5 + 40 = 0, the bar's centre.
                barPos.x = -(Widget.width / 2f) + (Widget.width - barWidth) * progress + barWidth / 2f;
            }
            else if (universalList.Direction == UniversalList.ListDirection.Vertical)
            {
            }
        }

        barWidget.SetDimensions(barWidth, barHeight);
        barWidget.transform.localPosition = barPos;
    }
}
