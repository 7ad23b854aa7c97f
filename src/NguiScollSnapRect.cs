/*
 * Connects the ScrollSnapRect base to an NGUI UIScrollView on the same object. It supplies the
 * content transform and the scroll direction, stops momentum, and moves the view. The end of an
 * NGUI drag is forwarded to the base class's OnEndDrag.
 */
using UnityEngine;

[RequireComponent(typeof(UIScrollView))]
public class NguiScollSnapRect : ScrollSnapRect
{
    private UIScrollView scrollView;
    private RectTransform rectTransform;

    protected override RectTransform content
    {
        get { return rectTransform; }
    }

    protected override bool horizontal
    {
        get { return scrollView.movement == UIScrollView.Movement.Horizontal; }
    }

    private void Awake()
    {
        scrollView = GetComponent<UIScrollView>();
        rectTransform = GetComponent<RectTransform>();

        // Plain assignment replaces any onDragFinished handler that was set on the scroll view
        // before.
        scrollView.onDragFinished = () => { OnEndDrag(null); };
    }

    protected override void SetScrollRectVelocityZero()
    {
        scrollView.currentMomentum = Vector3.zero;
        // Disabling an active SpringPanel stops a spring animation that would otherwise keep
        // moving the view after the velocity is zeroed.
        var springPanel = GetComponent<SpringPanel>();

        if (springPanel != null)
            springPanel.enabled = false;
    }

    protected override void SetScrollPosition(Vector2 pos)
    {
        // MoveRelative receives the offset from the current local position to (pos.x, pos.y, 0),
        // not the target itself.
        scrollView.MoveRelative(new Vector3(pos.x, pos.y) - transform.localPosition);
    }

    protected override bool ScrollIsNotSet()
    {
        // Remains true until Awake has fetched the scroll view.
        return scrollView == null;
    }

    private void Drag()
    {
        if (!Dragging)
            OnBeginDrag(null);

        OnDrag(null);
    }
}
