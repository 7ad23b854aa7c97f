// Stand-in for NGUI's UIScrollView (NGUI can't be had here): moves its panel's content.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onDragFinished;
    public Vector3 currentMomentum = Vector3.zero;

    UIPanel mPanel;
    bool mPressed;
    bool mDragging;
    Vector3 mStartPosition;
    Vector2 mStartOffset;

    public bool isDragging { get { return mPressed && mDragging; } }

    UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    void Awake()
    {
        mStartPosition = transform.localPosition;
        if (panel != null) mStartOffset = panel.clipOffset;
    }

    // The content moves by the delta while the clip region moves the other way, so the view shifts.
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        if (panel != null)
        {
            var co = panel.clipOffset;
            panel.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
        }
    }

    public void MoveAbsolute(Vector3 absolute)
    {
        var a = transform.InverseTransformPoint(absolute);
        var b = transform.InverseTransformPoint(Vector3.zero);
        MoveRelative(a - b);
    }

    public void Reset(Vector2 offset)
    {
        currentMomentum = Vector3.zero;
        mDragging = false;
        if (panel != null) panel.clipOffset = offset;
        transform.localPosition = new Vector3(-offset.x, -offset.y, transform.localPosition.z);
    }

    public void ResetPosition()
    {
        currentMomentum = Vector3.zero;
        transform.localPosition = mStartPosition;
        if (panel != null) panel.clipOffset = mStartOffset;
    }

    public void Press(bool pressed)
    {
        mPressed = pressed;
        if (pressed)
        {
            currentMomentum = Vector3.zero;
            return;
        }
        if (mDragging && onDragFinished != null) onDragFinished();
        mDragging = false;
    }

    /// <summary>
    /// Releasing stops the content at once in this stub: currentMomentum is only ever cleared, and
    /// nothing springs the content back within the panel's bounds, whereas NGUI's scroll view
    /// carries it on with momentum and restricts it after a drag.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (!mPressed) return;
        mDragging = true;
        if (movement == Movement.Horizontal) delta.y = 0f;
        else if (movement == Movement.Vertical) delta.x = 0f;
        MoveRelative(new Vector3(delta.x, delta.y, 0f));
    }
}
