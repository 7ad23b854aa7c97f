/*
 * Builds a scrollable season leaderboard in which each place prize becomes a block in the scroll
 * content, with its leaderboard rows nested inside. Init clears the list, builds the blocks and
 * rows, lays the content out once and then freezes the layout. After that, each frame only turns
 * rows outside the viewport off and back on. When the player's row or prize block scrolls out of
 * view, a pinned copy is shown at the top or bottom edge. Gamepad and mouse-wheel input can scroll
 * the list, and drag handlers set a flag that keeps the per-frame refresh running during a drag.
 * The Scrolled event fires after each refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[DisallowMultipleComponent]
[RequireComponent(typeof(ScrollRect))]
public class SeasonLeaderboardList : MonoBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// Filled by DependencyInjector.Inject in Awake, so these are null before Awake runs.
    /// </summary>
    [Inject]
    private Settings settings;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private SystemTools systemTools;

    /// <summary>
    /// Templates that are cloned for every prize block and row. Clear deactivates them, and Create
    /// activates each clone.
    /// </summary>
    [SerializeField]
    private GameObject placePrizeGameObject;
    [SerializeField]
    private GameObject entryGameObject;

    /// <summary>
    /// The player's row and prize block are cloned under these roots as pinned copies.
    /// UpdateTopBottom toggles the roots, not the clones.
    /// </summary>
    [SerializeField]
    private GameObject topPlayerPlacePrizeRoot;
    [SerializeField]
    private GameObject topPlayerEntryRoot;
    [SerializeField]
    private GameObject bottomPlayerPlacePrizeRoot;
    [SerializeField]
    private GameObject bottomPlayerEntryRoot;

    /// <summary>
    /// Sampled by prize index and prize count to give each prize block its color.
    /// </summary>
    [SerializeField]
    private ColorGradient placePrizeColorGradient;

    [SerializeField]
    private Color backgroundPlayerEntryColor;
    [SerializeField]
    private Color backgroundEvenEntryColor;
    [SerializeField]
    private Color backgroundOddEntryColor;

    [SerializeField]
    private SeasonLeaderboardEntryController.TrendColors entryTrendColors;

    /// <summary>
    /// Scales gamepad scrolling. It is added to the 0..1 normalized scroll position per second of
    /// full stick deflection.
    /// </summary>
    [SerializeField]
    private float navigationScrollSpeed = 1f;

    private ScrollRect scrollRect;
    private VerticalLayoutGroup scrollLayoutGroup;
    private ContentSizeFitter scrollContentSizeFitter;
    /// <summary>
    /// Set on pointer press or drag start and cleared on drag end. While it is true and input is
    /// enabled, UpdateScroll refreshes even when the scroll velocity is zero.
    /// </summary>
    private bool scrollIsDragging;

    /// <summary>
    /// Rows of the scroll content in leaderboard order, not including the pinned copies. The list
    /// object is created once and reused, so any Content built from it sees it emptied on the next
    /// Init.
    /// </summary>
    [NonSerializedAttribute]
    private List<SeasonLeaderboardEntryController> entriesControllers;
    /// <summary>
    /// The player's row and prize block inside the scroll content, paired with their pinned copies.
    /// Each stays null when the player is absent or outside any prize range, and the matching
    /// update then does nothing.
    /// </summary>
    private RectTransform playerPlacePrizeRectTransform;
    private RectTransform playerEntryRectTransform;
    private RectTransform topPlayerPlacePrizeRectTransform;
    private RectTransform topPlayerEntryRectTransform;
    private RectTransform bottomPlayerPlacePrizeRectTransform;
    private RectTransform bottomPlayerEntryRectTransform;

    public event Action Scrolled;

    public RectTransform Viewport
    {
        get
        {
            return this.scrollRect.viewport;
        }
    }
    
    /// <summary>
    /// The scroll content must carry both a VerticalLayoutGroup and a ContentSizeFitter on the same
    /// object, or these lookups return null. Clear puts the list into its empty state with the
    /// templates hidden.
    /// </summary>
    private void Awake()
    {
        DependencyInjector.Inject(this);

        this.scrollRect = GetComponent<ScrollRect>();

        this.scrollLayoutGroup = this.scrollRect.content.GetComponent<VerticalLayoutGroup>();
        this.scrollContentSizeFitter = this.scrollLayoutGroup.GetComponent<ContentSizeFitter>();

        Clear();
    }
    
    private void Update()
    {
        UpdateScroll();
    }
    
    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        this.scrollIsDragging = true;    
    }
    
    public void OnBeginDrag(PointerEventData eventData)
    {
        this.scrollIsDragging = true;
    }
    
    public void OnEndDrag(PointerEventData eventData)
    {
        this.scrollIsDragging = false;
    }

    /// <summary>
    /// Resets to an empty list. It re-enables the layout components that InitScroll turned off, so
    /// the next build is laid out from scratch. A normalized position of 1 is the top.
    /// </summary>
    private void Clear()
    {
        this.playerPlacePrizeRectTransform = null;
        this.playerEntryRectTransform = null;
        this.topPlayerPlacePrizeRectTransform = null;
        this.topPlayerEntryRectTransform = null;
        this.bottomPlayerPlacePrizeRectTransform = null;
        this.bottomPlayerEntryRectTransform = null;

        if (this.entriesControllers == null)
        {
            this.entriesControllers = new List<SeasonLeaderboardEntryController>();
        }
        this.entriesControllers.Clear();

        this.placePrizeGameObject.SetActive(false);
        this.entryGameObject.SetActive(false);

        ClearRoot(this.topPlayerPlacePrizeRoot);
        ClearRoot(this.topPlayerEntryRoot);
        ClearRoot(this.bottomPlayerPlacePrizeRoot);
        ClearRoot(this.bottomPlayerEntryRoot);

        this.scrollRect.content.DestroyChildren();

        this.scrollRect.verticalNormalizedPosition = 1f;
        this.scrollLayoutGroup.enabled = true;
        this.scrollContentSizeFitter.enabled = true;
        this.scrollIsDragging = false;
    }

    private static void ClearRoot(GameObject root)
    {
        root.transform.DestroyChildren();
        root.SetActive(false);
    }
    
    /// <summary>
    /// Builds the list with the base row type and discards the returned Content.
    /// </summary>
    public void Init(IList<PlacePrize> placePrizes, SeasonLeaderboard leaderboard)
    {
        SeasonLeaderboardList.Content<SeasonLeaderboardEntryController> content;
        this.Init(placePrizes, leaderboard, out content);
    }

    /// <summary>
    /// Entries are assumed to be sorted by rank and prizes by place. entryIndex is not reset
    /// between prizes, so each entry is placed exactly once, under the first prize whose place is
    /// at least its rank. The last prize takes every remaining entry. For example, with places 3
    /// and 10 and ranks 1 to 12, ranks 1 to 3 go under the first prize and ranks 4 to 12 under the
    /// second. With no prizes, no rows are built at all.
    /// </summary>
    public void Init<TEntryController>(IList<PlacePrize> placePrizes, SeasonLeaderboard leaderboard, out Content<TEntryController> content)
        where TEntryController : SeasonLeaderboardEntryController
    {
        Clear();

        PlacePrize playerPlacePrize = null;
        // Falls back to the server's player entry. This value is replaced if the player's row
        // turns up in the list.
        LeaderboardEntry playerEntry = leaderboard.Player;

        var entries = leaderboard.Leaderboard;
        this.entriesControllers.Capacity = entries.Count;
        for (int placePrizeIndex = 0, entryIndex = 0; placePrizeIndex < placePrizes.Count; placePrizeIndex++)
        {
            var placePrize = placePrizes[placePrizeIndex];
            // Writes the gradient color back into the caller's PlacePrize object.
            placePrize.Color = this.placePrizeColorGradient.GetColor(placePrizeIndex, placePrizes.Count).ColorToInt();

            var placePrizeController = CreatePlacePrize(this.scrollRect.content, placePrize);

            for (; entryIndex < entries.Count; entryIndex++)
            {
                var entry = entries[entryIndex];

                bool isCurrentPlacePrize = entry.Rank <= placePrize.Place;
                // The break only happens before the last prize. On the last prize a row past its
                // place is still added, but with isCurrentPlacePrize false.
                if (!isCurrentPlacePrize && placePrizeIndex + 1 < placePrizes.Count)
                {
                    break;
                }

                bool isPlayerEntry = entry.__isset.userId && entry.UserId == this.settings.Profile.Id;
                // The parity uses the global entry index, so the stripes continue across prize
                // blocks.
                Color backgroundColor = isPlayerEntry ? this.backgroundPlayerEntryColor
                    : entryIndex % 2 == 0 ? this.backgroundEvenEntryColor
                    : this.backgroundOddEntryColor;

                var entryController = CreateEntry<TEntryController>(placePrizeController.transform, entry, isPlayerEntry, backgroundColor);
                this.entriesControllers.Add(entryController);

                if (isPlayerEntry)
                {
                    // A player ranked past the last prize's place, such as rank 11 with a last
                    // place of 10, gets no prize block reference, so no pinned prize copy is made.
                    playerPlacePrize = isCurrentPlacePrize ? placePrize : null;
                    this.playerPlacePrizeRectTransform = playerPlacePrize != null ? placePrizeController.RectTransform : null;

                    playerEntry = entry;
                    this.playerEntryRectTransform = entryController.RectTransform;
                }
            }
        }

        // Layout must be frozen before UpdateEntries deactivates offscreen rows. Otherwise the
        // layout group would skip the inactive rows and shift the visible ones.
        InitScroll();
        UpdateEntries();

        InitTopBottomPlayerPlacePrize(playerPlacePrize);
        TEntryController topPlayerEntryController;
        TEntryController bottomPlayerEntryController;
        this.InitTopBottomPlayerEntry<TEntryController>(playerEntry, out topPlayerEntryController, out bottomPlayerEntryController);

        InitNavigation(topPlayerEntryController, bottomPlayerEntryController);
        content = new Content<TEntryController>(this.entriesControllers, playerEntry, topPlayerEntryController, bottomPlayerEntryController);
    }

    /// <summary>
    /// Computes the row positions once, then disables the content's layout components and each
    /// block's VerticalLayoutGroup. Rows therefore keep their places when they are deactivated.
    /// Every direct child of the content is expected to carry a VerticalLayoutGroup.
    /// </summary>
    private void InitScroll()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(scrollRect.content);
        this.scrollLayoutGroup.enabled = false;
        this.scrollContentSizeFitter.enabled = false;
        foreach (RectTransform child in scrollRect.content)
        {
            child.GetComponent<VerticalLayoutGroup>().enabled = false;
        }
    }

    /// <summary>
    /// Makes pinned copies only when the player's row sits within its prize's place range. Their
    /// visibility is then set at once from the current scroll position.
    /// </summary>
    private void InitTopBottomPlayerPlacePrize(PlacePrize playerPlacePrize)
    {
        if (playerPlacePrize == null || this.playerPlacePrizeRectTransform == null)
        {
            return;
        }

        var topPlayerPlacePrizeController = CreatePlacePrize(this.topPlayerPlacePrizeRoot.transform, playerPlacePrize);
        this.topPlayerPlacePrizeRectTransform = topPlayerPlacePrizeController.RectTransform;

        var bottomPlayerPlacePrizeController = CreatePlacePrize(this.bottomPlayerPlacePrizeRoot.transform, playerPlacePrize);
        this.bottomPlayerPlacePrizeRectTransform = bottomPlayerPlacePrizeController.RectTransform;

        UpdateTopBottomPlayerPlacePrize();
    }

    /// <summary>
    /// The bottom copy is always created when there is a player entry. If the player has no row in
    /// the list, only the bottom copy exists, its root is switched on for good, and
    /// UpdateTopBottomPlayerEntry leaves it alone because playerEntryRectTransform is null.
    /// </summary>
    private void InitTopBottomPlayerEntry<TEntryController>(LeaderboardEntry playerEntry, out TEntryController topPlayerEntryController, out TEntryController bottomPlayerEntryController)
        where TEntryController : SeasonLeaderboardEntryController
    {
        topPlayerEntryController = null;
        bottomPlayerEntryController = null;

        if (playerEntry == null)
        {
            return;
        }

        bottomPlayerEntryController = CreateEntry<TEntryController>(this.bottomPlayerEntryRoot.transform, playerEntry, 
            isPlayerEntry: true, backgroundColor: this.backgroundPlayerEntryColor);
        if (this.playerEntryRectTransform != null)
        {
            this.bottomPlayerEntryRectTransform = bottomPlayerEntryController.RectTransform;

            topPlayerEntryController = CreateEntry<TEntryController>(this.topPlayerEntryRoot.transform, playerEntry,
                isPlayerEntry: true, backgroundColor: this.backgroundPlayerEntryColor);
            this.topPlayerEntryRectTransform = topPlayerEntryController.RectTransform;
        }
        else
        {
            this.bottomPlayerEntryRoot.SetActive(true);
        }

        UpdateTopBottomPlayerEntry();
    }

    /// <summary>
    /// The pinned copies get no navigation. Each consecutive pair of rows is set to vertical mode
    /// and stored as each other's down and up targets. With a gamepad present, the first row is
    /// selected.
    /// </summary>
    private void InitNavigation(SeasonLeaderboardEntryController topPlayerEntryController, SeasonLeaderboardEntryController bottomPlayerEntryController)
    {
        if (topPlayerEntryController != null)
        {
            SetNavigationMode(topPlayerEntryController.Selectable, Navigation.Mode.None);
        }
        if (bottomPlayerEntryController != null)
        {
            SetNavigationMode(bottomPlayerEntryController.Selectable, Navigation.Mode.None);
        }

        for (int i = 1; i < this.entriesControllers.Count; i++)
        {
            var up = this.entriesControllers[i - 1];
            var down = this.entriesControllers[i];

            SetNavigationMode(up.Selectable, Navigation.Mode.Vertical);
            var upNavigation = up.Selectable.navigation;
            upNavigation.selectOnDown = down.Selectable;
            up.Selectable.navigation = upNavigation;

            SetNavigationMode(down.Selectable, Navigation.Mode.Vertical);
            var downNavigation = down.Selectable.navigation;
            downNavigation.selectOnUp = up.Selectable;
            down.Selectable.navigation = downNavigation;
        }

        if (this.systemTools.IsGamepadPresent() && this.entriesControllers.Count > 0)
        {
            this.uiManager.InputModule.Selected = this.entriesControllers[0].Selectable;
        }
    }

    private static void SetNavigationMode(Selectable selectable, Navigation.Mode mode)
    {
        var navigation = selectable.navigation;
        navigation.mode = mode;
        selectable.navigation = navigation;
    }

    /// <summary>
    /// Compares world-space Y extents. A row counts as offscreen only when it lies wholly above or
    /// below the viewport, so partly visible rows stay active.
    /// </summary>
    private void UpdateEntries()
    {
        if (this.entriesControllers.Count <= 0)
        {
            return;
        }

        float viewportMin = this.Viewport.TransformPoint(this.Viewport.rect.min).y;
        float viewportMax = this.Viewport.TransformPoint(this.Viewport.rect.max).y;

        foreach (var entryController in this.entriesControllers)
        {
            var entryRectTransform = entryController.RectTransform;

            float entryMin = entryRectTransform.TransformPoint(entryRectTransform.rect.min).y;
            float entryMax = entryRectTransform.TransformPoint(entryRectTransform.rect.max).y;

            bool entryIsOffscreen = entryMin > viewportMax || entryMax < viewportMin;
            entryController.Root.UpdateActive(!entryIsOffscreen);
        }
    }

    private void UpdateTopBottomPlayerPlacePrize()
    {
        if (this.playerPlacePrizeRectTransform != null)
        {
            UpdateTopBottom(this.playerPlacePrizeRectTransform,
                this.topPlayerPlacePrizeRoot, this.topPlayerPlacePrizeRectTransform,
                this.bottomPlayerPlacePrizeRoot, this.bottomPlayerPlacePrizeRectTransform);
        }
    }

    private void UpdateTopBottomPlayerEntry()
    {
        if (this.playerEntryRectTransform != null)
        {
            UpdateTopBottom(this.playerEntryRectTransform,
                this.topPlayerEntryRoot, this.topPlayerEntryRectTransform,
                this.bottomPlayerEntryRoot, this.bottomPlayerEntryRectTransform);
        }
    }

    /// <summary>
    /// Uses the lower edge of each rect in world space. The top copy shows once the row's lower
    /// edge is higher than the top copy's lower edge, meaning it has scrolled above it. The bottom
    /// copy shows once the row's lower edge is lower than the bottom copy's lower edge.
    /// </summary>
    private static void UpdateTopBottom(RectTransform rectTransform,
        GameObject topRoot, RectTransform topRectTransform,
        GameObject bottomRoot, RectTransform bottomRectTransform)
    {
        float entryMax = rectTransform.TransformPoint(rectTransform.rect.min).y;
        topRoot.UpdateActive(entryMax > topRectTransform.TransformPoint(topRectTransform.rect.min).y);
        bottomRoot.UpdateActive(entryMax < bottomRectTransform.TransformPoint(bottomRectTransform.rect.min).y);
    }

    /// <summary>
    /// Returns true when this frame counts as a scroll and the list needs a refresh. Mouse-wheel
    /// movement only signals the refresh and leaves the scrolling itself to the ScrollRect.
    /// </summary>
    private bool UpdateNavigation()
    {
        if (!this.uiManager.IsInputEnabled || this.entriesControllers.Count <= 0)
        {
            return false;
        }

        if (!Input.GetAxis("Mouse ScrollWheel").EqualsByEpsilon(0f))
        {
            return true;
        }

        var uiNavigation = GamepadInput.UINavigation();
        if (uiNavigation.y.EqualsByEpsilon(0f))
        {
            return false;
        }

        // Ignores small stick values. For example, a scrollSensitivity of 1 gives a dead zone of
        // 0.5, so a stick Y of 0.3 does nothing.
        float deadZone = this.scrollRect.scrollSensitivity / 2f;
        if (Mathf.Abs(uiNavigation.y) < deadZone)
        {
            return false;
        }

        int selectedIndex = this.uiManager.InputModule.Selected != null
            ? this.entriesControllers.FindIndex(c => c.Selectable == this.uiManager.InputModule.Selected) : -1;
        // When no row is selected, the first raycastable row between the first and last visible
        // rows is selected, and nothing scrolls this frame.
        if (selectedIndex < 0)
        {
            int firstVisibleIndex = this.entriesControllers.FindIndex(c => c.IsVisible);
            if (firstVisibleIndex < 0)
            {
                return false;
            }

            int lastVisibleIndex = this.entriesControllers.FindLastIndex(c => c.IsVisible);
            if (lastVisibleIndex < 0)
            {
                return false;
            }

            for (selectedIndex = firstVisibleIndex; selectedIndex <= lastVisibleIndex; selectedIndex++)
            {
                var entrySelectable = this.entriesControllers[selectedIndex].Selectable;
                if (this.uiManager.InputModule.IsRaycastable(entrySelectable))
                {
                    this.uiManager.InputModule.Selected = entrySelectable;
                    return false;
                }
            }

            return false;
        }

        // A positive stick Y means up and moves to the previous index. If that neighbor exists and
        // can be hit by a raycast, it is left to the input module to move the selection, and the
        // list does not scroll.
        selectedIndex -= Math.Sign(uiNavigation.y);
        if (selectedIndex >= 0 && selectedIndex < this.entriesControllers.Count
            && this.uiManager.InputModule.IsRaycastable(this.entriesControllers[selectedIndex].Selectable))
        {
            return false;
        }

        // Otherwise the list scrolls directly. With Y = 1, an unscaled frame time of 0.016 and a
        // speed of 1, the position moves up by 0.016. Unscaled time keeps this working when the
        // time scale is 0. At the ends the clamp leaves the position unchanged, so the method
        // returns false.
        float prevScrollPosition = this.scrollRect.verticalNormalizedPosition;
        float distance = uiNavigation.y * Time.unscaledDeltaTime * this.navigationScrollSpeed;
        this.scrollRect.verticalNormalizedPosition = Mathf.Clamp01(this.scrollRect.verticalNormalizedPosition + distance);

        return !prevScrollPosition.EqualsByEpsilon(this.scrollRect.verticalNormalizedPosition);
    }

    private void UpdateScroll()
    {
        if (this.scrollRect.content.childCount <= 0)
        {
            return;
        }

        // The list refreshes when navigation scrolled it, when the ScrollRect is still moving, or
        // when a drag is in progress with input enabled.
        if (!UpdateNavigation())
        {
            if (this.scrollRect.velocity.y.EqualsByEpsilon(0f))
            {
                if (!this.scrollIsDragging || !this.uiManager.IsInputEnabled)
                {
                    return;
                }
            }
        }
        
        UpdateEntries();
        
        UpdateTopBottomPlayerPlacePrize();
        UpdateTopBottomPlayerEntry();

        if (this.Scrolled != null)
        {
            this.Scrolled();
        }
    }

    private SeasonLeaderboardPlacePrizeController CreatePlacePrize(Transform parent, PlacePrize placePrize)
    {
        var placePrizeController = Create<SeasonLeaderboardPlacePrizeController>(this.placePrizeGameObject, parent);
        placePrizeController.Init(placePrize);
        return placePrizeController;
    }
    
    private TEntryController CreateEntry<TEntryController>(Transform parent, LeaderboardEntry entry, bool isPlayerEntry, Color backgroundColor)
        where TEntryController : SeasonLeaderboardEntryController
    {
        var entryController = Create<TEntryController>(this.entryGameObject, parent);
        entryController.Init(entry, isPlayerEntry, backgroundColor, this.entryTrendColors);
        return entryController;
    }

    /// <summary>
    /// Clones the template under the parent, activates the clone, centers its anchors and zeroes
    /// its position. The layout group sets the final position during InitScroll. The result is null
    /// if the template lacks T.
    /// </summary>
    private static T Create<T>(GameObject original, Transform parent)
        where T : MonoBehaviour
    {
        var go = Instantiate(original, parent);
        go.SetActive(true);

        var rectTreansform = go.GetComponent<RectTransform>();
        rectTreansform.anchorMax = new Vector2(0.5f, 0.5f);
        rectTreansform.anchorMin = rectTreansform.anchorMax;
        rectTreansform.anchoredPosition = Vector2.zero;

        return go.GetComponent<T>();
    }
    
    /// <summary>
    /// The result of one Init. EntriesControllers is a cast view over the list's reused row list,
    /// so it becomes empty when the list is rebuilt. It throws if enumerated as a type that the
    /// rows were not created with.
    /// </summary>
    public sealed class Content<TEntryController>
        where TEntryController : SeasonLeaderboardEntryController
    {
        public readonly IEnumerable<TEntryController> EntriesControllers;
        public readonly LeaderboardEntry PlayerEntry;
        public readonly TEntryController TopPlayerEntryController;
        public readonly TEntryController BottomPlayerEntryController;

        public Content(IEnumerable<SeasonLeaderboardEntryController> entriesControllers, LeaderboardEntry playerEntry, TEntryController topPlayerEntryController, TEntryController bottomPlayerEntryController)
        {
            this.EntriesControllers = entriesControllers.Cast<TEntryController>();
            this.PlayerEntry = playerEntry;
            this.TopPlayerEntryController = topPlayerEntryController;
            this.BottomPlayerEntryController = bottomPlayerEntryController;
        }
    }
}
