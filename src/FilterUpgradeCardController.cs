/*
 * Filters reroll or improver items, chosen by the Rerolls flag, by star level and, for storage, by
 * the current car. MarketFilters picks both the filter object in MarketManager and the item
 * source: the market list through a callback, or the storage list synchronously. OnStart snapshots
 * the filter for Back, shows the by-car button only for storage and the three-star button only for
 * rerolls, and then re-runs the button layout. OK closes the screen on the first matching item, or
 * otherwise shows a ticker message.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;

public class FilterUpgradeCardController : NguiScreenController
{
    [Inject]
    private TickersManager tickersManager;

    [Inject]
    private MarketManager inventoryManager;

    [SerializeField]
    private UIRect selectionFilterByCarRect;

    [SerializeField]
    private UIRect selectionFilterOneStarRect;

    [SerializeField]
    private UIRect selectionFilterTwoStarsRect;

    [SerializeField]
    private UIRect selectionFilterThreeStarsRect;

    [SerializeField]
    private GameObject buttonFilterByCarGO;

    [SerializeField]
    private GameObject buttonFilterThreeStarsGO;

    [SerializeField]
    private NguiLayout buttonsLayout;

    /// <summary>
    /// Both flags are read by OnStart and ButtonOk, and Filter switches objects on MarketFilters,
    /// so they must be set before the screen starts or the snapshot will belong to a different
    /// filter.
    /// </summary>
    public bool Rerolls = true;
    public bool MarketFilters = true;

    private readonly MarketManager.InventoryImproversFilter previousFilter = new MarketManager.InventoryImproversFilter();

    /// <summary>
    /// Resolved from MarketFilters on every access.
    /// </summary>
    private MarketManager.InventoryImproversFilter Filter
    {
        get
        {
            if (MarketFilters)
            {
                return inventoryManager.FilterMarketImprovers;
            }

            return inventoryManager.FilterStorageImprovers;
        }
    }

    private void UpdateSelectionRects()
    {
        // The by-car rect is updated only for storage, matching the by-car button that OnStart
        // hides for the market.
        if (!MarketFilters)
        {
            UIRectVisibilityHelper.SetVisibility(
                selectionFilterByCarRect,
                Filter.IsFilterByCar(),
                false);
        }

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
    }

    protected override void OnStart()
    {
        previousFilter.Set(Filter);

        buttonFilterByCarGO.SetActive(!MarketFilters);
        buttonFilterThreeStarsGO.SetActive(Rerolls);
        // Runs after the SetActive calls so the layout works with the final set of active buttons.
        buttonsLayout.ForceExecute();
    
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

    public void ButtonFilterByCar()
    {
        Filter.SetFilterByCar(!Filter.IsFilterByCar());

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

    public void ButtonOk()
    {
        if (MarketFilters)
        {
            inventoryManager.GetMarketItems(OnMarketItemsGetted);
        }
        else
        {
            OnMarketItemsGetted(inventoryManager.GetStorageItems());
        }
    }

    private void OnMarketItemsGetted(List<InventoryItemModel> itemModels)
    {
        if (itemModels != null)
        {
            foreach (InventoryItemModel itemModel in itemModels)
            {
                // With Rerolls true only reroll items are considered, and with it false only
                // improvers; every other item type is ignored.
                if ((Rerolls && itemModel.IsReroll()) ||
                    (!Rerolls && itemModel.IsImprover()))
                {
                    if (!MarketFilters)
                    {
                        // The car check applies only to storage, and both kinds read their car id
                        // through GetImprover.
                        if (Filter.IsFilterByCar())
                        {
                            int currentCarId =
                                settings.Profile.PlayerCars.CurrentCar.StockCar.Id;

                            int improverCarId =
                                itemModel.GetImprover().CarId;

                            if (improverCarId != currentCarId)
                            {
                                continue;
                            }
                        }
                    }

                    if (Filter.HaveStarFilters())
                    {
                        // Example: with stars {3} selected, an improver reporting 2 stars is
                        // skipped.
                        int improverStars = 
                            itemModel.GetImprover().GetImproverStars();
                 
                        if (!Filter.IsFilterByStars(improverStars))
                        {
                            continue;
                        }
                    }

                    CloseScreen();
                    return;
                }
            }
        }

        tickersManager.ShowMessage("labelNoMoreItemsForMarketFilter");
    }
}
