using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Face of one prize card in the prize box: the card of the prize it holds (made under
/// itemParentGO), a car, or the roulette that stands for a prize not yet known.
/// </summary>
public class BoxPrizeSubcontroller : MonoBehaviour
{
    [Inject]
    private Settings settings;

    [SerializeField]
    private GameObject itemParentGO;
    [SerializeField]
    private GameObject rouletteGO;
    [SerializeField]
    private GameObject carGO;
    [SerializeField]
    private UILabel carNameLabel;
    [SerializeField]
    private UILabel carRankLabel;
    [SerializeField]
    private GameObject priceGO;
    [SerializeField]
    private UILabel priceLabel;
    [SerializeField]
    private GameObject groupGO;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    public void ResetPrize()
    {
        itemParentGO.transform.DestroyChildren();
        itemParentGO.SetActive(false);
        rouletteGO.SetActive(false);
        carGO.SetActive(false);
        priceGO.SetActive(false);
        groupGO.SetActive(false);
    }

    public void ShowRoulette()
    {
        rouletteGO.SetActive(true);
    }

    public void ShowFunds(int amount)
    {
        CreateItem<ItemSmallFundsSubcontroller>().Init(amount);
    }

    /// <summary>
    /// A grouped prize (the box's boosters or consumables taken together) is marked as a group.
    /// </summary>
    public void ShowConsumable(PrizeConsumable prizeConsumable, bool boostersOrConsumables)
    {
        CreateItem<ItemSmallConsumableSubcontroller>().Init(prizeConsumable.Consumable, prizeConsumable.Amount, false);
        groupGO.SetActive(boostersOrConsumables);
    }

    public void ShowWildCard(WildCardType type)
    {
        CreateItem<ItemSmallWildCardSubcontroller>().Init(type, 1);
    }

    public void ShowCoupon(PrizeCoupon prizeCoupon)
    {
        CreateItem<ItemSmallCouponSubcontroller>().Init(prizeCoupon);
    }

    /// <summary>
    /// With showPrice the blueprint's sale price is shown; with checkBooster the rank is the change
    /// it brings to the player's car rather than the stock car's rank.
    /// </summary>
    public void ShowBlueprint(UpgradeBlueprint blueprint, bool showPrice, bool checkBooster)
    {
        var card = CreateItem<ItemSmallBlueprintSubcontroller>();
        card.AbsoluteValues = !checkBooster;
        card.Init(blueprint);
        card.SwitchCleanView(true, false);
        if (showPrice)
        {
            priceGO.SetActive(true);
            priceLabel.text = Upgrade.GetBlueprintSalePrice(settings.Cars[blueprint.CarId], blueprint).Amount.ToString("N0");
        }
    }

    public void ShowImprover(UpgradeBlueprintImprover improver)
    {
        CreateItem<ItemSmallImproverSubcontroller>().Init(improver, false);
    }

    public void ShowCarBooster(PrizeCarBooster prizeCarBooster, int amount, bool boostersOrConsumables)
    {
        CreateItem<ItemSmallCarBoosterSubcontroller>().Init(prizeCarBooster.CarBooster, amount, false);
        groupGO.SetActive(boostersOrConsumables);
    }

    public void ShowCar(PrizeCar prizeCar)
    {
        carGO.SetActive(true);
        carNameLabel.text = settings.Cars[prizeCar.CarId].ModelName;
        carRankLabel.text = prizeCar.PotentialRank.ToString();
    }

    private T CreateItem<T>() where T : AbstractItemSubcontroller
    {
        itemParentGO.SetActive(true);
        return AbstractItemSubcontroller.Create<T>(itemParentGO, false);
    }
}
