/*
 * Scrolls a list of fixed-size cells inside a UIPanel by moving this transform and shifting the
 * panel's clipOffset by the opposite amount. Items are UListItem data objects, and each gets a
 * GameObject with a UListItemBehaviour. Without pooling that object is built at once; with pooling
 * it is built only once the item enters a window twice the panel size. Calls that change items or
 * position set allowUpdateIndexesAndBehaviours. Update then renumbers items, toggles their
 * objects, applies spring tweens, momentum and clamping, and raises OnListMoved. The flag clears
 * only once a refresh changes nothing while no drag or scroll tween is running.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(UIPanel))]
public class UniversalList : MonoBehaviour
{
    /// <summary>
    /// Size of one cell; all layout, bounds and visibility math assumes every item occupies exactly
    /// this much space.
    /// </summary>
    [SerializeField]
    float prefabWidth;
    [SerializeField]
    float prefabHeight;

    [SerializeField]
    float scrollDuration = 0.16f;
    /// <summary>
    /// Share of the last drag delta along the scroll axis that is kept as per-frame momentum, e.g.
    /// a 30-unit drag with 0.2 gives 6 units per frame.
    /// </summary>
    [SerializeField]
    float momentumCoeff = 0.2f;
    /// <summary>
    /// Units per second by which momentum shrinks toward zero; momentum 6 with a value of 10 stops
    /// after about 0.6 s.
    /// </summary>
    [SerializeField]
    float momentumReduce = 10f;

    /// <summary>
    /// Places items two per row or column, so the content spans ceil(count / 2) cells, e.g. 5 items
    /// span 3.
    /// </summary>
    [SerializeField]
    bool twoRowsOrColumns;

    /// <summary>
    /// When set and the content fits, drags, MoveList and ScrollToItem do nothing.
    /// </summary>
    [SerializeField]
    bool disableDragIfFit = true;
    [SerializeField]
    bool scrollToItem;

    /// <summary>
    /// With pooling, objects are created lazily for visible items, and removed ones are parked
    /// under poolTransform for reuse instead of being destroyed.
    /// </summary>
    [SerializeField]
    bool usePooling;
    [SerializeField]
    Transform poolTransform;

    [SerializeField]
    GameObject prefab;

    [SerializeField]
    bool canSelect;

    [SerializeField]
    ListDirection direction;
    [SerializeField]
    FittedContentAlign fittedContentAlign = FittedContentAlign.Center;

    [SerializeField]
    bool enableMomentum;
    [SerializeField]
    bool enableSpring;

    /// <summary>
    /// Shift that Update applies each frame while momentumActive is set; its sign gives the
    /// direction.
    /// </summary>
    float momentum;
    bool momentumActive;

    [HideInInspector]
    public bool SelectionLocked;

    /// <summary>
    /// Allowed local position range per axis, from UpdatePanelMinMaxPositions; min equals max when
    /// the content fits, which pins the list.
    /// </summary>
    Vector2 panelPosMin = Vector2.zero;
    Vector2 panelPosMax = Vector2.zero;

    readonly List<UListItem> itemsList = new List<UListItem>(0);
    readonly Stack<GameObject> pool = new Stack<GameObject>(0);
    UListItem selectedItem;

    TweenPanelOffset tweenPanelOffset;

    /// <summary>
    /// Clip offset at the last item refresh; Update re-enables refreshing once the offset has moved
    /// more than 1 unit from it.
    /// </summary>
    Vector2 lastUpdateOffset = new Vector2(float.MinValue, float.MaxValue);
    bool allowUpdateIndexesAndBehaviours;

    /// <summary>
    /// Starts at zero so the first Update recomputes the bounds for the panel's real size.
    /// </summary>
    Vector2 lastUpdatePanelSize = Vector2.zero;


    public UIPanel Panel { get; private set; }
    public bool Dragging { get; internal set; }
    public bool ContentFitInPanel { get; private set; }


    public enum ListDirection
    {
        Horizontal,
        Vertical
    }
    public enum FittedContentAlign
    {
        LeftTop,
        Center,
        RightBottom
    }

    void Awake()
    {
        Panel = GetComponent<UIPanel>();

        // An existing child named "pool" is reused, otherwise one is created; it is kept inactive
        // so parked objects neither render nor update.
        if (usePooling && poolTransform == null)
        {
            poolTransform = transform.Find("pool");

            if (poolTransform == null)
            {
                var poolGO = new GameObject("pool");
                poolGO.ResetTransform(parent: transform);
                poolTransform = poolGO.transform;

                poolGO.SetActive(false);
            }
        }

        if (poolTransform != null)
        {
            poolTransform.gameObject.SetActive(false);
        }

        // Bounds are computed for the still-empty list, then the position is set to the origin.
        UpdatePanelMinMaxPositions();
        SetXY(0, 0);
    }
    void UpdatePanelMinMaxPositions()
    {
        if (direction == ListDirection.Horizontal)
        {
            // The usable width excludes the soft clip on both sides. Example: panel width 400,
            // cell 100 and three items give content 300, which fits, and Center pins the position
            // at 50 - 150 = -100.
            var panelWidth = Panel.width - Panel.clipSoftness.x * 2;
            float contentWidth = itemsList.Count * prefabWidth;

            if (twoRowsOrColumns)
            {
                contentWidth = Mathf.CeilToInt(itemsList.Count / 2f) * prefabWidth;
            }

            ContentFitInPanel = contentWidth <= panelWidth;
            if (ContentFitInPanel)
            {
                if (fittedContentAlign == FittedContentAlign.LeftTop)
                {
                    panelPosMin.x = panelPosMax.x = prefabWidth / 2 - panelWidth / 2;
                }
                else if (fittedContentAlign == FittedContentAlign.RightBottom)
                {
                    panelPosMin.x = panelPosMax.x = panelWidth / 2 + prefabWidth / 2 - contentWidth;
                }
                else
                {
                    panelPosMin.x = panelPosMax.x = prefabWidth / 2 - contentWidth / 2;
                }
            }
            else
            {
                // Example: ten cells of 100 in a 400-wide panel give max -(200 - 50) = -150 and
                // min -150 + 400 - 1000 = -750.
                panelPosMax.x = -(panelWidth / 2 - prefabWidth / 2);
                panelPosMin.x = panelPosMax.x + panelWidth - contentWidth;
            }
        }
        else
        {
            // Height also excludes the soft clip on both sides; each fitted case here has the
            // opposite sign of its horizontal counterpart.
            var panelHeight = Panel.height - Panel.clipSoftness.y * 2;
            float contentHeight = itemsList.Count * prefabHeight;

            if (twoRowsOrColumns)
            {
                contentHeight = Mathf.CeilToInt(itemsList.Count / 2f) * prefabHeight;
            }

            ContentFitInPanel = contentHeight <= panelHeight;
            if (ContentFitInPanel)
            {
                if (fittedContentAlign == FittedContentAlign.LeftTop)
                {
                    panelPosMin.y = panelPosMax.y = panelHeight / 2 - prefabHeight / 2;
                }
                else if (fittedContentAlign == FittedContentAlign.RightBottom)
                {
                    panelPosMin.y = panelPosMax.y = contentHeight - prefabHeight / 2 - panelHeight / 2;
                }
                else
                {
                    panelPosMin.y = panelPosMax.y = contentHeight / 2 - prefabHeight / 2;
                }
            }
            else
            {
                // Vertical bounds run positive: a 400-high panel with ten 100-high cells gives min
                // 200 - 50 = 150 and max 150 + 600 = 750.
                panelPosMin.y = panelHeight / 2 - prefabHeight / 2;
                panelPosMax.y = panelPosMin.y + (contentHeight - panelHeight);
            }
        }
    }
    /// <summary>
    /// Moves the list and shifts clipOffset by the opposite amount, so position plus clip offset
    /// stays constant and the clip window stays put on screen; near-zero shifts return early
    /// without raising OnListMoved.
    /// </summary>
    void AddXShift(float shift)
    {
        if (MathfUtils.IsZero(shift))
        {
            return;
        }

        transform.localPosition = new Vector3(transform.localPosition.x + shift, transform.localPosition.y, transform.localPosition.z);
        Panel.clipOffset = new Vector2(Panel.clipOffset.x - shift, Panel.clipOffset.y);

        OnListMoved.Fire();
    }
    void AddYShift(float shift)
    {
        if (MathfUtils.IsZero(shift))
        {
            return;
        }

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + shift, transform.localPosition.z);
        Panel.clipOffset = new Vector2(Panel.clipOffset.x, Panel.clipOffset.y - shift);

        OnListMoved.Fire();
    }

    /// <summary>
    /// Sets an absolute position and makes clipOffset its negation; it returns without raising
    /// OnListMoved when both axes already match within epsilon.
    /// </summary>
    void SetXY(float x, float y)
    {
        if (x.EqualsByEpsilon(transform.localPosition.x) && y.EqualsByEpsilon(transform.localPosition.y))
        {
            return;
        }

        transform.localPosition = new Vector3(x, y, transform.localPosition.z);
        Panel.clipOffset = new Vector2(-x, -y);

        OnListMoved.Fire();
    }

    /// <summary>
    /// Renumbers every item from its list position, which closes gaps left by removals, then gives
    /// visible items objects and toggles their activity. Objects leaving view stay active while
    /// dragging. The flag clears only when nothing was toggled and neither a drag nor the scroll
    /// tween is active, so refreshing continues while the list can still move.
    /// </summary>
    void UpdateItemIndexesAndBehaviours()
    {
        if (!allowUpdateIndexesAndBehaviours)
        {
            return;
        }

        var updated = false;

        lastUpdateOffset = Panel.clipOffset;

        for (var i = 0; i < itemsList.Count; i++)
        {
            var item = itemsList[i];
            item.SetIndex(i, twoRowsOrColumns, direction, prefabWidth, prefabHeight);

            // Visibility is tested against a window twice the panel size, e.g. a 400-wide panel
            // centred at 0 accepts items within -400..400, so objects are ready before they scroll
            // in.
            var visible = IsItemVisible(i, 2f);
            var hasBehaviour = item.ItemBehaviour != null;

            if (visible && !hasBehaviour)
            {
                CreateBehaviour(item, i);
                hasBehaviour = true;
            }

            if (hasBehaviour)
            {
                if (visible)
                {
                    if (!item.ItemBehaviour.gameObject.activeSelf)
                    {
                        item.ItemBehaviour.gameObject.SetActive(true);
                        updated = true;
                        // The activation event fires only on the change from inactive to active,
                        // not on every refresh.
                        item.FireOnGOActivated();
                    }
                }
                else if (item.ItemBehaviour.gameObject.activeSelf && !Dragging)
                {
                    item.ItemBehaviour.gameObject.SetActive(false);
                    updated = true;
                }
            }
        }

        var isScrolling = tweenPanelOffset != null && tweenPanelOffset.enabled;
        if (!updated && !Dragging && !isScrolling)
        {
            allowUpdateIndexesAndBehaviours = false;
        }
    }

    public GameObject Prefab
    {
        get
        {
            return prefab;
        }
    }
    public float PrefabWidth
    {
        get
        {
            return prefabWidth;
        }
    }
    public float PrefabHeight
    {
        get
        {
            return prefabHeight;
        }
    }
    public float ScrollSpringDuration
    {
        get
        {
            return scrollDuration;
        }
    }
    public ListDirection Direction
    {
        get
        {
            return direction;
        }
    }

    public int Count
    {
        get
        {
            return itemsList.Count;
        }
    }
    public UListItem SelectedItem
    {
        get
        {
            return selectedItem;
        }
    }
    public GameObject SelectedItemGO
    {
        get
        {
            return selectedItem == null || selectedItem.ItemBehaviour == null ? null : selectedItem.ItemBehaviour.gameObject;
        }
    }

    public Vector2 ContentSize
    {
        get
        {
            return new Vector2(itemsList.Count * prefabWidth, itemsList.Count * prefabHeight);
        }
    }
    /// <summary>
    /// Returns the (min, max) of the allowed position along the scroll axis.
    /// </summary>
    public Vector2 PanelMinMax
    {
        get
        {
            if (direction == ListDirection.Horizontal)
            {
                return new Vector2(panelPosMin.x, panelPosMax.x);
            }

            return new Vector2(panelPosMin.y, panelPosMax.y);
        }
    }

    /// <summary>
    /// Gives -1 when nothing is selected or the selected item has been removed, since List.IndexOf
    /// then finds no match.
    /// </summary>
    public int SelectedIndex
    {
        get
        {
            return itemsList.IndexOf(selectedItem);
        }
    }


    public event Action OnSelectionChange;
    public event Action<UListItem> OnItemClick;
    public event Action OnListMoved;

    /// <summary>
    /// Appends an item at index Count. Without pooling its object is created now; with pooling it
    /// waits for the next refresh that finds it visible.
    /// </summary>
    public UListItem AddElement(bool selectable = true, object customData = null, Action<UListItem> onItemGOActivated = null)
    {
        var item = new UListItem();
        item.Selectable = selectable;

        if (customData != null)
        {
            item.CustomData = customData;
        }

        if (onItemGOActivated != null)
        {
            item.OnGOActivated += onItemGOActivated;
        }

        var index = itemsList.Count;
        item.SetIndex(index, twoRowsOrColumns, direction, prefabWidth, prefabHeight);
        itemsList.Add(item);

        if (!usePooling)
        {
            CreateBehaviour(item, index);
        }

        allowUpdateIndexesAndBehaviours = true;
        return item;
    }
    /// <summary>
    /// Out-of-range indexes are ignored; the indexes of later items are corrected on the next
    /// refresh.
    /// </summary>
    public void RemoveElement(int index)
    {
        if (index < 0 || index >= itemsList.Count)
        {
            return;
        }

        var item = itemsList[index];
        itemsList.RemoveAt(index);

        if (item.ItemBehaviour != null)
        {
            Remove(item);
        }

        allowUpdateIndexesAndBehaviours = true;
    }

    public void OnItemDragged(Vector2 delta)
    {
        if (disableDragIfFit && ContentFitInPanel)
        {
            return;
        }

        // Drags with a squared length under 0.01, i.e. shorter than 0.1 units, neither move the
        // list nor set momentum.
        if (Mathf.Abs(delta.sqrMagnitude) >= 0.01f)
        {
            MoveList(delta.x, delta.y);

            // Each accepted drag replaces the momentum; only the scroll-axis component counts.
            momentum = (direction == ListDirection.Horizontal ? delta.x : delta.y) * momentumCoeff;
            if (Mathf.Abs(momentum) > 0)
            {
                momentumActive = true;
            }
        }
    }
    public bool IsItemSelectable(int index)
    {
        return index >= 0 && index < Count && itemsList[index].Selectable;
    }

    /// <summary>
    /// Runs the full click path, so OnItemClick fires too; the index must be in range.
    /// </summary>
    public void SelectByIndex(int index)
    {
        OnItemClicked(itemsList[index]);
    }
    /// <summary>
    /// Objects that belong to no item are ignored.
    /// </summary>
    public void OnItemClicked(GameObject itemGO)
    {
        foreach (var item in itemsList)
        {
            if (item.ItemBehaviour != null && item.ItemBehaviour.gameObject == itemGO)
            {
                OnItemClicked(item);
                return;
            }
        }
    }
    public void OnItemClicked(UListItem item)
    {
        // OnItemClick fires before the lock and selectable checks, so listeners hear clicks even
        // on items that cannot be selected.
        if (item != null && OnItemClick != null)
        {
            OnItemClick(item);
        }

        if (SelectionLocked || !item.Selectable)
        {
            return;
        }

        // Selection is stored only with canSelect, and OnSelectionChange fires only when a
        // different item is chosen; scrolling to the item happens even without canSelect.
        if (canSelect)
        {
            var selectionChanged = selectedItem != item;
            selectedItem = item;

            if (selectionChanged && OnSelectionChange != null)
            {
                OnSelectionChange();
            }
        }

        if (scrollToItem)
        {
            ScrollToItem(item);
        }
    }

    public void MoveList(float x, float y)
    {
        if (disableDragIfFit && ContentFitInPanel)
        {
            return;
        }

        // Only the component along the list's direction is applied; the other is dropped.
        if (direction == ListDirection.Horizontal)
        {
            AddXShift(x);
        }
        else
        {
            AddYShift(y);
        }

        allowUpdateIndexesAndBehaviours = true;
    }

    public void Clear()
    {
        // Removes from the end so that no item shifts during the loop, pooling or destroying each
        // object.
        while (Count > 0)
        {
            RemoveElement(Count - 1);
        }

        lastUpdateOffset = new Vector2(float.MinValue, float.MaxValue);
        selectedItem = null;
        momentum = 0;
        momentumActive = false;
        Dragging = false;
        ContentFitInPanel = true;

        if (tweenPanelOffset != null)
        {
            tweenPanelOffset.enabled = false;
            Destroy(tweenPanelOffset);
            tweenPanelOffset = null;
        }

        lastUpdateOffset = Vector2.zero;
        lastUpdatePanelSize = Vector2.zero;
        allowUpdateIndexesAndBehaviours = false;

        // With no items, the recomputed bounds pin the list to its fitted position.
        ForceAlign();
    }

    public void ScrollToItem(int index)
    {
        ScrollToItem(itemsList[index]);
    }
    public void ScrollToItem(GameObject itemGO)
    {
        for (int i = 0; i < itemsList.Count; i++)
        {
            if (itemsList[i].ItemBehaviour != null && itemsList[i].ItemBehaviour.gameObject == itemGO)
            {
                ScrollToItem(itemsList[i]);
                return;
            }
        }
    }
    public void ScrollToItem(UListItem item)
    {
        if (disableDragIfFit && ContentFitInPanel)
        {
            return;
        }

        var offsetDifference = Vector2.zero;
        var needScroll = false;

        if (direction == ListDirection.Horizontal)
        {
            // Horizontal: if the item's right edge passes the panel's right edge, or its left edge
            // passes the left one, the target is the current offset moved by the Delta between
            // those edges; the variable holds that full target, not only a difference.
            var itemLeftBorderX = item.Left.x;
            var itemRightBorderX = item.Right.x;

            var panelCenterX = Panel.clipOffset.x;
            var panelWidth = Panel.width - Panel.clipSoftness.x * 2f;

            var panelRightBorderX = panelCenterX + panelWidth / 2f;
            var panelLeftBorderX = panelCenterX - panelWidth / 2f;

            var needRightScroll = itemRightBorderX > panelRightBorderX;
            var needLeftScroll = itemLeftBorderX < panelLeftBorderX;

            if (needRightScroll)
            {
                needScroll = true;
                offsetDifference.x = Panel.clipOffset.x + MathfUtils.Delta(itemRightBorderX, panelRightBorderX);
            }
            else if (needLeftScroll)
            {
                needScroll = true;
                offsetDifference.x = Panel.clipOffset.x - MathfUtils.Delta(itemLeftBorderX, panelLeftBorderX);
            }
        }
        else
        {
            // Vertical uses finalClipRegion.w less one softness and computes the target from the
            // item's index. Example: half height 200, cell 100, index 5 in the first branch gives
            // 200 - 500 - 50 = -350, which is scrolled to only if it is below the current centre.
            var panelHalfHeight = (Panel.finalClipRegion.w - Panel.clipSoftness.y) / 2f;

            var panelCenterY = Panel.clipOffset.y;
            var panelSlidedTopEdge = panelCenterY + panelHalfHeight;
            var panelSlidedBottomEdge = panelCenterY - panelHalfHeight;

            var itemShouldBeCenteredForTop = item.Position.y < panelSlidedBottomEdge;
            var itemShouldBeCenteredForBottom = item.Position.y > panelSlidedTopEdge;

            if (itemShouldBeCenteredForTop)
            {

                offsetDifference.y = panelHalfHeight - item.Index * prefabHeight - prefabHeight / 2f;
                needScroll = offsetDifference.y < panelCenterY;
            }
            else if (itemShouldBeCenteredForBottom)
            {
                offsetDifference.y = -panelHalfHeight - item.Index * prefabHeight + prefabHeight / 2f;
                needScroll = offsetDifference.y > panelCenterY;
            }
        }

        // The tween runs only when needed, but refreshing is re-enabled either way.
        if (needScroll)
        {
            tweenPanelOffset = TweenPanelOffset.Begin(Panel, scrollDuration, offsetDifference);
        }

        allowUpdateIndexesAndBehaviours = true;
    }

    /// <summary>
    /// Recomputes the bounds and clamps the current position into them, e.g. after the panel size
    /// or the item count changes.
    /// </summary>
    public void ForceAlign()
    {
        UpdatePanelMinMaxPositions();
        SetXY(Mathf.Clamp(transform.localPosition.x, panelPosMin.x, panelPosMax.x), Mathf.Clamp(transform.localPosition.y, panelPosMin.y, panelPosMax.y));

        allowUpdateIndexesAndBehaviours = true;
    }

    /// <summary>
    /// Stops drag and momentum, then places the list at the negated item position clamped to the
    /// bounds, so the list never leaves its allowed range.
    /// </summary>
    public void ForceSetToItem(int index)
    {
        if (index < 0 || index >= Count)
        {
            return;
        }

        Dragging = false;
        momentum = 0;
        momentumActive = false;

        UpdatePanelMinMaxPositions();
        UpdateItemIndexesAndBehaviours();

        var item = itemsList[index];
        SetXY(Mathf.Clamp(-item.Position.x, panelPosMin.x, panelPosMax.x), Mathf.Clamp(-item.Position.y, panelPosMin.y, panelPosMax.y));

        allowUpdateIndexesAndBehaviours = true;
    }

    /// <summary>
    /// True only when the item lies wholly inside the clip window scaled by sizeModifier around its
    /// centre; partly visible items count as not visible, as do out-of-range indexes.
    /// </summary>
    public bool IsItemVisible(int index, float sizeModifier = 1)
    {
        if (index < 0 || index >= itemsList.Count)
        {
            return false;
        }

        var item = itemsList[index];

        if (Direction == ListDirection.Horizontal)
        {
            var leftBorderX = item.Left.x;
            var rightBorderX = item.Right.x;

            var panelCenterX = Panel.clipOffset.x;
            var panelWidth = (Panel.width - Panel.clipSoftness.x * 2) * sizeModifier;
            var panelRightBorderX = panelCenterX + panelWidth / 2;
            var panelLeftBorderX = panelCenterX - panelWidth / 2;

            return leftBorderX >= panelLeftBorderX && rightBorderX <= panelRightBorderX;
        }
        else if (Direction == ListDirection.Vertical)
        {
            var topBorderY = item.Top.y;
            var bottomBorderY = item.Bottom.y;

            var centerY = Panel.clipOffset.y;
            var panelHeight = (Panel.height - Panel.clipSoftness.y * 2) * sizeModifier;
            var topBorderPanelY = centerY + panelHeight / 2;
            var bottomBorderPanelY = centerY - panelHeight / 2;

            return topBorderY <= topBorderPanelY && bottomBorderY >= bottomBorderPanelY;
        }
        return false;
    }
    /// <summary>
    /// Out-of-range indexes count as before the centre. Horizontal lists test x at or left of the
    /// centre; vertical lists test y at or above it.
    /// </summary>
    public bool IsItemBeforeCenter(int index)
    {
        if (index < 0 || index >= itemsList.Count)
        {
            return true;
        }

        var item = itemsList[index];

        if (Direction == ListDirection.Horizontal)
        {
            return item.Position.x <= Panel.clipOffset.x;
        }
        else if (Direction == ListDirection.Vertical)
        {
            return item.Position.y >= Panel.clipOffset.y;
        }
        return true;
    }

    /// <summary>
    /// Reuses a pooled object when one is available, otherwise instantiates the prefab; the result
    /// is always inactive and parented to the list, left for the refresh to activate.
    /// </summary>
    GameObject Create()
    {
        GameObject obj = null;
        if (usePooling && pool.Count > 0)
        {
            obj = pool.Pop();
        }

        if (obj == null)
        {
            obj = Instantiate(prefab) as GameObject;
        }

        obj.SetActive(false);
        obj.ResetTransform(parent: transform);

        return obj;
    }
    void Remove(UListItem item)
    {

        if (usePooling)
        {
            pool.Push(item.ItemBehaviour.gameObject);
            item.ItemBehaviour.gameObject.ResetTransform(parent: poolTransform);
            item.ItemBehaviour.gameObject.SetActive(false);
        }
        else
        {
            Destroy(item.ItemBehaviour.gameObject);
        }
    }

    void CreateBehaviour(UListItem item, int index)
    {
        // Items already removed from the list are ignored.
        if (!itemsList.Contains(item))
        {
            return;
        }

        // An item that already has a behaviour is deactivated and re-initialised instead of
        // getting a new object.
        if (item.ItemBehaviour != null)
        {
            item.ItemBehaviour.gameObject.SetActive(false);
            item.ItemBehaviour.Init(this, item);
            item.SetIndex(itemsList.IndexOf(item), twoRowsOrColumns, direction, prefabWidth, prefabHeight);

            allowUpdateIndexesAndBehaviours = true;
        }
        else
        {
            var go = Create();

            var itemBehaviour = go.GetComponent<UListItemBehaviour>();
            if (itemBehaviour == null)
            {
                itemBehaviour = go.AddComponent<UListItemBehaviour>();
            }
            itemBehaviour.Init(this, item);
            item.ItemBehaviour = itemBehaviour;

            item.SetIndex(itemsList.IndexOf(item), twoRowsOrColumns, direction, prefabWidth, prefabHeight);
        }

        // Names follow the index passed in, e.g. 7 becomes "Element-0007".
        item.ItemBehaviour.name = string.Format("Element-{0:D4}", index);
    }

    /// <summary>
    /// Order per frame: refresh bounds on a panel resize, refresh items, then, unless dragging,
    /// spring, momentum, hard clamp and the moved check.
    /// </summary>
    void Update()
    {
        if (!lastUpdatePanelSize.x.EqualsByEpsilon(Panel.width) || !lastUpdatePanelSize.y.EqualsByEpsilon(Panel.height))
        {
            UpdatePanelMinMaxPositions();
            allowUpdateIndexesAndBehaviours = true;

            lastUpdatePanelSize.Set(Panel.width, Panel.height);
        }

        UpdateItemIndexesAndBehaviours();
        if (Dragging)
        {
            return;
        }

        if (enableSpring && !ContentFitInPanel)
        {
            if (Direction == ListDirection.Horizontal)
            {
                // Spring, horizontal: when the first item's left edge sits right of the panel's
                // left edge, or the last item's right edge sits left of its right edge, a tween
                // pulls the offset back by the gap and momentum stops.
                var firstItemLeftX = itemsList[0].Left.x;
                var lastItemRightX = itemsList[itemsList.Count - 1].Right.x;

                var panelCenterX = Panel.clipOffset.x;
                var panelWidth = Panel.width - Panel.clipSoftness.x * 2f;

                var panelLeftBorderX = panelCenterX - panelWidth / 2f;
                var panelRightBorderX = panelCenterX + panelWidth / 2f;

                var needScrollForLeft = firstItemLeftX > panelLeftBorderX;
                var needScrollForRight = lastItemRightX < panelRightBorderX;
                if (needScrollForLeft || needScrollForRight)
                {
                    var scrollOffsetBy = Panel.clipOffset;
                    if (needScrollForLeft)
                    {
                        scrollOffsetBy.x += MathfUtils.Delta(firstItemLeftX, panelLeftBorderX);
                    }
                    if (needScrollForRight)
                    {
                        scrollOffsetBy.x -= MathfUtils.Delta(lastItemRightX, panelRightBorderX);
                    }

                    tweenPanelOffset = TweenPanelOffset.Begin(Panel, scrollDuration, scrollOffsetBy);
                    momentumActive = false;
                }
            }
            else
            {
                // Vertical mirrors this with the first item's top and the last item's bottom.
                var firstItemTop = itemsList[0].Top.y;
                var lastItemBottom = itemsList[itemsList.Count - 1].Bottom.y;

                var panelCenterY = Panel.clipOffset.y;
                var panelHeight = Panel.height - (Panel.clipSoftness.y * 2);

                var panelTopBorderY = panelCenterY + panelHeight / 2f;
                var panelBottomBorderY = panelCenterY - panelHeight / 2f;

                var needScrollForTop = firstItemTop < panelTopBorderY;
                var needScrollForBottom = lastItemBottom > panelBottomBorderY;
                if (needScrollForTop || needScrollForBottom)
                {
                    Vector2 scrollOffsetBy = Panel.clipOffset;
                    if (needScrollForTop)
                    {
                        scrollOffsetBy.y -= MathfUtils.Delta(firstItemTop, panelTopBorderY);
                    }
                    if (needScrollForBottom)
                    {
                        scrollOffsetBy.y += MathfUtils.Delta(lastItemBottom, panelBottomBorderY);
                    }

                    tweenPanelOffset = TweenPanelOffset.Begin(Panel, scrollDuration, scrollOffsetBy);
                    momentumActive = false;
                }
            }
        }

        if (enableMomentum && momentumActive && !ContentFitInPanel)
        {
            // The same value goes to both axes; MoveList keeps only the one for the list's
            // direction. Momentum decays toward zero and stops once it crosses zero; e.g. 6 at 60
            // fps with a reduction of 10 loses about 0.17 per frame and ends after about 36
            // frames.
            MoveList(momentum, momentum);
            if (momentum > 0)
            {
                momentum -= momentumReduce * Time.deltaTime;
                if (momentum < 0)
                {
                    momentumActive = false;
                }
            }
            else
            {
                momentum += momentumReduce * Time.deltaTime;
                if (momentum > 0)
                {
                    momentumActive = false;
                }
            }
        }

        // Without a spring, the position is hard-clamped to the bounds every frame.
        if (!enableSpring || ContentFitInPanel)
        {
            SetXY(Mathf.Clamp(transform.localPosition.x, panelPosMin.x, panelPosMax.x), Mathf.Clamp(transform.localPosition.y, panelPosMin.y, panelPosMax.y));
        }

        // lastUpdateOffset changes only on a refresh, so a drift of more than 1 unit since then
        // re-enables refreshing and raises OnListMoved.
        if (Vector2.Distance(lastUpdateOffset, Panel.clipOffset) > 1f)
        {
            allowUpdateIndexesAndBehaviours = true;

            if (OnListMoved != null)
            {
                OnListMoved();
            }
        }
    }
}
