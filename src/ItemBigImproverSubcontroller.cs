/*
 * Shows an improver card from a market listing, an inventory item or the improver itself. The
 * first two unwrap to the improver overload, which fills the labels, the stars and the on-sale
 * mark. The settings field is injected in Awake, so Init relies on Awake having already run.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Big improver card: the improver's type and stars, the car it serves and, for a market listing,
/// the price and whether it is the player's own sale.
/// </summary>
public class ItemBigImproverSubcontroller : AbstractItemSubcontroller
{
    [Inject]
    private Settings settings;

    [SerializeField]
    private UILabel typeLabel;
    [SerializeField]
    private UILabel descriptionLabel;
    [SerializeField]
    private UILabel carNameLabel;
    [SerializeField]
    private GameObject[] starGOs;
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
        // Must run first, because it clears the price label; the listing price is written after
        // it.
        Init(marketItem.InventoryItem.UpgradeBlueprintImprover, onSale);
        priceLabel.text = marketItem.Price.PremiumAmount.ToString("0");
    }

    public void Init(InventoryItem item, bool onSale)
    {
        Init(item.UpgradeBlueprintImprover, onSale);
    }

    public void Init(UpgradeBlueprintImprover improver, bool onSale)
    {
        typeLabel.text = ("labelInventory_Improver_" + improver.Type).Localize();
        descriptionLabel.text = ("labelInventory_ImproverInfo_" + improver.Type).Localize();
        // The improver's car id must be a key in the settings' cars.
        carNameLabel.text = settings.Cars[improver.CarId].ModelName;
        int stars = improver.GetImproverStars();
        for (int i = 0; i < starGOs.Length; i++)
        {
            // Lights the first stars-many objects, e.g. 3 stars out of 5 objects lights indices 0
            // to 2.
            starGOs[i].SetActive(i < stars);
        }
        // Cleared here, so inventory cards show no price.
        priceLabel.text = string.Empty;
        onSaleGO.SetActive(onSale);
    }
}
