using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Big blueprint card: category and unit, the car it is for, its plus points as stars, the rank it
/// brings and, for a market listing, the seller's price and whether it is the player's own sale.
/// </summary>
public class ItemBigBlueprintSubcontroller : AbstractItemSubcontroller
{
    [Inject]
    private Settings settings;

    [SerializeField]
    private UILabel categoryLabel;
    [SerializeField]
    private UILabel unitLabel;
    [SerializeField]
    private UILabel carNameLabel;
    [SerializeField]
    private UILabel rankLabel;
    [SerializeField]
    private GameObject[] starGOs;
    [SerializeField]
    private UILabel priceLabel;
    [SerializeField]
    private GameObject onSaleGO;

    /// <summary>
    /// With absolute values the rank is the one the upgrade gives its stock car; otherwise it is the
    /// change against the player's car.
    /// </summary>
    public bool AbsoluteValues { get; set; } = true;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    public void Init(MarketItem marketItem, bool onSale)
    {
        Init(marketItem.InventoryItem.UpgradeBlueprint, onSale);
        priceLabel.text = marketItem.Price.PremiumAmount.ToString("0");
    }

    public void Init(InventoryItem item, bool onSale)
    {
        Init(item.UpgradeBlueprint, onSale);
    }

    public void Init(UpgradeBlueprint blueprint, bool onSale)
    {
        int rank;
        if (AbsoluteValues)
        {
            Upgrade.GetAffections(settings.Cars[blueprint.CarId], blueprint.Category, blueprint.Unit, blueprint.Schema, out rank);
        }
        else
        {
            Upgrade.GetAffections(settings, blueprint, out rank);
        }
        Show(blueprint, rank);
        onSaleGO.SetActive(onSale);
    }

    /// <summary>
    /// The rank change is taken against the given player car, as it is built now.
    /// </summary>
    public void Init(UpgradeBlueprint blueprint, long playerCarId)
    {
        int rank;
        Upgrade.GetAffectionsRelativeCpr(settings.Profile.PlayerCars[playerCarId], blueprint, out rank);
        Show(blueprint, rank);
        onSaleGO.SetActive(false);
    }

    private void Show(UpgradeBlueprint blueprint, int rank)
    {
        categoryLabel.text = UpgradeCategoryTile.Title[blueprint.Category].Localize();
        unitLabel.text = blueprint.Category.GetUpgradeUnitName(blueprint.Unit, false);
        carNameLabel.text = settings.Cars[blueprint.CarId].ModelName;
        for (int i = 0; i < starGOs.Length; i++)
        {
            starGOs[i].SetActive(i < blueprint.PlusPoints);
        }
        rankLabel.text = !AbsoluteValues && rank > 0 ? "+" + rank : rank.ToString();
        priceLabel.text = string.Empty;
    }
}
