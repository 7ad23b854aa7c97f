/*
 * Adds gamepad paging to the manage list, and only when a gamepad is present at Awake. If the same
 * tile stays selected across frames and the stick points mostly sideways, the content shifts by
 * one viewport width, clamped to the content's extent. When it actually moves, selection is
 * cleared and this component disables itself until the list reports that its placement queue has
 * emptied. Then tile navigation is reset, and a tile at the same height on the near edge of the
 * new page is selected.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Network = EVTELIX.Network;

public class MechanicScreenManageListNavigation : MonoBehaviour
{
    [Inject]
    private UIManager uiManager;
    [Inject]
    private SystemTools systemTools;

    private MechanicScreenManageList list;
    private RectTransform scrollRect;
    private CanvasPool<BlueprintSmall, Network.Thrift.Model.InventoryItem> blueprintPool;
    private Selectable lastSelectable;
    private Vector3 lastSelectableWorldPos;
    private Vector2 lastNav;

    void Awake()
    {
        DependencyInjector.Inject(this);
        enabled = systemTools.IsGamepadPresent();
        if (!enabled) return;

        list = GetComponent<MechanicScreenManageList>();
        list.PoolSpawned += OnPoolSpawned;
        list.ParentChangeQueueIsEmpty += OnParentChangeOver;
    }

    void OnPoolSpawned(CanvasPool<BlueprintSmall, Network.Thrift.Model.InventoryItem> bpPool)
    {
        scrollRect = list.Scroll.GetComponent<RectTransform>();
        blueprintPool = bpPool;
    }

    /// <summary>
    /// Does nothing until PoolSpawned has supplied the pool.
    /// </summary>
    void Update()
    {
        if (blueprintPool == null)
            return;

        if (!uiManager.IsInputEnabled)
            return;

        // inter-fame navigation stuff
        Selectable last = lastSelectable;
        lastSelectable = uiManager.InputModule.Selected;
        // Paging needs the selection to be unchanged since the previous frame and to be a bound
        // tile, so the frame on which selection first lands on a tile never pages.
        bool touched = blueprintPool.InUse.Any(kvp => kvp.Value.Toggle == lastSelectable);

        if (lastSelectable == null || lastSelectable != last || !touched)
            return;

        Vector2 nav = GamepadInput.UINavigation();
        // Mostly vertical input is left to normal UI navigation.
        if (nav == Vector2.zero || Mathf.Abs(nav.y) > Mathf.Abs(nav.x))
            return;

        // Pushing right gives -1, moving content left to reveal the next page.
        float sign = -Mathf.Sign(nav.x);

        Vector2 anchored = list.Scroll.content.anchoredPosition;
        Vector2 anchoredToCheckEquality = anchored;

        anchored.x += scrollRect.rect.width * sign;
        // Clamps x to [min(viewport - content, 0), 0]; for content 3000 and viewport 1000 that is
        // [-2000, 0], and narrower content stays pinned at 0.
        anchored.x = Mathf.Clamp(anchored.x, Mathf.Min(-list.Scroll.content.rect.width + scrollRect.rect.width, 0), 0);
        list.Scroll.content.anchoredPosition = anchored;

        // When the clamp leaves x within 2 units of where it was, selection is kept and Update
        // stays on.
        if (!MathfUtils.EqualsByCustomEpsilon(anchoredToCheckEquality.x, anchored.x, 2f))
        {
            // Stores the world origin of the tile's parent, whose y is matched once the new page
            // is bound.
            lastSelectableWorldPos = lastSelectable.transform.parent.TransformPoint(Vector3.zero);
            lastNav = nav;

            uiManager.InputModule.Selected = null;
            enabled = false;
        }
    }

    /// <summary>
    /// Called when queued reparenting finishes. Every in-use tile is reset to automatic navigation
    /// inside the sort key, and the tiles are ordered by world x, largest first.
    /// </summary>
    private void OnParentChangeOver()
    {
        var notTouched = new Navigation()
        {
            mode = Navigation.Mode.Automatic
        };
        var left = blueprintPool.InUse
            .OrderByDescending(kvp =>
            {
                kvp.Value.Toggle.navigation = notTouched;
                return kvp.Key.TransformPoint(Vector2.zero).x;
            })
            .ToList();

        var topLeft = new System.Collections.Generic.List<BlueprintSmall>();
        // Takes the tile with the greatest x and, if the next one shares that x, that one too.
        if (left.Count >= 1)
        {
            topLeft.Add(left[0].Value);
            if (left.Count >= 2)
            {
                if (MathfUtils.EqualsByEpsilon(left[1].Key.TransformPoint(Vector2.zero).x, left[0].Key.TransformPoint(Vector2.zero).x))
                {
                    topLeft.Add(left[1].Value);
                }
            }
        }
        foreach (BlueprintSmall bp in topLeft)
        {
            var nav = new Navigation()
            {
                mode = Navigation.Mode.Explicit
            };
            // Explicit mode with only selectOnRight set to the tile itself means right keeps focus
            // on it, and the other directions lead nowhere.
            nav.selectOnRight = bp.Toggle;
            bp.Toggle.navigation = nav;
        }

        SelectBoundingElem(lastSelectableWorldPos, lastNav);
        enabled = true;
    }

    /// <summary>
    /// Picks, among tiles at the stored height, the greatest x after paging left and the smallest x
    /// otherwise; if none match, the default pair has a null Value and selection stays cleared.
    /// </summary>
    private void SelectBoundingElem(Vector3 lastWordPos, Vector2 nav)
    {
        var sameHeightElems = blueprintPool.InUse
            .Where(kvp => MathfUtils.EqualsByEpsilon(kvp.Value.Rect.TransformPoint(Vector3.zero).y, lastWordPos.y));

        var sameHeightBoundingElem = (nav.x < 0) ?
            sameHeightElems.OrderByDescending(kvp => kvp.Key.TransformPoint(Vector2.zero).x).FirstOrDefault() :
            sameHeightElems.OrderBy(kvp => kvp.Key.TransformPoint(Vector2.zero).x).FirstOrDefault();
        if (sameHeightBoundingElem.Value != null)
            uiManager.InputModule.Selected = sameHeightBoundingElem.Value.Toggle;
    }

}
