using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Small blueprint card: category and unit, the car it is for, its plus points as stars and the
/// rank it brings, with the market, improve and reroll locks.
/// </summary>
public class ItemSmallBlueprintSubcontroller : AbstractItemSubcontroller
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
    private GameObject lockMarketGO;
    [SerializeField]
    private GameObject lockImproveGO;
    [SerializeField]
    private GameObject lockRerollGO;
    [SerializeField]
    private GameObject markerNewGO;

    private bool lockMarket;
    private bool lockImprove;
    private bool lockReroll;

    /// <summary>
    /// With absolute values the rank is the one the upgrade gives its stock car; otherwise it is the
    /// change against the player's car as it is built now.
    /// </summary>
    public bool AbsoluteValues { get; set; } = true;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    public void Init(InventoryItem item, bool isNew)
    {
        Init(item.UpgradeBlueprint, false, false, false, isNew);
    }

    public void Init(UpgradeBlueprint blueprint, bool lockMarket = false, bool lockImprove = false, bool lockReroll = false, bool isNew = false)
    {
        this.lockMarket = lockMarket;
        this.lockImprove = lockImprove;
        this.lockReroll = lockReroll;

        categoryLabel.text = UpgradeCategoryTile.Title[blueprint.Category].Localize();
        unitLabel.text = blueprint.Category.GetUpgradeUnitName(blueprint.Unit, false);
        carNameLabel.text = settings.Cars[blueprint.CarId].ModelName;
        for (int i = 0; i < starGOs.Length; i++)
        {
            starGOs[i].SetActive(i < blueprint.PlusPoints);
        }

        int rank;
        if (AbsoluteValues)
        {
            Upgrade.GetAffections(settings.Cars[blueprint.CarId], blueprint.Category, blueprint.Unit, blueprint.Schema, out rank);
            rankLabel.text = rank.ToString();
        }
        else
        {
            Upgrade.GetAffections(settings, blueprint, out rank);
            rankLabel.text = rank > 0 ? "+" + rank : rank.ToString();
        }

        markerNewGO.SetActive(isNew);
        SwitchCleanView(false, false);
    }

    /// <summary>
    /// A clean view shows the blueprint alone: no lock markers, and with hideRank no rank either.
    /// </summary>
    public void SwitchCleanView(bool clean, bool hideRank)
    {
        lockMarketGO.SetActive(!clean && lockMarket);
        lockImproveGO.SetActive(!clean && lockImprove);
        lockRerollGO.SetActive(!clean && lockReroll);
        rankLabel.gameObject.SetActive(!hideRank);
    }
}
