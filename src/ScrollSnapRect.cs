/*
 * Snaps a ScrollRect's content to whole pages. Start measures one page per child and jumps to
 * startingPage, a drag ends by choosing a page, and Update eases the content there and raises
 * OnSnap on arrival. Page positions are firstPagePosition plus page times pageStep, and
 * SetScrollPosition keeps the ScrollRect's normalized position in step with the content.
 * Subclasses can supply another content, axis, position setter and velocity reset.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollSnapRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Read once in Start; a GoToPage call before Start overwrites it.
    /// </summary>
    public int startingPage;

    [SerializeField]
    private bool isHorizontal = true;
    [SerializeField]
    private float fastSwipeThresholdTime = 0.3f;
    [SerializeField]
    private float fastSwipeThresholdDistance = 100f;
    [SerializeField]
    private float decelerationRate = 10f;

    public event Action OnSnap;

    private ScrollRect scrollRect;
    private Vector2 firstPagePosition;
    /// <summary>
    /// Horizontal pages step left (negative x) and vertical pages step up (positive y), each by the
    /// view's size.
    /// </summary>
    private Vector2 pageStep;
    private Vector2 lerpTo;
    /// <summary>
    /// True while Update eases toward lerpTo. It is cleared on arrival, at the start of a drag and
    /// by EnableOnlyOnePage.
    /// </summary>
    private bool lerp;
    private bool started;
    private float dragStartTime;
    private Vector2 dragStartPosition;

    public int CurrentPage { get; private set; }
    public int PagesCount { get; private set; }
    protected bool Dragging { get; private set; }

    protected virtual RectTransform content
    {
        get { return scrollRect.content; }
    }

    protected virtual bool horizontal
    {
        get { return isHorizontal; }
    }

    private Vector2 Position
    {
        get { return content.localPosition; }
    }

    private void Start()
    {
        scrollRect = GetComponent<ScrollRect>();
        // Without a ScrollRect or content, started stays false, so GoToPage only records the page
        // and OnEndDrag does nothing.
        if (ScrollIsNotSet() || content == null)
            return;

        // One page per child of the content, each as large as this view.
        PagesCount = content.childCount;
        var size = ((RectTransform)transform).rect.size;
        // For example, a 600 by 400 view gives pageStep (-600, 0) for horizontal paging.
        pageStep = horizontal ? new Vector2(-size.x, 0f) : new Vector2(0f, size.y);
        firstPagePosition = Position;
        started = true;
        SetPage(startingPage);
    }

    private void Update()
    {
        if (!lerp)
            return;
        // Each frame covers a decelerationRate * deltaTime share of the remaining gap; at a rate
        // of 10 and 60 fps that is about a sixth.
        var pos = Vector2.Lerp(Position, lerpTo, decelerationRate * Time.deltaTime);
        // Within 0.25 units the content jumps to the target, the velocity is cleared, and OnSnap
        // fires once.
        if (Vector2.Distance(pos, lerpTo) < 0.25f)
        {
            pos = lerpTo;
            lerp = false;
            SetScrollRectVelocityZero();
        }
        SetScrollPosition(pos);
        if (!lerp)
            OnSnap.Fire();
    }

    private Vector2 PagePosition(int page)
    {
        return firstPagePosition + pageStep * page;
    }

    private void SetPage(int page)
    {
        // Clamped to the range 0 to PagesCount - 1; with no pages it stays 0.
        CurrentPage = Mathf.Clamp(page, 0, Mathf.Max(0, PagesCount - 1));
        SetScrollPosition(PagePosition(CurrentPage));
    }

    public void GoToPage(int page)
    {
        if (!started)
        {
            startingPage = page;
            return;
        }
        CurrentPage = Mathf.Clamp(page, 0, Mathf.Max(0, PagesCount - 1));
        lerpTo = PagePosition(CurrentPage);
        lerp = true;
    }

    // Hides every other page and pins the view on the one left, which the layout puts first.
    public void EnableOnlyOnePage(int page)
    {
        // Pages are only hidden, so PagesCount keeps counting them all.
        for (int i = 0; i < content.childCount; i++)
            content.GetChild(i).gameObject.SetActive(i == page);
        lerp = false;
        CurrentPage = page;
        if (started)
            SetScrollPosition(firstPagePosition);
        // Turning the component off stops Update's easing and makes OnEndDrag return early.
        enabled = false;
    }

    protected virtual void SetScrollRectVelocityZero()
    {
        scrollRect.velocity = Vector2.zero;
    }

    protected virtual void SetScrollPosition(Vector2 pos)
    {
        content.localPosition = pos;
        // With one page nothing is normalized, which also avoids dividing by zero.
        if (PagesCount > 1)
        {
            // The offset is projected onto pageStep and divided by the full run. With 3 pages of
            // 600 at page 1, k = 360000 / (360000 * 2) = 0.5. The vertical value is flipped
            // because 1 is the top.
            float k = Vector2.Dot(pos - firstPagePosition, pageStep) / (pageStep.sqrMagnitude * (PagesCount - 1));
            scrollRect.normalizedPosition = horizontal ? new Vector2(k, scrollRect.normalizedPosition.y) : new Vector2(scrollRect.normalizedPosition.x, 1f - k);
        }
    }

    protected virtual bool ScrollIsNotSet()
    {
        return scrollRect == null;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        lerp = false;
        Dragging = true;
        dragStartTime = Time.unscaledTime;
        dragStartPosition = Position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // A drag that arrives without a begin event starts one here.
        if (!Dragging)
            OnBeginDrag(eventData);
    }

    // A short fast swipe turns one page in its direction; otherwise the nearest page is taken.
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!enabled || !started)
            return;
        Dragging = false;
        SetScrollRectVelocityZero();
        // moved is the drag distance along the page direction, positive toward the next page.
        float moved = Vector2.Dot(Position - dragStartPosition, pageStep) / pageStep.magnitude;
        int page;
        // For example, a 0.2 s drag of 150 units moves one page on. A slower or shorter drag
        // rounds the position to the nearest page index.
        if (Time.unscaledTime - dragStartTime < fastSwipeThresholdTime && Mathf.Abs(moved) > fastSwipeThresholdDistance)
            page = CurrentPage + (moved > 0 ? 1 : -1);
        else
            page = Mathf.RoundToInt(Vector2.Dot(Position - firstPagePosition, pageStep) / pageStep.sqrMagnitude);
        // GoToPage clamps the result, so a fast swipe past the last page stays on it.
        GoToPage(page);
    }
}
