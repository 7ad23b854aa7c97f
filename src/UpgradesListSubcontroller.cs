/*
 * Shows a horizontal list of upgrade items for one upgrade category of the current car, built from
 * purchased upgrades, storage blueprints and stock defaults. Init returns old items to a pool,
 * rebuilds the list from the profile and market data, sorts it, and lays out the market button and
 * clipping panel. The upgrades list order is the visual order: item i sits at x = PREFAB_WIDTH *
 * i, and selectedItemIndex points into that list. Public coroutines animate removing, replacing
 * and inserting items with tweens, then re-lay the button and panel. Update turns off items far
 * from the visible clip region when the list is long.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class UpgradesListSubcontroller : MonoBehaviour
{
    #region Injections

    [Inject]
    private Settings settings;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private MarketManager inventoryManager;
    
    #endregion

    /// <summary>
    /// Market button position used while the list scrolls, which happens at five or more items.
    /// </summary>
    [SerializeField] private Vector3 marketButtonStandalonePos = Vector3.zero;
    [SerializeField] private Transform poolTransform;
    [SerializeField] private GameObject prefabGameObject;
    [SerializeField] private NoBindingButton marketButton;
    [SerializeField] private UIPanel panel;
    [SerializeField] private UIScrollView selfScrollView;

    /// <summary>
    /// Above this count, Update deactivates items outside a window of half this many slots on each
    /// side of the clip offset. The default 16 gives ±2640 units.
    /// </summary>
    [SerializeField] private int maxEnabledUpgradesCount = 16;

    /// <summary>
    /// Slot width of one item. The 165 used throughout is half of it, the distance from an item's
    /// centre to its edge.
    /// </summary>
    private const float PREFAB_WIDTH = 330f;
    private const float PANEL_WIDTH = 1600f;
    private const float SCREEN_WIDTH = 1920f;
    /// <summary>
    /// Added to the clip offset when a short, non-scrolling list is centred.
    /// </summary>
    private const float PANEL_SHIFT = -160f;

    /// <summary>
    /// -1 means nothing is selected. It must be kept in step whenever upgrades is reordered or
    /// shrunk.
    /// </summary>
    private int selectedItemIndex = -1;
    
    /// <summary>
    /// Idle items parented under poolTransform. They are reused before the prefab is instantiated
    /// again.
    /// </summary>
    private readonly Stack<UpgradeItemSubcontroller> pool = new Stack<UpgradeItemSubcontroller>();
    /// <summary>
    /// Displayed items in slot order. An item's position in this list matches the index passed to
    /// its ChangeIndex or Init.
    /// </summary>
    private readonly List<UpgradeItemSubcontroller> upgrades = new List<UpgradeItemSubcontroller>();
    
    /// <summary>
    /// Clip offset recorded at the last visibility refresh in Update.
    /// </summary>
    private float lastPanelClipOffsetX;

    public UpgradeItemSubcontroller SelectedUpgradeSubcontroller
    {
        // Returns null when nothing is selected or when the index no longer fits the list.
        get { return selectedItemIndex >= 0 && selectedItemIndex < upgrades.Count ? upgrades[selectedItemIndex] : null; }
    }

    public UpgradeItemSubcontroller FirstUpgradeSubcontroller
    {
        get { return upgrades.Count > 0 ? upgrades[0] : null; }
    }

    private PlayerCar PlayerCar
    {
        get { return settings.Profile.PlayerCars.CurrentCar; }
    }

    /// <summary>
    /// Set by Init. Every data-model factory below reads it, so Init must run before them.
    /// </summary>
    private UpgradeCategory category;

    public event Action OnElementSelected;
    /// <summary>
    /// Raised when a selection clears an item's "new" mark in the profile.
    /// </summary>
    public event Action OnElementMarkedAsNewSelected;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    /// <summary>
    /// The order matters. Clear fills the pool that AddItems draws from, and SortItems fixes
    /// indexes before SetupButtonAndList measures the count.
    /// </summary>
    public void Init(UpgradeCategory c)
    {
        category = c;
        Clear();
        AddItems();
        SortItems();
        SetupButtonAndList();
    }

    /// <summary>
    /// Moves every displayed item into the pool, then reparents every pooled item, including ones
    /// that were already idle, under poolTransform. selectedItemIndex is left unchanged.
    /// </summary>
    public void Clear()
    {
        foreach (var item in upgrades)
        {
            pool.Push(item);
        }

        upgrades.Clear();

        foreach (var item in pool)
        {
            item.transform.ResetTransform(poolTransform);
        }
    }

    /// <summary>
    /// Counts displayed items of the unit, skipping any listed in except. With no extra arguments,
    /// except is an empty array and nothing is skipped.
    /// </summary>
    public int CountForUnit(UpgradeUnit unit, params UpgradeItemSubcontroller[] except)
    {
        int count = 0;
        foreach (var item in upgrades)
        {
            if (except != null && except.Contains(item))
                continue;

            if (item.DataModel.Unit == unit)
            {
                ++count;
            }
        }

        return count;
    }

    public void SetSelectionNone()
    {
        selectedItemIndex = -1;
        foreach (var element in upgrades)
        {
            element.Selected = false;
        }
    }

    /// <summary>
    /// Unit and id are ignored because an explicit item is passed. If the element is not in
    /// upgrades, the index becomes -1 and ScrollToItem(null) finds no slot to scroll to.
    /// </summary>
    public void SelectElement(UpgradeItemSubcontroller element, bool silent = false)
    {
        element = SetSelectionSilent(element.DataModel.Unit, 0, element);

        if (element != null)
        {
            ScrollToItem(SelectedUpgradeSubcontroller);
        }

        if (!silent && OnElementSelected != null)
        {
            OnElementSelected();
        }
    }

    /// <summary>
    /// Selects the first item whose inventory id matches. If none matches, nothing happens and no
    /// event is raised.
    /// </summary>
    public void SelectElement(int inventoryItemId, bool silent = false)
    {
        foreach (var element in upgrades)
        {
            if (element.DataModel.InventoryItem != null)
            {
                if (element.DataModel.InventoryItem.Id.Equals(inventoryItemId))
                {
                    SelectElement(element, silent);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Chooses among items of the unit, preferring new ones. The selected event is raised even when
    /// no item was found.
    /// </summary>
    public UpgradeItemSubcontroller SelectElement(UpgradeUnit unit, bool scroll = true, bool silent = false)
    {
        var element = SetSelectionSilent(unit, 0, null);

        if (scroll && element != null)
        {
            ScrollToItem(SelectedUpgradeSubcontroller);
        }

        if (!silent)
        {
            OnElementSelected.Fire();
        }

        return element;
    }

    /// <summary>
    /// Matches by inventory id. When the id is 0 or not found, it falls back to the UNIT_1 rules of
    /// the private overload. It raises no OnElementSelected, though OnElementMarkedAsNewSelected
    /// may still fire.
    /// </summary>
    public UpgradeItemSubcontroller SetSelectionSilent(int inventoryItemId, bool scroll = true)
    {
        var element = SetSelectionSilent(UpgradeUnit.UNIT_1, inventoryItemId, null);

        if (scroll && element != null)
        {
            ScrollToItem(SelectedUpgradeSubcontroller);
        }

        return element;
    }

    /// <summary>
    /// Requires a selection. The item slides 400 units down over 0.15 s, is pooled and removed, and
    /// the selection is clamped to the new last index. For example, removing index 4 of 5 turns the
    /// index into 3.
    /// </summary>
    public IEnumerator RemoveSelectedItemAndCollapse()
    {
        var pos = SelectedUpgradeSubcontroller.transform.localPosition;
        pos.y -= 400f;
        var tweener = TweenPosition.Begin(SelectedUpgradeSubcontroller.gameObject, 0.15f, pos, true);
        while (tweener.enabled) yield return null;
        pool.Push(SelectedUpgradeSubcontroller);
        SelectedUpgradeSubcontroller.transform.ResetTransform(poolTransform);
        upgrades.RemoveAt(selectedItemIndex);
        if (upgrades.Count == 0)
            selectedItemIndex = -1;
        else
        {
            while (selectedItemIndex >= upgrades.Count)
                --selectedItemIndex;
        }

        // The remaining items slide to their new slots with animation, and then the button and
        // panel are re-laid.
        for (int i = 0; i < upgrades.Count; i++)
            upgrades[i].ChangeIndex(i, PREFAB_WIDTH, true);

        yield return StartCoroutine(UpdateMarketButtonAndScrollView());
    }

    public IEnumerator ReplaceSelectedItemWithNew(int newPlayerCarUpgradeId)
    {
        var oldSubcontroller = SelectedUpgradeSubcontroller;

        var purchasedUpgrades = PlayerCar.PurchasedUpgrades != null && PlayerCar.PurchasedUpgrades.ContainsKey(category)
            ? PlayerCar.PurchasedUpgrades[category]
            : new Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>();
        // These dictionary indexers throw KeyNotFoundException when the unit or id is absent,
        // including when the empty fallback dictionary was used.
        var playerCarUpgrade = purchasedUpgrades[oldSubcontroller.DataModel.Unit][newPlayerCarUpgradeId];
        var dataModel = CreateFromPlayerCarUpgrade(oldSubcontroller.DataModel.Unit, newPlayerCarUpgradeId,
            playerCarUpgrade);

        yield return StartCoroutine(ReplaceSelectedItemWithDefault(oldSubcontroller, dataModel));
    }

    public IEnumerator ReplaceSelectedItemWithNew(InventoryItem inventoryItem)
    {
        var oldSubcontroller = SelectedUpgradeSubcontroller;
        var dataModel = CreateFromInventoryItem(oldSubcontroller.DataModel.Unit, inventoryItem);

        yield return StartCoroutine(ReplaceSelectedItemWithDefault(oldSubcontroller, dataModel));
    }

    public IEnumerator ReplaceSelectedItemWithDefault()
    {
        var oldSubcontroller = SelectedUpgradeSubcontroller;
        var dataModel = CreateDefault(oldSubcontroller.DataModel.Unit);

        yield return StartCoroutine(ReplaceSelectedItemWithDefault(oldSubcontroller, dataModel));
    }

    /// <summary>
    /// The old item slides down in its own slot and is pooled only in the tween's finish callback,
    /// so it cannot be popped for reuse while still animating. The new item takes its list slot at
    /// once, starts 400 units above, is created selected, and slides to y = 0.
    /// </summary>
    private IEnumerator ReplaceSelectedItemWithDefault(UpgradeItemSubcontroller oldSubcontroller,
        UpgradeItemDataModel dataModel)
    {
        var pos = new Vector3(PREFAB_WIDTH * oldSubcontroller.Index, -400f, 0f);
        var tweener = TweenPosition.Begin(oldSubcontroller.gameObject, 0.15f, pos, false);
        tweener.SetOnFinished(() =>
        {
            pool.Push(oldSubcontroller);
            oldSubcontroller.transform.ResetTransform(poolTransform);
        });

        pos = new Vector3(PREFAB_WIDTH * selectedItemIndex, 400f, 0f);
        var subcontroller = CreateAndAddSubcontroller(dataModel, pos, selectedItemIndex, true, replace: true);
        pos.y = 0f;
        tweener = TweenPosition.Begin(subcontroller.gameObject, 0.15f, pos, true);
        while (tweener.enabled) yield return null;
    }

    /// <summary>
    /// Inserts at the slot GetIndex finds for the unit, so items stay grouped by unit.
    /// </summary>
    public IEnumerator AddNewItem(UpgradeUnit unit, int playerCarUpgradeId, PlayerCarUpgrade playerCarUpgrade)
    {
        var index = GetIndex(unit);
        var dataModel = CreateFromPlayerCarUpgrade(unit, playerCarUpgradeId, playerCarUpgrade);

        yield return StartCoroutine(AddNewItem(dataModel, index));
    }

    public IEnumerator AddNewItem(InventoryItem inventoryItem)
    {
        var index = GetIndex(inventoryItem.UpgradeBlueprint.Unit);
        var dataModel = CreateFromInventoryItem(inventoryItem.UpgradeBlueprint.Unit, inventoryItem);

        yield return StartCoroutine(AddNewItem(dataModel, index));
    }

    private IEnumerator AddNewItem(UpgradeItemDataModel dataModel, int index)
    {
        // Captured before the insertion so the layout step knows whether the list just crossed
        // into scrolling mode.
        var wasCountLessFive = upgrades.Count < 5;
        var pos = new Vector3(PREFAB_WIDTH * index, 400f, 0f);
        // The new item starts 400 units above its slot. Later items shift right one slot, and it
        // drops into place only after the button and panel tweens end.
        var subcontroller = CreateAndAddSubcontroller(dataModel, pos, index, true, insert: true);
        for (int i = index + 1; i < upgrades.Count; i++)
            upgrades[i].ChangeIndex(i, PREFAB_WIDTH, true);

        yield return StartCoroutine(UpdateMarketButtonAndScrollView(wasCountLessFive));

        pos.y = 0f;
        var tweener = TweenPosition.Begin(subcontroller.gameObject, 0.15f, pos, true);
        while (tweener.enabled) yield return null;
    }

    /// <summary>
    /// Rebuilds each item's model from its original source, so affections, rank and prices reflect
    /// the car's current state. Default entries are recognised by DefaultUpgradeSchema &gt; 0,
    /// purchased upgrades by a PlayerCarUpgrade, and anything else is treated as an inventory item.
    /// </summary>
    public void UpdateDataModels()
    {
        foreach(var upgradeSubcontroller in upgrades)
        {
            var dataModel = upgradeSubcontroller.DataModel;
            if (dataModel.DefaultUpgradeSchema > 0)
                dataModel = CreateDefault(dataModel.Unit);
            else if(dataModel.PlayerCarUpgrade != null)
                dataModel = CreateFromPlayerCarUpgrade(dataModel.Unit, dataModel.PlayerCarUpgradeId, dataModel.PlayerCarUpgrade);
            else
            {
                dataModel = CreateFromInventoryItem(dataModel.Unit, dataModel.InventoryItem);
                dataModel.IsNew = settings.Profile.NewUpgrades.IsNew(dataModel.InventoryItem);
            }
            upgradeSubcontroller.UpdateDataModel(dataModel);
        }
    }
    
    /// <summary>
    /// Scrolls to the first item of the unit without changing the selection.
    /// </summary>
    public void ScrollToUnit(UpgradeUnit unit)
    {
        foreach (var item in upgrades)
        {
            if (item.DataModel.Unit == unit)
            {
                ScrollToItem(item);
                break;
            }
        }
    }

    /// <summary>
    /// Resolves the target in order: the explicit item, then an inventory-id match when the id is
    /// nonzero, then an item of the unit. For units [A old, B new, C new], A is taken first, B
    /// replaces it for being new, and C does not. So the first new item wins, or else the first
    /// item.
    /// </summary>
    private UpgradeItemSubcontroller SetSelectionSilent(UpgradeUnit unit, int inventoryItemId,
        UpgradeItemSubcontroller item)
    {
        if (item == null)
        {
            if (inventoryItemId != 0)
            {
                foreach (var element in upgrades)
                {
                    if (element.DataModel.InventoryItem != null)
                    {
                        if (element.DataModel.InventoryItem.Id.Equals(inventoryItemId))
                        {
                            item = element;
                            break;
                        }
                    }
                }
            }

            if (item == null)
            {
                foreach (var element in upgrades)
                {
                    if (element.DataModel.Unit == unit)
                    {
                        if (item == null || (!item.DataModel.IsNew && element.DataModel.IsNew))
                        {
                            item = element;
                        }
                    }
                }
            }
        }

        if (item != null)
        {
            selectedItemIndex = upgrades.IndexOf(item);

            // Selecting a new inventory item clears its mark in the profile and refreshes the
            // item's view before the event fires.
            if (item.DataModel.InventoryItem != null && item.DataModel.IsNew)
            {
                settings.Profile.NewUpgrades.UnMarkBlueprint(item.DataModel.InventoryItem);

                item.DataModel.IsNew = false;
                item.UpdateDataModel(item.DataModel);

                if (OnElementMarkedAsNewSelected != null)
                    OnElementMarkedAsNewSelected();
            }
        }
        else
        {
            selectedItemIndex = -1;
        }

        // Afterwards at most the chosen item shows as selected, and none does when the result is
        // null.
        foreach (var element in upgrades)
        {
            element.Selected = element.Equals(item);
        }

        return item;
    }

    /// <summary>
    /// Walks every UpgradeUnit value in enum order. For each unit it adds purchased upgrades except
    /// the active one, matched by id, then that unit's storage blueprints. A default entry is added
    /// only if neither produced anything and no upgrade is active. Items are appended at the next
    /// slot, and a missing category yields empty dictionaries.
    /// </summary>
    private void AddItems()
    {
        var activeUpgradesDictionary = PlayerCar.ActiveUpgrades != null && PlayerCar.ActiveUpgrades.ContainsKey(category)
            ? PlayerCar.ActiveUpgrades[category]
            : new Dictionary<UpgradeUnit, int>();
        var purchasedUpgradesDictionary = PlayerCar.PurchasedUpgrades != null && PlayerCar.PurchasedUpgrades.ContainsKey(category)
            ? PlayerCar.PurchasedUpgrades[category]
            : new Dictionary<UpgradeUnit, Dictionary<int, PlayerCarUpgrade>>();
        
        // Fetched once for the category and stock car, then scanned again for each unit.
        var blueprints = inventoryManager.GetStorageBlueprints(category, PlayerCar.StockCar.Id);
        var units = Enum.GetValues(typeof(UpgradeUnit));
        foreach (UpgradeUnit unit in units)
        {
            var count = 0;
            if (purchasedUpgradesDictionary.ContainsKey(unit))
            {
                foreach (var purchased in purchasedUpgradesDictionary[unit])
                {
                    if (activeUpgradesDictionary.ContainsKey(unit) && activeUpgradesDictionary[unit] == purchased.Key)
                        continue;

                    var dataModel = CreateFromPlayerCarUpgrade(unit, purchased.Key, purchased.Value);
                    CreateAndAddSubcontroller(dataModel,
                        new Vector3(PREFAB_WIDTH * upgrades.Count, 0f, 0f), upgrades.Count);
                    count++;
                }
            }

            foreach (var item in blueprints)
            {
                if (item.GetBlueprint().Unit == unit)
                {
                    var dataModel = CreateFromInventoryItem(unit, item.InventoryItem);
                    CreateAndAddSubcontroller(dataModel,
                        new Vector3(PREFAB_WIDTH * upgrades.Count, 0f, 0f), upgrades.Count);
                    count++;
                }
            }

            if (count == 0 && !activeUpgradesDictionary.ContainsKey(unit))
            {
                var dataModel = CreateDefault(unit);
                // CreateDefault returns null when the stock car has no default schema for this
                // unit, so that unit gets no entry.
                if(dataModel != null)
                    CreateAndAddSubcontroller(dataModel,
                        new Vector3(PREFAB_WIDTH * upgrades.Count, 0f, 0f), upgrades.Count);
            }
        }
    }

    /// <summary>
    /// Sorts by unit ascending, then new before not new, then PlusPoints descending. Within one
    /// unit, [old 5, new 2, old 3] becomes [new 2, old 5, old 3].
    /// </summary>
    private void SortItems()
    {
        upgrades.Sort((u1, u2) =>
        {
            if (u1.DataModel.Unit != u2.DataModel.Unit)
                return u1.DataModel.Unit.CompareTo(u2.DataModel.Unit);
            if (u1.DataModel.IsNew != u2.DataModel.IsNew)
                return u1.DataModel.IsNew ? -1 : 1;
            return u2.DataModel.PlusPoints.CompareTo(u1.DataModel.PlusPoints);
        });

        for (int i = 0; i < upgrades.Count; i++)
        {
            // Snaps each item to its sorted slot without animation and renames it to match.
            upgrades[i].ChangeIndex(i, PREFAB_WIDTH);
            upgrades[i].name = $"Element-{i:0000}";
        }
    }

    /// <summary>
    /// The width counts one extra slot for the market button. With 3 items, totalWidth = 1320, the
    /// button sits at -660 + 990 + 165 = 495, and panelShiftX = 660 - 165 - 160 = 335. The clip
    /// offset becomes 335 and this object moves to x = -335.
    /// </summary>
    private void SetupButtonAndList()
    {
        var totalWidth = PREFAB_WIDTH * upgrades.Count + PREFAB_WIDTH;
        if (upgrades.Count < 5)
        {
            selfScrollView.enabled = false;
            marketButton.transform.localPosition = new Vector3(- (totalWidth / 2f) +
                    PREFAB_WIDTH * upgrades.Count + 165f,
                0f, 0f);
        }
        else
        {
            selfScrollView.enabled = true;
            marketButton.transform.localPosition = marketButtonStandalonePos;
        }
        // With five or more items the scroll view is enabled and reset, and the button goes to its
        // standalone position.
        if (selfScrollView.enabled)
        {
            selfScrollView.ResetPosition();
        }
        else
        {
            var panelShiftX = totalWidth / 2f - 165f + PANEL_SHIFT;
            panel.clipOffset = new Vector2(panelShiftX, 0);
            transform.localPosition = new Vector3(- panelShiftX, 0, 0);
        }
    }

    /// <summary>
    /// Purchased upgrades carry an empty Price and use the upgrade's own schema.
    /// </summary>
    public UpgradeItemDataModel CreateFromPlayerCarUpgrade(UpgradeUnit unit, int upgradeId, PlayerCarUpgrade playerCarUpgrade)
    {
        return CreateDataModel(unit, playerCarUpgrade.Schema, new Price(), null, playerCarUpgrade, upgradeId);
    }

    private UpgradeItemDataModel CreateFromInventoryItem(UpgradeUnit unit, InventoryItem inventoryItem)
    {
        // The price tier comes from the blueprint's PlusPoints, cast to UpgradeBlueprintType.
        var price = Upgrade.GetUpgradePrice(PlayerCar.StockCar, category, unit,
            (UpgradeBlueprintType)inventoryItem.UpgradeBlueprint.PlusPoints);

        return CreateDataModel(unit, inventoryItem.UpgradeBlueprint.Schema, price, inventoryItem, null, null);
    }

    /// <summary>
    /// Returns null when the stock car has no default schema for the category and unit. Otherwise
    /// the model is priced at the WHITE tier.
    /// </summary>
    private UpgradeItemDataModel CreateDefault(UpgradeUnit unit)
    {
        var defaultSchema = PlayerCar.StockCar.GetDefaultUpgradeSchema(category, unit);
        if (defaultSchema.HasValue)
            return CreateDataModel(unit, defaultSchema.Value,
                Upgrade.GetUpgradePrice(PlayerCar.StockCar, category, unit, UpgradeBlueprintType.WHITE), null, null, null);

        return null;
    }

    private UpgradeItemDataModel CreateDataModel(UpgradeUnit unit, short schema, Price price, InventoryItem inventoryItem,
        PlayerCarUpgrade playerCarUpgrade, int? upgradeId)
    {
        int carRank;
        // GetAffections reports the rank the car would have with this schema. Subtracting the
        // current rank makes it relative, so 12 against 10 gives 2.
        var affections = Upgrade.GetAffections(PlayerCar, category, unit, schema, out carRank, false);
        carRank -= PlayerCar.CarRank;

        UpgradeItemDataModel dataModel = new UpgradeItemDataModel()
        {
            Category = category,
            StockCarId = PlayerCar.StockCar.Id,
            Unit = unit,
            InstallPrice = price,
            Parameters = affections,
            CarRankAffect = carRank
        };
        
        // The source decides the fields. Inventory items get blueprint data and the profile's new
        // flag, purchased upgrades get their id, and defaults record the schema. A non-null
        // playerCarUpgrade with a null upgradeId makes .Value throw InvalidOperationException.
        if (inventoryItem != null)
        {
            dataModel.InventoryItem = inventoryItem;
            dataModel.Blueprint = inventoryItem.UpgradeBlueprint;
            dataModel.PlusPoints = inventoryItem.UpgradeBlueprint.PlusPoints;
            dataModel.IsNew = settings.Profile.NewUpgrades.IsNew(inventoryItem);
        }
        else if (playerCarUpgrade != null)
        {
            dataModel.PlayerCarUpgrade = playerCarUpgrade;
            dataModel.PlayerCarUpgradeId = upgradeId.Value;
            dataModel.PlusPoints = playerCarUpgrade.PlusPoints;
        }
        else
        {
            dataModel.DefaultUpgradeSchema = schema;
        }

        return dataModel;
    }

    /// <summary>
    /// Returns the slot after the last item whose unit sorts lower. This is the first slot of the
    /// unit's group and relies on the list being sorted by unit. Units [A, A, B, C] with B inserted
    /// give 2.
    /// </summary>
    private int GetIndex(UpgradeUnit unit)
    {
        int index = 0;
        for (int i = 0; i < upgrades.Count; i++)
        {
            if (upgrades[i].DataModel.Unit < unit)
                index = i + 1;
        }
        return index;
    }

    /// <summary>
    /// Takes an item from the pool or instantiates one under poolTransform, then reparents it to
    /// this list.
    /// </summary>
    private UpgradeItemSubcontroller CreateAndAddSubcontroller(UpgradeItemDataModel dataModel, Vector3 pos, int index,
        bool selected = false, bool insert = false, bool replace = false)
    {
        UpgradeItemSubcontroller subcontroller;
        if (pool.Count == 0)
        {
            GameObject go = prefabGameObject.Instantiate(poolTransform);
            subcontroller = go.GetComponent<UpgradeItemSubcontroller>();
        }
        else
        {
            subcontroller = pool.Pop();
        }

        subcontroller.transform.ResetTransform(transform);
        subcontroller.transform.localPosition = pos;
        subcontroller.name = $"Element-{index:0000}";

        subcontroller.Init(index, dataModel, selected);

        // Insert shifts later items, and replace overwrites an existing slot, which must be in
        // range. Otherwise the item is appended, so callers pass upgrades.Count as the index.
        if (insert)
            upgrades.Insert(index, subcontroller);
        else if (replace)
            upgrades[index] = subcontroller;
        else
            upgrades.Add(subcontroller);

        return subcontroller;
    }

    /// <summary>
    /// Under five items it tweens the button and panel to the centred layout of SetupButtonAndList.
    /// That wait stops as soon as either tween ends.
    /// </summary>
    private IEnumerator UpdateMarketButtonAndScrollView(bool wasCountLessFive = false)
    {
        selfScrollView.enabled = upgrades.Count >= 5;
        if (!selfScrollView.enabled)
        {
            var totalWidth = PREFAB_WIDTH * upgrades.Count + PREFAB_WIDTH;
            var marketButtonPosX = -(totalWidth / 2f) + PREFAB_WIDTH * upgrades.Count + 165f;
            var marketButtonTweener = TweenPosition.Begin(marketButton.gameObject, 0.15f,
                new Vector3(marketButtonPosX, 0f, 0f), true);

            var panelShiftX = totalWidth / 2f - 165f + PANEL_SHIFT;
            var panelTweener = TweenPanelOffset.Begin(gameObject, 0.15f, new Vector3(panelShiftX, 0f, 0f));

            while (marketButtonTweener.enabled && panelTweener.enabled) yield return null;
        }
        else
        {
            var marketButtonTweener = TweenPosition.Begin(marketButton.gameObject, 0.15f, marketButtonStandalonePos, true);
            // When the list has just reached five items, the offset is undone by PANEL_SHIFT,
            // moving it 160 units.
            if (wasCountLessFive)
            {
                var panelTweener = TweenPanelOffset.Begin(gameObject, 0.15f,
                    new Vector3(panel.clipOffset.x - PANEL_SHIFT, 0));
                while (marketButtonTweener.enabled || panelTweener.enabled) yield return null;
            }
            else
            {
                TweenPanelOffset panelTweener = null;
                // The content's right edge is (count * 330 - 165) minus the offset. The visible
                // half-width is (panel width - clip softness) / 2. The offset moves by
                // MathfUtils.Delta of the two edges when either content edge sits inside the
                // visible area.
                var contentRightX = upgrades.Count * PREFAB_WIDTH - panel.clipOffset.x - 165f;
                var panelRightX = (panel.width - panel.clipSoftness.x) / 2f;
                if (contentRightX < panelRightX)
                {
                    panelTweener = TweenPanelOffset.Begin(gameObject, 0.15f, new Vector2(panel.clipOffset.x - MathfUtils.Delta(contentRightX, panelRightX), panel.clipOffset.y));
                }
                else
                {
                    var contentLeftX = - panel.clipOffset.x - 165f;
                    var panelLeftX = - (panel.width - panel.clipSoftness.x) / 2f;
                    if (contentLeftX > panelLeftX)
                    {
                        panelTweener = TweenPanelOffset.Begin(gameObject, 0.15f, new Vector2(panel.clipOffset.x + MathfUtils.Delta(contentLeftX, panelLeftX), panel.clipOffset.y));
                    }
                }
                while (marketButtonTweener.enabled || (panelTweener != null && panelTweener.enabled)) yield return null;
            }
        }
    }

    /// <summary>
    /// Acts only in scrolling mode. The local selectedItemIndex is this item's slot and hides the
    /// field. The variable named contentRightX is the item's left edge.
    /// </summary>
    private void ScrollToItem(UpgradeItemSubcontroller selectedItem)
    {
        if (upgrades.Count < 5)
            return;
        var selectedItemIndex = upgrades.IndexOf(selectedItem);
        if (selectedItemIndex < 0)
            return;
        var contentRightX = selectedItemIndex * PREFAB_WIDTH - 165f - panel.clipOffset.x;
        var panelLeftX = - (panel.width - panel.clipSoftness.x) / 2f;
        // The item is moved into view from whichever side it overflows, using a shorter 0.08 s
        // tween.
        if (contentRightX < panelLeftX)
        {
            TweenPanelOffset.Begin(gameObject, 0.08f,
                new Vector2(panel.clipOffset.x - MathfUtils.Delta(contentRightX, panelLeftX), panel.clipOffset.y));
        }
        else
        {
            var contentLeftX = selectedItemIndex * PREFAB_WIDTH + 165f - panel.clipOffset.x;
            var panelRightX = (panel.width - panel.clipSoftness.x) / 2f;
            if (contentLeftX > panelRightX)
            {
                TweenPanelOffset.Begin(gameObject, 0.08f,
                    new Vector2(panel.clipOffset.x + MathfUtils.Delta(contentLeftX, panelRightX), panel.clipOffset.y));
            }
        }
    }

    private void Update()
    {
        // Refreshes only after MathfUtils.Delta between the recorded and current offset reaches a
        // quarter slot, 82.5 units.
        if(MathfUtils.Delta(lastPanelClipOffsetX, panel.clipOffset.x) < PREFAB_WIDTH * 0.25f)
            return;

        lastPanelClipOffsetX = panel.clipOffset.x;

        var minParam = - PREFAB_WIDTH * (maxEnabledUpgradesCount / 2f);
        var maxParam = PREFAB_WIDTH * (maxEnabledUpgradesCount / 2f);
        for (int i = 0; i < upgrades.Count ; i++)
        {
            var contentRightX = i * PREFAB_WIDTH - 165f - panel.clipOffset.x;
            var contentLeftX = i * PREFAB_WIDTH + 165f - panel.clipOffset.x;
            // Short lists keep every item active. Longer ones keep an item active only while its
            // extent lies within ±maxEnabledUpgradesCount / 2 slots of the offset.
            upgrades[i].gameObject.SetActive(upgrades.Count <= maxEnabledUpgradesCount ||(contentRightX > minParam && contentLeftX < maxParam));
        }
    }
}
