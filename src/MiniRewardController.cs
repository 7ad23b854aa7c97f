/*
 * Fills a small reward cell (icon, two text lines and an optional rank label) for one prize. Each
 * Set override handles one prize kind. Awake first empties all text and hides the rank label, so
 * any field an override leaves alone stays blank. Cash, gold and season points hide the icon and
 * show only an amount. Item-like prizes go through SetInventoryItemsReward, which sets the icon
 * and an optional count.
 */
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.PrizeViewWrappers;
using UnityEngine;
using UnityEngine.UI;

public class MiniRewardController : AbstractRewardController
{
	[SerializeField] private Image image;
	[SerializeField] private Text moneyOrBrand;
	[SerializeField] private Text countOrModel;
	[SerializeField] private Text cprText;

	private void Awake()
	{
		DependencyInjector.Inject(this);
		moneyOrBrand.text = string.Empty;
		countOrModel.text = string.Empty;
		cprText.text = string.Empty;
		cprText.gameObject.SetActive(false);
	}

	/// <summary>
	/// A null icon leaves the cell as Awake left it. A count is written only above 1: 3 shows "x3",
	/// while 1 leaves the text empty. Blueprints and improvers pass 1, so they never show a count.
	/// </summary>
	private void SetInventoryItemsReward(Sprite icon, int count)
	{
		if (icon == null)
			return;

		image.sprite = icon;
		countOrModel.gameObject.SetActive(true);

		if (count > 1)
		{
			countOrModel.text = "x" + count.ToString("0");
		}
	}

	protected override void SetFunds(PrizeFunds funds)
	{
		image.gameObject.SetActive(false);
		moneyOrBrand.ShowSingleCurrency(funds.amount, CurrencyType.CASH);
	}

	protected override void SetPremiumFunds(PrizePremiumFunds premiumFunds)
	{
		image.gameObject.SetActive(false);
		moneyOrBrand.ShowSingleCurrency(premiumFunds.amount, CurrencyType.GOLD);
	}

	protected override void SetCar(PrizeCar prizeCar)
	{
		Car car = settings.Cars[prizeCar.CarId];
		image.sprite = uiAssetManager.LoadSpriteFromAtlas(car.CarClassTier.GetIconName());
		countOrModel.text = car.ShortModelName;
		moneyOrBrand.text = car.BrandName.ToUpper();
		
		// The rank label shows only when the prize has a potential rank that is set and greater
		// than zero.
		cprText.gameObject.SetActive(prizeCar.__isset.potentialRank && prizeCar.PotentialRank > 0);
		if (cprText.gameObject.activeSelf)
		{
			cprText.text = "^" + prizeCar.PotentialRank;
		}
	}

	protected override void SetRandomCar(PrizeRandomCar randomCar)
	{
		image.sprite = SpriteManager.GetRandomCarSmallIcon();
	}

	protected override void SetConsumable(PrizeConsumable consumable)
	{
		SetInventoryItemsReward(consumable.isGrouped ? SpriteManager.GetConsumableGroupSmall() : SpriteManager.GetConsumableIcon(consumable.Consumable), consumable.Amount);
	}

	protected override void SetWildCard(WildCard wildCard)
	{
		SetInventoryItemsReward(SpriteManager.GetWildCardSprite(wildCard.Type), wildCard.amount);
	}

	protected override void SetCoupon(PrizeCoupon coupon)
	{
		SetInventoryItemsReward(SpriteManager.GetCouponSmallSprite(), coupon.Amount);
	}

	protected override void SetUpgradeBlueprint(UpgradeBlueprint blueprint)
	{
		SetInventoryItemsReward(SpriteManager.GetBlueprintUpgradeIcon(blueprint), 1);
	}

	protected override void SetBlueprintImprover(UpgradeBlueprintImprover blueprintImprover)
	{
		SetInventoryItemsReward(SpriteManager.GetImpoverSprite(blueprintImprover.Type), 1);
	}

	protected override void SetCarBooster(PrizeCarBooster carBooster)
	{
		SetInventoryItemsReward(SpriteManager.GetBoosterIcon(carBooster.CarBooster), carBooster.Amount);
	}

	protected override void SetSeasonPoint(SeasonPoint seasonPoint)
	{
		image.gameObject.SetActive(false);
		moneyOrBrand.text = "ª" + seasonPoint.amount;
	}

	protected override void SetPrizeBox(PrizePrizeBox prizeBox)
	{
		image.sprite = SpriteManager.GetChestSmallIcon(prizeBox.Type);
		// Unlike SetInventoryItemsReward, this always writes the count, including x1.
		countOrModel.text = "x" + prizeBox.amount.ToString();
	}

	protected override void SetVipPoints(PrizeVipPoints vipPoints)
	{
		image.sprite = uiAssetManager.LoadSpriteFromAtlas("Vip_small");
		// In this class, only VIP points change the icon's tint.
		image.color = new Color(0.9764706f, 0.7529412f, 0.16862746f);
		countOrModel.text = vipPoints.amount.ToString();
	}

	protected override void SetVipStatusHours(PrizeVipStatusHours vipStatusHours)
	{
		image.sprite = uiAssetManager.LoadSpriteFromAtlas("Vip_small");
		countOrModel.text = "+ " + "labelTimerHours".Localize(vipStatusHours.amount);
	}

	/// <summary>
	/// Intentionally empty, so this prize kind keeps the blank state from Awake.
	/// </summary>
	protected override void SetCarClassTier(PrizeCarClassTier prize)
	{
	}

	protected override void SetRealPrize()
	{
		image.sprite = SpriteManager.GetRealPrize();
	}
}
