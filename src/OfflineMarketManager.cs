/*
 * Handles market and inventory-slot calls on the local profile. Pay and Earn move a price's two
 * currencies out of or into the funds. Each method then edits the inventory, the items on sale or
 * a slot count before calling onSuccess; the failure callbacks are never called.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using Profile = EVTELIX.Profile;

// The market offers the offline mode's listing for the current car; buying, selling, putting on
// sale and recalling move items and funds on the local profile and announce it as a profile
// update, as the server's answer would.
public class OfflineMarketManager : MarketManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;
    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;

    public override void PurchaseSlots(int quantity, Price price, List<int> pendingItems, Action onSuccess = null, Action<Exception> onFailure = null)
    {
        Pay(price);
        // The inventory slot count rises by quantity, with no profile update fired.
        settings.Profile.Thrift.InventoryPurchasedSlots += quantity;
        onSuccess.Fire();
    }

    public override void SellItems(List<InventoryItem> items, Price price, Action onSuccess, Action<Exception> onFailure = null)
    {
        foreach (var item in items)
        {
            // Each sold item removes every inventory entry with its id.
            settings.Profile.InventoryItems.RemoveAll(i => i.Id == item.Id);
        }
        Earn(price);
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        onSuccess.Fire();
    }

    public override void SellUpgrade(int upgradeId, UpgradeCategory upgradeCategoty, UpgradeUnit upgradeUnit, Price price, Action onSuccess, Action<Exception> onFailure)
    {
        // Only the price is earned; the car's upgrade tables are not touched, and no profile
        // update is fired.
        Earn(price);
        onSuccess.Fire();
    }

    protected override void MarketAds(Profile profile, int carId, Action<List<MarketItem>> onSuccess, Action<Exception> onFailure)
    {
        // The listing is built from the profile's current car.
        onSuccess.Fire(offlineModeManager.CreateMarketItems(profile.PlayerCars.CurrentCar));
    }

    protected override void MarketPurchase(MarketItem marketItem, Price slotPrice, Action onSuccess, Action<Exception> onFailure)
    {
        Pay(marketItem.Price);
        // Both the item's price and the slot price are paid; either is skipped when null.
        Pay(slotPrice);
        // The bought market item's inventory item joins the inventory.
        settings.Profile.InventoryItems.Add(marketItem.InventoryItem);
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        onSuccess.Fire();
    }

    public override void MarketPurchaseSlot(Price price, Action onSuccess)
    {
        Pay(price);
        settings.Profile.MarketPurchasedSlots += 1;
        onSuccess.Invoke();
    }

    public override void MarketSale(int inventoryId, Price price, Price slotPrice, Action onSuccess, Action<Exception> onFailure = null)
    {
        // A slot price means a new market slot is bought for the sale; a null price uses an
        // existing slot.
        Pay(slotPrice);
        if (slotPrice != null)
        {
            settings.Profile.MarketPurchasedSlots += 1;
        }
        // The item leaves the inventory and goes on sale at the given price with a fixed bid time
        // of 2 hours.
        var item = settings.Profile.InventoryItems.Find(i => i.Id == inventoryId);
        settings.Profile.InventoryItems.Remove(item);
        var itemsOnSale = settings.Profile.MarketItemsOnSale;
        itemsOnSale.Add(new MarketItem
        {
            UserId = settings.Profile.Id,
            Username = settings.Profile.Username,
            InventoryItem = item,
            Price = price,
            BidTimeInHours = 2
        });
        settings.Profile.MarketItemsOnSale = itemsOnSale;
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        onSuccess.Fire();
    }

    protected override void MarketRecall(int inventoryId, Price marketRecallPrice, Action onSuccess, Action<Exception> onFailure)
    {
        Pay(marketRecallPrice);
        // The sale is found by the inventory id of the item it holds, and that item goes back to
        // the inventory after the recall price is paid.
        var itemOnSale = settings.Profile.MarketItemsOnSale.Find(i => i.InventoryItem.Id == inventoryId);
        settings.Profile.MarketItemsOnSale.Remove(itemOnSale);
        settings.Profile.InventoryItems.Add(itemOnSale.InventoryItem);
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        onSuccess.Fire();
    }

    private void Pay(Price price)
    {
        if (price != null)
        {
            settings.Profile.Funds -= price.Amount;
            settings.Profile.PremiumFunds -= price.PremiumAmount;
        }
    }

    private void Earn(Price price)
    {
        // Earn mirrors Pay; a null price adds nothing.
        if (price != null)
        {
            settings.Profile.Funds += price.Amount;
            settings.Profile.PremiumFunds += price.PremiumAmount;
        }
    }
}
