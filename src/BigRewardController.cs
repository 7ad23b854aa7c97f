/*
 * Shows one reward on a large panel. AbstractRewardController.SetAward routes the prize here, and
 * each override turns on one of three sections and fills it: the car section, the section for
 * blueprints, wild cards and consumables, or the section for gold, credits and chests. Sections
 * are only ever switched on here, never off, so the object is expected to show a single reward.
 * AnimateAwardState then plays the presentation or claim animation on the Planimator.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.PrizeViewWrappers;

public class BigRewardController : AbstractRewardController
{   
    /// <summary>
    /// The enum names are passed to Planimator as strings, so renaming a value changes which
    /// animation gets played.
    /// </summary>
    public enum RewardState{IDLE = 1, PRESENTATION = 2, CLAIM = 3};

    [SerializeField]
    private Planimator planimator;
    [SerializeField] 
    private GameObject rewardCarGo;
    [SerializeField] 
    private GameObject rewardBpWildConsumGo;
    [SerializeField] 
    private GameObject rewardGoldCreditChestGo;
    
    [SerializeField]
    protected GameObject carInfo;
    [SerializeField]
    protected RawImage carImage;
    [SerializeField]
    protected Image carClassImage;
    [SerializeField]
    protected Text carRating;
    [SerializeField]
    protected Text carModel;
    [SerializeField]
    protected Text carBrand;
    
    [SerializeField]
    protected Image stuffImage;
    [SerializeField]
    protected Text stuffName;
    [SerializeField]
    protected Text stuffCount;
   
    [SerializeField]
    protected Image prizeImage;
    [SerializeField]
    protected Text prizeDesc;
    [SerializeField]
    protected Text prizeCount;

    /// <summary>
    /// Injection must happen before SetAward, because the overrides read settings and the asset
    /// managers.
    /// </summary>
    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    /// <summary>
    /// On an inactive object nothing plays, and onFinished is never invoked.
    /// </summary>
    public void AnimateAwardState(RewardState state, Action onFinished = null)
    {
        if(gameObject.activeSelf)
        {
            planimator.Play(state.ToString(), onFinished);
        }
    }

    /// <summary>
    /// Shared filler for the inventory-style section. nameLabel is a localization key, and the
    /// count label is shown only for amounts above one.
    /// </summary>
    private void SetInventoryItemsReward(Sprite icon, string nameLabel, int count)
    {
        // A missing sprite leaves the section switched off, so that reward shows nothing.
        if(icon == null) { return; }

        rewardBpWildConsumGo.SetActive(true);
        stuffImage.sprite = icon;
    
        // For example, count 3 shows "x3", while count 1 hides the label.
        var showCount = count > 1;
        stuffCount.gameObject.SetActive(showCount);
        if(showCount)
        {
            stuffCount.text = "x" + count.ToString("0");
        }

        stuffName.text = nameLabel.Localize();
    }

    protected override void SetFunds(PrizeFunds funds)
    {
        rewardGoldCreditChestGo.SetActive(true);
        prizeDesc.supportRichText = true;
        prizeCount.ShowSingleCurrency(funds.amount, CurrencyType.CASH);
        prizeImage.sprite = SpriteManager.GetFundIcon();
    }

    protected override void SetPremiumFunds(PrizePremiumFunds premiumFunds)
    { 
        rewardGoldCreditChestGo.SetActive(true);
        prizeDesc.supportRichText = true;
       	prizeCount.ShowSingleCurrency(premiumFunds.amount, CurrencyType.GOLD);
        prizeImage.sprite = SpriteManager.GetPremiumFundIcon();
    }

    protected override void SetSeasonPoint(SeasonPoint seasonPoint)
    {
        rewardGoldCreditChestGo.SetActive(true);
        prizeDesc.supportRichText = true;
        prizeCount.text = "ª" + seasonPoint.amount;
        prizeImage.sprite = SpriteManager.GetSeasonPointIcon();
    }

    protected override void SetCar(PrizeCar prizeCar)
    {
        rewardCarGo.SetActive(true);

        // Cars are looked up in settings by the prize's CarId.
        var car = settings.Cars[prizeCar.CarId];

        carImage.texture = carAssetManager.GetCarThumbnail(car);
        carInfo.SetActive(true);
        carClassImage.gameObject.SetActive(true);
        // The rating label is filled only for a positive potential rank and hidden otherwise.
        if(prizeCar.PotentialRank > 0)
        {
            carRating.text = "^" + prizeCar.PotentialRank.ToString("0");
        }
        else
        {
            carRating.gameObject.SetActive(false);
        }
        carModel.text = car.ModelName;
        carBrand.text = car.BrandName;

        carClassImage.sprite = uiAssetManager.LoadSpriteFromAtlas(car.CarClassTier.GetIconName(), "Main");
    }

    /// <summary>
    /// A random car shows a cloaked thumbnail, with the info block and class icon hidden because
    /// the car is not known yet.
    /// </summary>
    protected override void SetRandomCar(PrizeRandomCar randomCar)
    {
        rewardCarGo.SetActive(true);

        carImage.texture = carAssetManager.GetRandomCloakedCarThumbnail();
        carInfo.SetActive(false);
        carClassImage.gameObject.SetActive(false);
    }

    protected override void SetConsumable(PrizeConsumable consumable)
    {
        // Grouped consumables use one big group icon and a generic title. Single ones use their
        // own icon, and the key is built from the enum value's name after "Consumable_".
        if(consumable.isGrouped)
        {
            SetInventoryItemsReward(SpriteManager.GetConsumableGroupBig(), "labelConsumablesItemsGroupTitle", consumable.Amount);
        }
        else
        {
            SetInventoryItemsReward(SpriteManager.GetConsumableIcon(consumable.Consumable), 
            "Consumable_" + consumable.Consumable, consumable.Amount);
        }
    }

    protected override void SetWildCard(WildCard wildCard)
    {
        SetInventoryItemsReward(SpriteManager.GetWildCardSprite(wildCard.Type), "labelWildCard", wildCard.amount);
    }

    protected override void SetCoupon(PrizeCoupon coupon)
    {
        SetInventoryItemsReward(SpriteManager.GetCouponSprite(), "labelCoupon", coupon.Amount);
    }

    protected override void SetUpgradeBlueprint(UpgradeBlueprint blueprint)
    {
        // Uses the Thrift isset flag: a blueprint tied to a car spawns a small inventory tile
        // under this RectTransform instead of filling the inventory section.
        if(blueprint.__isset.carId)
        {
            InventoryItemTile.SpawnSmall(new InventoryItem{UpgradeBlueprint = blueprint}, GetComponent<RectTransform>());
        }
        else
        {
            SetInventoryItemsReward(SpriteManager.GetBlueprintUpgradeIcon(blueprint),
             "labelBlueprintsItemsGroupTitle", 1);
        }
    }

    protected override void SetBlueprintImprover(UpgradeBlueprintImprover blueprintImprover)
    {
        var type = blueprintImprover.Type;
        // Improver types whose integer value is below 2 get the upgrader name, and all others get
        // the modifier name. The string passed on is already localized.
        var improverName = (int) type < 2 ? "labelNewMechanicUpgraderName".Localize() : "labelNewMechanicModifierName".Localize();
        SetInventoryItemsReward(SpriteManager.GetImpoverSprite(type), improverName, 1);
    }

    protected override void SetCarBooster(PrizeCarBooster carBooster)
    {
        SetInventoryItemsReward(SpriteManager.GetBoosterIcon(carBooster.CarBooster), GetCarBoosterLabel(carBooster), carBooster.Amount);
    }

    protected override void SetVipPoints(PrizeVipPoints vipPoints)
    {
        stuffImage.sprite = uiAssetManager.LoadSpriteFromAtlas("VIP_big", "Main");
        stuffName.text = string.Empty;
        stuffCount.text = vipPoints.amount.ToString();
    }

    protected override void SetVipStatusHours(PrizeVipStatusHours vipStatusHours)
    {
         // The hour count is passed as an argument to the localized timer format.
         rewardBpWildConsumGo.SetActive(true);
        stuffImage.sprite = uiAssetManager.LoadSpriteFromAtlas("VIP_big", "Main");
        stuffName.text = "labelVipStatusPrize".Localize();
        stuffCount.text = "labelTimerHours".Localize(vipStatusHours.amount);
    }

    protected override void SetCarClassTier(PrizeCarClassTier prize)
    {
        rewardGoldCreditChestGo.SetActive(true);
        prizeImage.sprite = uiAssetManager.LoadSpriteFromAtlas(prize.CarClassTier.GetIconName(), "Main");
        prizeCount.text = "labelClassLicense".Localize();
    }

    protected override void SetPrizeBox(PrizePrizeBox prizeBox)
    {
        rewardGoldCreditChestGo.SetActive(true);

        // The box label comes back already localized and goes straight into the description.
        var locKey = prizeBoxManager.GetPrizeBoxLabelLocalized(prizeBox.Type);

        prizeImage.sprite = SpriteManager.GetChestIcon(prizeBox.Type);
        // As with inventory items, the amount label shows only for more than one box, for example
        // "x2".
        var showCount = prizeBox.amount > 1;
        prizeCount.gameObject.SetActive(showCount);
        if(showCount)
        {
            prizeCount.text = "x" + prizeBox.amount;
        }
        prizeDesc.text = locKey;
    }

    protected override void SetRealPrize()
    {

    }
}
