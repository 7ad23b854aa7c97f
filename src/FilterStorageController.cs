/*
 * Edits the storage blueprint filter held by MarketManager, covering star levels, upgrade
 * categories, suspension, the current car, car class and tier, and items on sale. It then checks
 * the storage items synchronously for at least one match before closing. OnStart snapshots the
 * filter so Back can restore it, and each toggle writes to the shared filter and then redraws
 * every highlight rect. The screen also shows the brand logo of the player's current car, and
 * matching compares items with that car's id, class and tier from the profile settings.
 */
using System.Collections.Generic;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

public class FilterStorageController : NguiScreenController
{
    [Inject]
    private TickersManager tickersManager;

    [Inject]
    private MarketManager inventoryManager;

    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private UITexture carBrandTexture;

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

    [SerializeField]
    private UIRect selectionFilterCurrentCarRect;

    [SerializeField]
    private UIRect selectionFilterOnlyOnSaleRect;

    /// <summary>
    /// Snapshot of the storage filter, taken in OnStart and written back by OnBackPressed.
    /// </summary>
    private readonly MarketManager.InventoryBlueprintsFilter previousFilter =
        new MarketManager.InventoryBlueprintsFilter();

    /// <summary>
    /// Reads FilterStorageBlueprints, a different property from the market screen's
    /// FilterMarketBlueprints, so the two screens keep separate selections.
    /// </summary>
    private MarketManager.InventoryBlueprintsFilter Filter
    {
        get
        {
            return inventoryManager.FilterStorageBlueprints;
        }
    }

    /// <summary>
    /// Reads the property once into a local and sets all thirteen rects from that one object, so
    /// reset, restore and every toggle leave them consistent. Category rects also need
    /// HaveCategoryFilters to be true.
    /// </summary>
    private void UpdateSelectionRects()
    {
        MarketManager.InventoryBlueprintsFilter filter = Filter;

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterOneStarRect,
            filter.IsFilterByStars(1),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterTwoStarsRect,
            filter.IsFilterByStars(2),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterThreeStarsRect,
            filter.IsFilterByStars(3),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterDrivetrainRect,
            filter.HaveCategoryFilters() &&
            filter.IsFilterByCategory(UpgradeCategory.DRIVETRAIN),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterEngineRect,
            filter.HaveCategoryFilters() &&
            filter.IsFilterByCategory(UpgradeCategory.ENGINE),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterInductionRect,
            filter.HaveCategoryFilters() &&
            filter.IsFilterByCategory(UpgradeCategory.FORCED_INDUCTION),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterIntakeRect,
            filter.HaveCategoryFilters() &&
            filter.IsFilterByCategory(UpgradeCategory.INTAKE),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterNitroRect,
            filter.HaveCategoryFilters() &&
            filter.IsFilterByCategory(UpgradeCategory.NITRO),
            false); 

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterTiresRect,
            filter.HaveCategoryFilters() &&
            filter.IsFilterByCategory(UpgradeCategory.TIRES),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterWeightRect,
            filter.HaveCategoryFilters() &&
            filter.IsFilterByCategory(UpgradeCategory.WEIGHT),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterCurrentCarRect,
            filter.IsFilterByCar(),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterSuspensionRect,
            filter.IsSuspensionFilter(),
            false);

        UIRectVisibilityHelper.SetVisibility(
            selectionFilterOnlyOnSaleRect,
            filter.IsFilterOnlyOnSale(),
            false);
    }

    /// <summary>
    /// The snapshot is taken first so the restore point comes before any edit; after that the brand
    /// logo is looked up from the current car's stock car.
    /// </summary>
    protected override void OnStart()
    {
        previousFilter.Set(Filter);

        // Assumes the profile has a current car; the same car is read again in OnMarketItemsGetted
        // for the car and class-tier checks.
        Car currentCar = settings.Profile.PlayerCars.CurrentCar.StockCar;

        Texture2D brandLogo = 
            carAssetManager.GetBrandLogo(
                currentCar.BrandName);

        carBrandTexture.mainTexture = brandLogo;

        UpdateSelectionRects();
    }

    public override void OnBackPressed()
    {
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

    private void SwitchCategoryFilter(UpgradeCategory category)
    {
        Filter.SwitchFilterByCategory(category);

        UpdateSelectionRects();
    }

    /// <summary>
    /// Only the flag is stored; the car id it is compared with is read from the profile when OK is
    /// pressed.
    /// </summary>
    public void ButtonFilterCurrentCar()
    {
        Filter.SetFilterByCar(!Filter.IsFilterByCar());

        UpdateSelectionRects();
    }

    /// <summary>
    /// Flips the class-and-tier restriction that OnMarketItemsGetted applies against the current
    /// car.
    /// </summary>
    public void ButtonFilterCarClassTier()
    {
        Filter.SetFilterByCarClassTier(!Filter.IsFilterByCarClassTier());

        UpdateSelectionRects();
    }

    public void ButtonFilterOnlyOnSale()
    {
        Filter.SetFilterOnlyOnSale(!Filter.IsFilterOnlyOnSale());

        UpdateSelectionRects();
    }

    /// <summary>
    /// Storage items are returned directly, so the whole check runs synchronously inside the button
    /// handler.
    /// </summary>
    public void ButtonOk()
    {
        OnMarketItemsGetted(inventoryManager.GetStorageItems());
    }

    /// <summary>
    /// Walks the storage list and closes on the first item that passes every active filter; each
    /// failed check moves on to the next item.
    /// </summary>
    private void OnMarketItemsGetted(List<InventoryItemModel> marketItemModels)
    {
        if (marketItemModels != null)
        {
            foreach (InventoryItemModel itemModel in marketItemModels)
            {
                if (!itemModel.IsBlueprint() && !itemModel.IsSuspensionUpgrade())
                {
                    continue;
                }

                if (Filter.HaveFilters())
                {
                    // The on-sale check comes before the type split, so with it set, any blueprint
                    // or suspension item whose LockMarket is false is skipped.
                    if (Filter.IsFilterOnlyOnSale() && !itemModel.LockMarket)
                    {
                        continue;
                    }

                    if (itemModel.IsBlueprint())
                    {
                        UpgradeBlueprint blueprint = itemModel.GetBlueprint();

                        // The current car is read again for each item.
                        PlayerCar currentCar = settings.Profile.PlayerCars.CurrentCar;

                        // Compares the blueprint's car id with the current car's stock id.
                        // Example: 12 against 12 passes, while 12 against 7 skips the item.
                        bool filtersByCar =
                            Filter.IsFilterByCar() &&
                            (blueprint.CarId != currentCar.StockCar.Id);

                        if (filtersByCar)
                        {
                            continue;
                        }

                        bool filtersByClassTier =
                            Filter.IsFilterByCarClassTier();
                           
                        if (filtersByClassTier)
                        {
                            // Looks up the blueprint's car in settings.Cars and requires both its
                            // class and its tier to equal the current car's. The same class with a
                            // different tier still skips.
                            Car bpcar = 
                                settings.Cars[blueprint.CarId];

                            if ((bpcar.Class != currentCar.Class) ||
                                (bpcar.Tier != currentCar.Tier))
                            {
                                continue;
                            }
                        }

                        // Each of these checks excludes only when its group has at least one
                        // selection, so with no category chosen every category passes.
                        bool filtersByCategory =
                            Filter.HaveCategoryFilters() &&
                            !Filter.IsFilterByCategory(blueprint.Category);

                        // Example: with stars {1,3}, a blueprint with PlusPoints 2 is excluded and
                        // one with 3 passes.
                        bool filtersByStars =
                            Filter.HaveStarFilters() &&
                            !Filter.IsFilterByStars(blueprint.PlusPoints);

                        if (filtersByCategory ||
                            filtersByStars)
                        {
                            continue;
                        }
                    }

                    if (itemModel.IsSuspensionUpgrade())
                    {
                        SuspensionTuningUpgrade upgrade = 
                            itemModel.GetSuspensionTuningUpgrade();

                        PlayerCar currentCar = 
                            settings.Profile.PlayerCars.CurrentCar;

                        bool filtersByCar =
                            Filter.IsFilterByCar() &&
                            (upgrade.CarId != currentCar.StockCar.Id);

                        if (filtersByCar)
                        {
                            continue;
                        }

                        bool filtersByClassTier =
                            Filter.IsFilterByCarClassTier();
                               
                        if (filtersByClassTier)
                        {
                            Car bpcar = 
                                settings.Cars[upgrade.CarId];

                            if ((bpcar.Class != currentCar.Class) ||
                                (bpcar.Tier != currentCar.Tier))
                            {
                                continue;
                            }
                        }

                        // Once any filter is set, a suspension upgrade still needs the suspension
                        // toggle on, so selecting only categories excludes all of them.
                        bool filtersBySuspension =
                            Filter.IsSuspensionFilter();

                        // Level is cast to int so it can be checked against the same 1-3 star
                        // levels that the buttons set.
                        bool filtersByStars =
                            Filter.HaveStarFilters() &&
                            !Filter.IsFilterByStars((int)upgrade.Level);

                        if (!filtersBySuspension ||
                            filtersByStars)
                        {
                            continue;
                        }
                    }
                }

                CloseScreen();
                return;
            }
        }

        // Reached when the storage list is null, when it is empty, or when nothing passed.
        tickersManager.ShowMessage("labelNoMoreItemsForMarketFilter");
    }
}
