/*
 * Lets the player toggle star, upgrade-category and suspension filters on the market blueprint
 * filter held by the injected MarketManager, then checks that at least one fetched market item
 * passes before closing. On start the current filter is copied into a private snapshot, so Back
 * can restore it and discard the edits, while OK keeps the edited filter in place. Each toggle
 * changes the shared filter first and then calls UpdateSelectionRects, so the highlight rects
 * follow the manager's state. If the item list is null or no item passes, a ticker message is
 * shown and the screen stays open.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class FilterMarketController : NguiScreenController
{
    [Inject]
    private TickersManager tickersManager;

    [Inject]
    private MarketManager inventoryManager;

    [SerializeField]
    private UIRect selectionFilterOneStarRect;

    [SerializeField]
    private UIRect selectionFilterTwoStarsRect;

    [SerializeField]
    private UIRect selectionFilterThreeStarsRect;

    [SerializeField]
    private UIRect selectionFilterDrivetrainRect;

    [SerializeField]
    private UIRect selectionFilterEngineRect;

    [SerializeField]
    private UIRect selectionFilterInductionRect;

    [SerializeField]
    private UIRect selectionFilterIntakeRect;

    [SerializeField]
    private UIRect selectionFilterNitroRect;

    [SerializeField]
    private UIRect selectionFilterTiresRect;

    [SerializeField]
    private UIRect selectionFilterWeightRect;

    [SerializeField]
    private UIRect selectionFilterSuspensionRect;

    /// <summary>
    /// Snapshot of the shared filter, filled in OnStart; OnBackPressed copies it back, so its
    /// contents only mean something after OnStart has run.
    /// </summary>
    private readonly MarketManager.InventoryBlueprintsFilter previousFilter =
        new MarketManager.InventoryBlueprintsFilter();

    /// <summary>
    /// Reads through to the manager on every access, so edits made here stay in MarketManager after
    /// the screen closes.
    /// </summary>
    private MarketManager.InventoryBlueprintsFilter Filter
    {
        get
        {
            return inventoryManager.FilterMarketBlueprints;
        }
    }

    /// <summary>
    /// Recomputes every highlight from the filter instead of flipping one rect, so the buttons,
    /// reset and restore all share one path. A category rect needs HaveCategoryFilters to be true
    /// as well as a match, so with no category selected none of them lights.
    /// </summary>
    private void UpdateSelectionRects()
    {
        UIRectVisibilityHelper.SetVisibility(
            selectionFilterOneStarRect,
            Filter.IsFilterByStars(1),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterTwoStarsRect,
            Filter.IsFilterByStars(2),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterThreeStarsRect,
            Filter.IsFilterByStars(3),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterDrivetrainRect,
            Filter.HaveCategoryFilters() && Filter.IsFilterByCategory(UpgradeCategory.DRIVETRAIN),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterEngineRect,
            Filter.HaveCategoryFilters() && Filter.IsFilterByCategory(UpgradeCategory.ENGINE),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterInductionRect,
            Filter.HaveCategoryFilters() && Filter.IsFilterByCategory(UpgradeCategory.FORCED_INDUCTION),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterIntakeRect,
            Filter.HaveCategoryFilters() && Filter.IsFilterByCategory(UpgradeCategory.INTAKE),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterNitroRect,
            Filter.HaveCategoryFilters() && Filter.IsFilterByCategory(UpgradeCategory.NITRO),
            false); 

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterTiresRect,
            Filter.HaveCategoryFilters() && Filter.IsFilterByCategory(UpgradeCategory.TIRES),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterWeightRect,
            Filter.HaveCategoryFilters() && Filter.IsFilterByCategory(UpgradeCategory.WEIGHT),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterSuspensionRect,
            Filter.IsSuspensionFilter(),
            false);
    }

    /// <summary>
    /// The snapshot has to be taken before any toggle runs, or Back would restore values that were
    /// already edited.
    /// </summary>
    protected override void OnStart()
    {
        previousFilter.Set(Filter);

        UpdateSelectionRects();
    }

    public override void OnBackPressed()
    {
        // Copies the snapshot into the manager's filter object rather than replacing the object,
        // so anything else holding that object sees the restored values.
        Filter.Set(previousFilter);
        CloseScreen();
    }

    public void ButtonResetFilters()
    {
        Filter.Clear();

        UpdateSelectionRects();
    }

    public void ButtonFilterOneStar()
    {
        // Reads the current state of this star level and writes its negation, so each press flips
        // one level without touching the other two.
        Filter.SetFilterByStars(1, !Filter.IsFilterByStars(1));

        UpdateSelectionRects();
    }    
    
    public void ButtonFilterTwoStars()
    {
        Filter.SetFilterByStars(2, !Filter.IsFilterByStars(2));

        UpdateSelectionRects();
    }    
    
    public void ButtonFilterThreeStars()
    {
        Filter.SetFilterByStars(3, !Filter.IsFilterByStars(3));

        UpdateSelectionRects();
    }

    public void ButtonFilterEngine()
    {
        SwitchCategoryFilter(UpgradeCategory.ENGINE);
    }

    public void ButtonFilterDrivetrain()
    {
        SwitchCategoryFilter(UpgradeCategory.DRIVETRAIN);
    }

    public void ButtonFilterInduction()
    {
        SwitchCategoryFilter(UpgradeCategory.FORCED_INDUCTION);
    }

    public void ButtonFilterIntake()
    {
        SwitchCategoryFilter(UpgradeCategory.INTAKE);
    }

    public void ButtonFilterNitro()
    {
        SwitchCategoryFilter(UpgradeCategory.NITRO);
    }

    public void ButtonFilterTires()
    {
        SwitchCategoryFilter(UpgradeCategory.TIRES);
    }

    public void ButtonFilterWeight()
    {
        SwitchCategoryFilter(UpgradeCategory.WEIGHT);
    }

    public void ButtonFilterSuspension()
    {
        Filter.SetSuspensionFilter(!Filter.IsSuspensionFilter());

        UpdateSelectionRects();
    }

    /// <summary>
    /// Shared by all seven category buttons; SwitchFilterByCategory does the toggling itself, so no
    /// current state is read here.
    /// </summary>
    private void SwitchCategoryFilter(UpgradeCategory category)
    {
        Filter.SwitchFilterByCategory(category);

        UpdateSelectionRects();
    }

    public void ButtonOk()
    {
        // OnMarketItemsGetted is passed as the callback, and the screen stays open until it
        // decides.
        inventoryManager.GetMarketItems(OnMarketItemsGetted);
    }

    /// <summary>
    /// Closes on the first item that passes; matches are not counted or collected.
    /// </summary>
    private void OnMarketItemsGetted(List<InventoryItemModel> marketItemModels)
    {
        if (marketItemModels != null)
        {
            foreach (InventoryItemModel itemModel in marketItemModels)
            {
                // Items that are neither blueprints nor suspension upgrades never count as a
                // match, even with every filter cleared.
                if (!itemModel.IsBlueprint() && !itemModel.IsSuspensionUpgrade())
                {
                    continue;
                }

                // With no filters set, the first blueprint or suspension item is enough to close
                // the screen.
                if (Filter.HaveFilters())
                {
                    if (itemModel.IsBlueprint())
                    {
                        UpgradeBlueprint blueprint = itemModel.GetBlueprint();

                        // A blueprint must match a selected category, and stars only restrict once
                        // at least one level is selected. Example: stars {2} with ENGINE selected
                        // lets a 2-point ENGINE blueprint pass and skips a 3-point one.
                        bool filtersByCategory =
                            Filter.IsFilterByCategory(blueprint.Category);

                        bool filtersByStars =
                            !Filter.HaveStarFilters() ||
                            Filter.IsFilterByStars(blueprint.PlusPoints);

                        if (!filtersByCategory ||
                            !filtersByStars)
                        {
                            continue;
                        }
                    }

                    if (itemModel.IsSuspensionUpgrade())
                    {
                        // Suspension upgrades pass only while the suspension toggle is on; their
                        // Level is cast to int and checked against the same star levels as
                        // blueprint PlusPoints.
                        SuspensionTuningUpgrade upgrade = itemModel.GetSuspensionTuningUpgrade();

                        bool filtersBySuspension =
                            Filter.IsSuspensionFilter();

                        bool filtersByStars =
                            !Filter.HaveStarFilters() ||
                            Filter.IsFilterByStars((int)upgrade.Level);

                        if (!filtersBySuspension ||
                            !filtersByStars)
                        {
                            continue;
                        }
                    }
                }

                CloseScreen();
                return;
            }
        }

        // Reached when the list is null, when it is empty, or when every item was skipped.
        tickersManager.ShowMessage("labelNoMoreItemsForMarketFilter");
    }
}
