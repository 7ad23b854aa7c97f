/*
 * Shows inventory items as a horizontally scrolling list, grouped by filter, while keeping only a
 * few live widgets. Setup spawns a fixed pool of block widgets and item tiles. It then builds
 * cheap blank placeholders: one block and one grid per filter group, and one placeholder per item.
 * Each frame, the two canvas pools compare the placeholders with the scroll viewport, bind idle
 * widgets to placeholders in view and release the rest, and a placement queue reparents them
 * later. The selected item is remembered per profile in a static dictionary and restored on
 * rebuild. A filter change tears down the placeholders and rebuilds them, with this component and
 * the filter tools disabled so Update never runs on a half-built layout.
 */
using EVTELIX;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Network = EVTELIX.Network;
using GameName.CustomScrollRect;

public class MechanicScreenManageList : MonoBehaviour
{
    /// <summary>
    /// Raised when SpawnLayoutAndFinish picks the initial selection, and again whenever the user
    /// switches a tile on for a different item.
    /// </summary>
    public event Action<Network.Thrift.Model.InventoryItem> BpSelected;
    /// <summary>
    /// Raised once from SpawnPool with the tile pool, so listeners can read its in-use tiles from
    /// then on.
    /// </summary>
    public event Action<CanvasPool<BlueprintSmall, Network.Thrift.Model.InventoryItem>> PoolSpawned;
    /// <summary>
    /// Raised only on a call where the placement queue goes from non-empty to empty after
    /// UpdateParentChange, not on every frame it stays empty.
    /// </summary>
    public event Action ParentChangeQueueIsEmpty;

    [Inject]
    private Settings settings;

    public Network.Thrift.Model.InventoryItem SelectedModel { get; private set; }

    public ScrollRect Scroll { get { return scroll; } }

    [Header("List components")]
    [SerializeField]
    private ScrollRect scroll;
    [SerializeField]
    private ToggleGroup toggleGroup;

    [Header("Blank elements")]
    [SerializeField]
    private LayoutElement blankBlock;
    [SerializeField]
    private RectTransform blankBlueprint;
    [SerializeField]
    private LayoutGroup blankGrid;

    [Header("Real prefabs")]
    [SerializeField]
    private FilterBlock blockPrefab;
    [SerializeField]
    private RectTransform poolContainer;
    [SerializeField]
    private MechanicScreenFilterTools filterTools;

    private RectTransform scrollRect;
    private MechanicInventory inventory;
    private CanvasPool<BlueprintSmall, Network.Thrift.Model.InventoryItem> blueprintPool;
    private CanvasPool<FilterBlock, MechanicInventoryFilter.FilterKey> blockPool;

    /// <summary>
    /// Replaced in Awake and in ChangeFilter; dropping the old instance also discards any moves it
    /// still had queued.
    /// </summary>
    private PoolPlacementQueue poolPlacementQueue = new PoolPlacementQueue();
    private UpgradeDataAsyncUpdate asyncDataUpdate = new UpgradeDataAsyncUpdate();

    /// <summary>
    /// Maps a profile id to the Id of the item last switched on; it is static, so it outlives this
    /// component until ClearStaticCache replaces it.
    /// </summary>
    static Dictionary<long, int> ProfileToLastSelectedBlueprint = new Dictionary<long, int>();

    void Awake()
    {
        blueprintPool = new CanvasPool<BlueprintSmall, Network.Thrift.Model.InventoryItem>();
        blockPool = new CanvasPool<FilterBlock, MechanicInventoryFilter.FilterKey>();

        poolPlacementQueue = new PoolPlacementQueue();
        scrollRect = scroll.GetComponent<RectTransform>();

        // A snap only changes the order in which queued reparenting is applied; a filter change
        // starts a full rebuild.
        filterTools.OnFilterSnapped += () => {
            poolPlacementQueue.UpdateDirection = PoolPlacementQueue.ChangeParentDirection.LeftToRight; 
        };
        filterTools.OnFilterChanged += () => {
            StartCoroutine(ChangeFilter());
        };
    }

    public static void ClearStaticCache()
    {
        ProfileToLastSelectedBlueprint = new Dictionary<long, int>();
    }

    /// <summary>
    /// The order matters: injection must come first because settings is read later, the pool must
    /// exist before the layout binds widgets, and the layout must exist before
    /// PutInLastKnownPosition searches its placeholders.
    /// </summary>
    public IEnumerator Setup(MechanicInventory inv)
    {
        DateTime localTimer = DateTime.Now;
        DependencyInjector.Inject(this);

        inventory = inv;

        filterTools.enabled = false;
        enabled = false;

        yield return StartCoroutine(SpawnPool());

        yield return StartCoroutine(SpawnLayoutAndFinish());

        PutInLastKnownPosition();

        // Filter tools get every widget, whether idle on the Available stack or bound in InUse, so
        // they can act on all of them.
        filterTools.Init(blockPool.Available.Union(blockPool.InUse.Select(s => s.Value)).ToArray(), blueprintPool.Available.Union(blueprintPool.InUse.Select(s => s.Value)).ToArray(), scroll);
        filterTools.UpdateView();

        filterTools.enabled = true;
        enabled = true;

        print("MANAGE BLUEPRINTS took " + (DateTime.Now - localTimer).TotalMilliseconds + "ms to load whole list");
    }

    /// <summary>
    /// Scrolls so the remembered item sits near the start of the view. It returns without scrolling
    /// if nothing is stored for the profile or no placeholder holds that Id.
    /// </summary>
    void PutInLastKnownPosition()
    {
        int lastSelectedBp = -1;
        if (!ProfileToLastSelectedBlueprint.TryGetValue(settings.Profile.Id, out lastSelectedBp))
            return;

        KeyValuePair<RectTransform, Network.Thrift.Model.InventoryItem> lastSelectedBpPair = blueprintPool.SpawnedPlaceholders.FirstOrDefault(kvp => kvp.Value.Id == lastSelectedBp);
        RectTransform target = lastSelectedBpPair.Key;
        if (lastSelectedBpPair.Key == null)
            return;

        Vector3 worldPos = target.TransformPoint(Vector3.zero);
        Vector3 toScrollRectSpace = scrollRect.InverseTransformPoint(worldPos);

        // Target point is half the viewport minus the item size divided by 2.85; for a 1000-wide
        // viewport and 200-wide item, x = 500 - 70.2 = 429.8.
        Vector3 proper = scrollRect.rect.size / 2 - target.rect.size / (1f+1.85f);
        Vector2 offset = proper - toScrollRectSpace;
        // Only horizontal scrolling is applied; the vertical difference is dropped.
        offset.y = 0;
        print("offset to put last know blueprint at second place is " + offset);

        scroll.content.anchoredPosition += offset;
    }

    /// <summary>
    /// Forgets the stored selection, so the rebuilt list starts on the first item of the first
    /// group.
    /// </summary>
    IEnumerator ChangeFilter()
    {
        ProfileToLastSelectedBlueprint.Remove(settings.Profile.Id);

        filterTools.enabled = false;
        enabled = false;

        // Every widget goes straight back under poolContainer rather than through the queue,
        // because the queue is replaced below and its pending moves are lost.
        foreach (BlueprintSmall bp in blueprintPool.ClearSpawned().ReturnedToPool)
            bp.Rect.SetParent(poolContainer, false);
        foreach (FilterBlock block in blockPool.ClearSpawned().ReturnedToPool)
            block.Rect.SetParent(poolContainer, false);
        foreach (BlueprintSmall bp in blueprintPool.Available)
            bp.Rect.SetParent(poolContainer, false);
        foreach (FilterBlock block in blockPool.Available)
            block.Rect.SetParent(poolContainer, false);
        poolPlacementQueue = new PoolPlacementQueue();

        scroll.content.DestroyChildren();
        // Resets only the horizontal scroll; y is kept.
        scroll.content.anchoredPosition = new Vector2(0, scroll.content.anchoredPosition.y);

        yield return new WaitForEndOfFrame();

        poolPlacementQueue.UpdateDirection = PoolPlacementQueue.ChangeParentDirection.LeftToRight;

        yield return StartCoroutine(SpawnLayoutAndFinish());

        filterTools.enabled = true;
        enabled = true;
    }

    IEnumerator SpawnLayoutAndFinish()
    {
        // The result needs at least one group whose first group has an item, because First() on an
        // empty sequence throws further down.
        List<MechanicInventoryFilter.FilterEntry> filter = inventory.FilterBlueprints(Options.MechanicFilterMode);

        yield return StartCoroutine(BuildBlankLayout(filter));

        DateTime localTimer = DateTime.Now;
        #region init lists

        scroll.content.anchoredPosition = Vector2.zero;
        SelectedModel = null;

        int lastSelectedBlueprint = -1;
        // Scans every group, so if the stored Id appears more than once, the last match wins.
        if (ProfileToLastSelectedBlueprint.TryGetValue(settings.Profile.Id, out lastSelectedBlueprint))
        {
            foreach (MechanicInventoryFilter.FilterEntry e in filter)
            {
                foreach (Network.Thrift.Model.InventoryItem model in e.Items)
                {
                    if (model.Id == lastSelectedBlueprint)
                    {
                        SelectedModel = model;
                    }
                }
            }
        }
        if (SelectedModel == null)
            SelectedModel = filter.First().Items.First();

        if (BpSelected != null)
            BpSelected(SelectedModel);

        // Runs the pools once immediately so visible tiles are bound before the coroutine returns,
        // not only on the next Update.
        UpdateBlockPool();
        UpdateBlueprintPool();

        // Called with 10 here, against 1 in each Update.
        asyncDataUpdate.Update(10);

        bool notEmptyOnStart = !poolPlacementQueue.IsEmpty;
        poolPlacementQueue.UpdateParentChange(2);
        if (notEmptyOnStart && poolPlacementQueue.IsEmpty)
            if (ParentChangeQueueIsEmpty != null)
                ParentChangeQueueIsEmpty();

        print("took " + (DateTime.Now - localTimer).TotalMilliseconds + "ms to update new content.");

        yield return new WaitForEndOfFrame();

        #endregion
    }

    /// <summary>
    /// Each group adds a block placeholder and then a grid as its sibling under content; item
    /// placeholders go inside that grid. The rect-to-model maps filled here are what the pools
    /// later bind real widgets to. Name counters run across all groups.
    /// </summary>
    IEnumerator BuildBlankLayout(List<MechanicInventoryFilter.FilterEntry> groups)
    {
        DateTime started = DateTime.Now;
        int spawnedBlocks = 0;
        int spawnedBlueprints = 0;

        foreach (MechanicInventoryFilter.FilterEntry group in groups)
        {
            LayoutElement block = Instantiate(blankBlock);
            block.transform.SetParent(scroll.content, false);
            block.gameObject.SetActive(true);
            blockPool.SpawnedPlaceholders[block.GetComponent<RectTransform>()] = group.FilterKey;
            block.name = "block-" + spawnedBlocks;

            LayoutGroup grid = Instantiate(blankGrid);
            grid.transform.SetParent(scroll.content, false);
            grid.gameObject.SetActive(true);

            spawnedBlocks++;

            foreach (Network.Thrift.Model.InventoryItem m in group.Items)
            {
                RectTransform bp = Instantiate(blankBlueprint);
                bp.transform.SetParent(grid.transform, false);
                bp.gameObject.SetActive(true);
                bp.gameObject.name = "bp-" + spawnedBlueprints;
                blueprintPool.SpawnedPlaceholders[bp] = m;

                spawnedBlueprints++;
            }
        }

        // Filter tools receive the block placeholders once the whole layout exists.
        filterTools.InitBlankBlocks(blockPool.SpawnedPlaceholders);

        print(string.Format("took {0}ms to load empty rects. block = {1} \t spawned bps={2}",
            (DateTime.Now - started).TotalMilliseconds, spawnedBlocks, spawnedBlueprints));
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Creates exactly 4 block widgets and 12 tiles, all parked under poolContainer. Every tile
    /// shares toggleGroup, so only one can be on at a time.
    /// </summary>
    IEnumerator SpawnPool()
    {
        DateTime started = DateTime.Now;
        DateTime lastUpdate = DateTime.Now;

        for (int i = 0; i < 4; i++)
        {
            FilterBlock block = Instantiate(blockPrefab);
            block.gameObject.SetActive(true);
            block.transform.SetParent(poolContainer, false);
            block.name = "block-" + i;
            blockPool.Available.Push(block);
        }

        for (int i = 0; i < 12; i++)
        {
            BlueprintSmall bp = InventoryItemTile.Spawn<BlueprintSmall>(poolContainer);
            bp.gameObject.name = "bp-" + i;

            bp.Toggle.enabled = true;
            bp.Toggle.group = toggleGroup;
            // Each iteration declares its own bp, so each listener reports its own tile.
            bp.Toggle.onValueChanged.AddListener((bool val) => {
                ApplyBlueprintToggle(val, bp);
            });
            blueprintPool.Available.Push(bp);
        }

        print(string.Format("took {0}ms to spawn a pool of {1}blocks and {2} blueprints",
            (DateTime.Now - started).TotalMilliseconds, blockPool.Available.Count, blueprintPool.Available.Count));

        if (PoolSpawned != null)
            PoolSpawned(blueprintPool);

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Acts only when a tile turns on for a different item. Turn-off events and re-selecting the
    /// current item are ignored, so rebinding a tile to the selected item raises no second event.
    /// </summary>
    private void ApplyBlueprintToggle(bool val, BlueprintSmall bp)
    {
        if (val && SelectedModel != bp.Item)
        {
            SelectedModel = bp.Item;
            if (BpSelected != null)
                BpSelected(SelectedModel);

            // Remembers the choice for the current profile so a later Setup or rebuild can restore
            // it.
            ProfileToLastSelectedBlueprint[settings.Profile.Id] = SelectedModel.Id;
        }
    }

    /// <summary>
    /// Runs only while enabled, which Setup and ChangeFilter switch off during building.
    /// </summary>
    void Update()
    {
        UpdateBlockPool();
        UpdateBlueprintPool();

        asyncDataUpdate.Update(1);

        bool notEmptyOnStart = !poolPlacementQueue.IsEmpty;
        poolPlacementQueue.UpdateParentChange(2);
        if (notEmptyOnStart && poolPlacementQueue.IsEmpty)
            if (ParentChangeQueueIsEmpty != null)
                ParentChangeQueueIsEmpty();
    }


    void UpdateBlueprintPool()
    {
        // Switch-off is allowed while recycled tiles are rebound, so setting isOn false on the
        // group's currently-on toggle is not blocked; it is turned back off afterwards.
        toggleGroup.allowSwitchOff = true;

        var updateResult = blueprintPool.Update(scrollRect);
        // Each tuple holds the placeholder rect, the idle tile taken for it, and the item it must
        // show.
        foreach (Tuple<RectTransform, BlueprintSmall, Network.Thrift.Model.InventoryItem> kvp in updateResult.ReleasedLive)
        {
            kvp.Item2.Init_NoAffection(kvp.Item3);
            kvp.Item2.ShowModificationMarkers((MechanicInventory)inventory);
            kvp.Item2.Toggle.isOn = SelectedModel == kvp.Item2.Item;

            asyncDataUpdate.Push(kvp.Item2);
            // The tile is queued to move onto its placeholder rather than reparented at once.
            poolPlacementQueue.Queue(kvp.Item2.Rect, kvp.Item1);
        }

        toggleGroup.allowSwitchOff = false;

        foreach (BlueprintSmall bp in updateResult.ReturnedToPool)
        {
            poolPlacementQueue.Queue(bp.Rect, poolContainer);
        }
    }

    void UpdateBlockPool()
    {
        var updateResult = blockPool.Update(scrollRect);
        foreach (Tuple<RectTransform, FilterBlock, MechanicInventoryFilter.FilterKey> kvp in updateResult.ReleasedLive)
        {
            kvp.Item2.Init(kvp.Item3);
            poolPlacementQueue.Queue(kvp.Item2.Rect, kvp.Item1);
        }

        foreach (FilterBlock block in updateResult.ReturnedToPool)
        {
            poolPlacementQueue.Queue(block.Rect, poolContainer);
        }
    }

    /// <summary>
    /// Exposes the scroll view and both pools to UI tests through UITest.
    /// </summary>
    public struct TestSubjects
    {
        public ScrollRect Scroll;
        public CanvasPool<BlueprintSmall, Network.Thrift.Model.InventoryItem> BlueprintPool;
        public CanvasPool<FilterBlock, MechanicInventoryFilter.FilterKey> BlockPool;
    }

    public TestSubjects UITest()
    {
        return new TestSubjects() {
            Scroll = scroll,
            BlueprintPool = blueprintPool,
            BlockPool = blockPool
        };
    }
}
