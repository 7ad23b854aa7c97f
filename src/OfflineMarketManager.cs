using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using Profile = EVTELIX.Profile;

// The market offers the offline mode's listing for the current car; buying and selling move
// items and funds on the local profile.
public class OfflineMarketManager : MarketManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;

    public override void PurchaseSlots(int quantity, Price price, List<int> pendingItems, Action onSuccess = null, Action<Exception> onFailure = null)
    {
        Pay(price);
        settings.Profile.Thrift.InventoryPurchasedSlots += quantity;
        onSuccess.Fire();
    }

    public override void SellItems(List<InventoryItem> items, Price price, Action onSuccess, Action<Exception> onFailure = null)
    {
        foreach (var item in items)
        {
            settings.Profile.InventoryItems.RemoveAll(i => i.Id == item.Id);
        }
        Earn(price);
        onSuccess.Fire();
    }

    public override void SellUpgrade(int upgradeId, UpgradeCategory upgradeCategoty, UpgradeUnit upgradeUnit, Price price, Action onSuccess, Action<Exception> onFailure)
    {
        Earn(price);
        onSuccess.Fire();
    }

    protected override void MarketAds(Profile profile, int carId, Action<List<MarketItem>> onSuccess, Action<Exception> onFailure)
    {
        onSuccess.Fire(offlineModeManager.CreateMarketItems(profile.PlayerCars.CurrentCar));
    }

    protected override void MarketPurchase(MarketItem marketItem, Price slotPrice, Action onSuccess, Action<Exception> onFailure)
    {
        Pay(marketItem.Price);
        Pay(slotPrice);
        settings.Profile.InventoryItems.Add(marketItem.InventoryItem);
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
        Pay(slotPrice);
        settings.Profile.InventoryItems.RemoveAll(i => i.Id == inventoryId);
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
        if (price != null)
        {
            settings.Profile.Funds += price.Amount;
            settings.Profile.PremiumFunds += price.PremiumAmount;
        }
    }
}
