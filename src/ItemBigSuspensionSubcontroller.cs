using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Big suspension upgrade card: the tuning type and level, the car it is for and, for a market
/// listing, the price and whether it is the player's own sale.
/// </summary>
public class ItemBigSuspensionSubcontroller : AbstractItemSubcontroller
{
    [Inject]
    private Settings settings;

    [SerializeField]
    private UILabel typeLabel;
    [SerializeField]
    private UILabel levelLabel;
    [SerializeField]
    private UILabel carNameLabel;
    [SerializeField]
    private UILabel priceLabel;
    [SerializeField]
    private GameObject onSaleGO;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    public void Init(MarketItem marketItem, bool onSale)
    {
        Init(marketItem.InventoryItem, onSale);
        priceLabel.text = marketItem.Price.PremiumAmount.ToString("0");
    }

    public void Init(InventoryItem item, bool onSale)
    {
        var upgrade = item.SuspensionTuningUpgrade;
        typeLabel.text = upgrade.Type.Localize();
        levelLabel.text = upgrade.Level.Localize();
        carNameLabel.text = settings.Cars[upgrade.CarId].ModelName;
        priceLabel.text = string.Empty;
        onSaleGO.SetActive(onSale);
    }
}
