/*
 * Fills the shop's detail panel for one stock car or custom build. This covers the brand header,
 * power, weight and grip bars, drive type, engine, acceleration and quarter-mile times, lock and
 * designer messages, and the purchase buttons with current and struck-through prices. Awake hides
 * every child until the first Init. Init fills the whole panel and ends with SetPricesAndButtons,
 * which UpdatePrices can also call on its own to refresh only prices, buttons and messages. Stats
 * come from BasicStats.Calc, which uses the entry's shop stats when present and the base car
 * values otherwise.
 */
using System;
using EVTELIX;
using CustomBuildOrStock = EVTELIX.Cars.CustomBuildOrStock;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ShopCarInfo : MonoBehaviour {

	[Header("header")]
	[SerializeField] Image brandImage;
	[SerializeField] Text brandName;
	[SerializeField] Text carModel;

	[Header("stats bars")]
	[SerializeField] Image powerBar;
	[SerializeField] Text powerTxt;
	[SerializeField] Image weightBar;
	[SerializeField] Text weightTxt;
	[SerializeField] Image gripBar;
	[SerializeField] Text gripTxt;

	[Header("other stats")]
	[SerializeField] GameObject powerRatingGO;
	[SerializeField] Text powerRatingTxt;
	[SerializeField] Image driveType;
	[SerializeField] Text driveTypeText;
	[SerializeField] Text engine;
	[SerializeField] Image time100kmsImg;
	[SerializeField] Text time100kmsTxt;
	[SerializeField] Text fastestQuarterMileTxt;
	[SerializeField] RectTransform carInfoBlockIconsParent;

	[Header("messages")]
	[SerializeField] Text lockedMsg;

	[SerializeField] Text customBuildMsg;
	[SerializeField] GameObject tuningAtelierGO;
	[SerializeField] Text tuningAtelierMsg;
	[SerializeField] Image tuningAtelierLogo;

	[Header("buy buttons & prices badges")]
	[SerializeField] GameObject buyButtonsRoot;

	[SerializeField] GameObject softRoot;
	[SerializeField] GameObject hardRoot;
	[SerializeField] Text oldSoftPrice;
	[SerializeField] Text softPrice;
	[SerializeField] Text oldHardPrice;
	[SerializeField] Text hardPrice;
	[SerializeField] GameObject disabledSoft;
	[SerializeField] GameObject disabledHard;

	[SerializeField] Button openCratesShop;

	[SerializeField] Button likeUnlockBtn;

	#region deps
	[Inject] private Settings settings;
    [Inject] private UIAssetManager uiAssets;
	[Inject] private PriceManager priceManager;
	[Inject] private CarAssetManager carAssets;
	[Inject] private CarPurchaseManager carPurchaseManager;
	#endregion

	private static Action<GameObject> ctn;

	private void Awake() {
		DependencyInjector.Inject(this);

		foreach (Transform child in transform) {
			child.gameObject.SetActive(false);
		}
	}

	public void UpdatePrices(CustomBuildOrStock shopData) {
		SetPricesAndButtons(shopData);
	}

	/// <summary>
	/// The loop stops at the first child that is already active. Only the first call after Awake,
	/// when every child is hidden, turns the children on; later calls leave their visibility as it
	/// is.
	/// </summary>
	public void Init(CustomBuildOrStock shopData) {

		foreach (Transform child in transform) {
			if (child.gameObject.activeSelf)
				break;
			child.gameObject.SetActive(true);
		}

		brandImage.sprite = carAssets.GetBrandLogoFromAtlas(shopData.Car.BrandName);
		brandName.text = shopData.Car.BrandName;
		carModel.text = shopData.Car.ShortModelName;
		carModel.color = settings.Config.GetCarNameColor(shopData.Car);

		var stats = BasicStats.Calc(shopData, settings.Cars.AttributesMax);

		powerBar.fillAmount = stats.Power01;
		weightBar.fillAmount = stats.Weight01;
		gripBar.fillAmount = stats.Grip01;

		powerTxt.text = stats.PowerTxt;
		weightTxt.text = stats.WeightTxt;
		gripTxt.text = stats.GripTxt;

		// 4WD is shown with the AWD sprite and label. The label is the last three characters of
		// the enum name, so GEAR_AWD gives "AWD".
		GearType gear = shopData.Car.Details.GearType;
		if (gear == GearType.GEAR_4WD)
		{
			gear = GearType.GEAR_AWD;
		}

		driveType.sprite = uiAssets.LoadSpriteFromAtlas(gear.ToString());
		string driveTypeStr = gear.ToString();
		driveTypeText.text = driveTypeStr.Substring(driveTypeStr.Length - 3);

		engine.text = shopData.Car.Engine;


		CarShopStats stats2 = shopData.ShopStats;

		// Without shop stats both time texts are blanked, but the icon is still set. The icon uses
		// the 100 km/h or 60 mph sprite depending on the unit setting.
		if (stats2 != null) {
			var time100kms = stats2.Time60mphInMillis.FromFixedFloat();
			time100kmsTxt.text = time100kms.ToString("0.00") + " " + "labelSEC".Localize();

			var fastestQMile = stats2.Time14mileInMillis.FromFixedFloat();
			fastestQuarterMileTxt.text = fastestQMile.ToString("0.0") + " " + "labelSEC".Localize();
		} else {
			time100kmsTxt.text = string.Empty;
			fastestQuarterMileTxt.text = string.Empty;
		}

		time100kmsImg.sprite = uiAssets.LoadSpriteFromAtlas(Options.IsMetric ? "100kmh" : "60mph");

		SetPricesAndButtons(shopData);

		// The rating block is hidden when the rating is zero or less.
		powerRatingGO.SetActive(shopData.Car.PowerRating > 0);
		powerRatingTxt.text = shopData.Car.PowerRating.ToString("0");

		// we rebuild only block of icons - no unnecessary recalculations in all upper layout block
		LayoutRebuilder.MarkLayoutForRebuild(carInfoBlockIconsParent);
	}

	/// <summary>
	/// Every button root is hidden first, so the early return for a like-locked car leaves only the
	/// like button visible. The soft root is hidden when the entry is premium-only or its cash
	/// amount is zero or less. The hard root needs a positive premium amount. Both roots are hidden
	/// when the car is out of stock, and the crates shop button shows instead. An old price shows
	/// only when a discount exists with a positive amount in that currency. Each disabled overlay
	/// follows IsPurchasable for its own currency.
	/// </summary>
	void SetPricesAndButtons(CustomBuildOrStock shopData) {

		var buttons = new GameObject[] {
			softRoot,
			hardRoot,
			openCratesShop.gameObject,
			likeUnlockBtn.gameObject
		};

		// disable all related game objects here
		buttons.ForEach(b => { b.SetActive(false); });

		var car = shopData.Car;
		var outOfStock = settings.Config.IsOutOfStock(shopData);
		SetMessages(shopData, outOfStock);
		if (LockedByLike(shopData))
			return;

		var bothCurrencies = priceManager.GetCurrentPrice(shopData, PriceCurrency.Both);
		var softOnly = shopData.PremiumOnly || bothCurrencies.Amount <= 0;

		softPrice	.ShowSingleCurrency(bothCurrencies, CurrencyType.CASH);
		hardPrice	.ShowSingleCurrency(bothCurrencies, CurrencyType.GOLD);

		var discountPrice = priceManager.GetDiscountPrice(shopData);
		var defaultPrice = priceManager.GetDefaultPrice(shopData);
		oldSoftPrice.gameObject.SetActive(discountPrice != null && discountPrice.Amount > 0);
		oldHardPrice.gameObject.SetActive(discountPrice != null && discountPrice.PremiumAmount > 0);

		oldSoftPrice.ShowSingleCurrency(defaultPrice, CurrencyType.CASH);
		oldHardPrice.ShowSingleCurrency(defaultPrice, CurrencyType.GOLD);

		softRoot.SetActive(!softOnly && !outOfStock);
		hardRoot.SetActive(bothCurrencies.PremiumAmount > 0 && !outOfStock);

		disabledSoft.SetActive(!carPurchaseManager.IsPurchasable(car, false));
		disabledHard.SetActive(!carPurchaseManager.IsPurchasable(car, true));

		openCratesShop.gameObject.SetActive(outOfStock);

		likeUnlockBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the like button and returns true only for the car whose id equals
	/// CrossSessionData.RocketbunnyCarId while its unlock flag in the profile is unset. It also
	/// requires that the car could be bought with either currency and is in stock.
	/// </summary>
	private bool LockedByLike(CustomBuildOrStock shopData) {
		// Fix for #24129 - car list maked with "0" appears when we go to carSell after achievement level -5.
		bool purchasable = carPurchaseManager.IsPurchasable(shopData.Car, false) || carPurchaseManager.IsPurchasable(shopData.Car, true);
		purchasable &= !settings.Config.IsOutOfStock(shopData);
		if (purchasable && shopData.Car.Id == CrossSessionData.RocketbunnyCarId && !settings.Profile.CrossSessionData.CarRocketbunnyBRZUnlocked) {
			likeUnlockBtn.gameObject.SetActive(true);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Picks the text for lockedMsg with out of stock first, then limited stock, then achievement
	/// level. A car that IsPurchasable rejects gets the achievement message only when the unlock
	/// table lists a level above the player's; otherwise it is treated as purchasable here.
	/// Race-tier cars use a different label, and the required level is passed to Localize.
	/// </summary>
	private void SetMessages(CustomBuildOrStock car, bool outOfStock) {
		var msg = string.Empty;
		bool isLimited = settings.Config.IsInStockMarked(car.Car);

		bool purchasable = carPurchaseManager.IsPurchasable(car.Car);

		if (!purchasable) {
			// so there is a lock on it as well - we should add achievement lock message
			var levels = settings.Config.CarsUnlocksByAchievementLevels(settings.Profile.AchievementLevelVersion);
			if (levels.ContainsKey(car.Car.Id) && (levels[car.Car.Id] > settings.Profile.AchievementLevel)) {
				msg = car.Car.Tier != Tier.RACE ? "labelCarNeedAL" : "labelAchlevelBuyForCredits";
				msg = msg.Localize(levels[car.Car.Id]);
			}else {
				purchasable = true;
			}
        }

        lockedMsg.gameObject.SetActive(!purchasable || isLimited || outOfStock);

	
        // those two have precedence over achievement info
        if (outOfStock) {
			msg = "labelCarDealerRareCarsTip".Localize();
        } else if (isLimited) {
        	// precedence over ach level message
        	msg = "labelDescrRareCarsIn".Localize();
        }

        lockedMsg.text = msg;

		var tuningAtelier = car.Car.TuningAtelier;
		bool madeByTuningAtelier = tuningAtelier.HasValue;
		// The label key joins "labelDesignedBy" with the atelier enum name. The logo is hidden for
		// out-of-stock or limited cars, and the whole atelier block shows only for atelier cars.
		if (madeByTuningAtelier) {
			TuningAtelier ca = (TuningAtelier)tuningAtelier;
			tuningAtelierMsg.text = ("labelDesignedBy" + ca).Localize();
			tuningAtelierLogo.sprite = carAssets.GetTuningAtelierLogoFromAtlas(ca);
			tuningAtelierLogo.gameObject.SetActive(!outOfStock && !isLimited);
		}
		tuningAtelierGO.SetActive(madeByTuningAtelier);

		// The designer message for a custom build shows only when the car has no tuning atelier.
		// The final line makes lockedMsg visible for stock entries and hidden for custom builds.
		bool isCustomBuild = car.CustomBuild != null;
		customBuildMsg.gameObject.SetActive(isCustomBuild && !madeByTuningAtelier);
		if (isCustomBuild) {
			customBuildMsg.text = "labelDesignedBy".Localize(car.CustomBuild.Name);
		}

		lockedMsg.gameObject.SetActive(! isCustomBuild);
	}

	/// <summary>
	/// Holds the three stat bar fill values, each clamped to 0..1, and their display texts with
	/// unit suffix.
	/// </summary>
	public struct BasicStats {
		public float Power01;
		public string PowerTxt;
		public float Weight01;
		public string WeightTxt;
		public float Grip01;
		public string GripTxt;

		/// <summary>
		/// Fixed-point shop stats are converted with FromFixedFloat first. Each value then becomes
		/// a MeasurementUnit and is divided by the configured maximum, comparing the metric fields,
		/// so the bar does not depend on the display units. For example, power 300 against a
		/// maximum of 600 fills 0.5, and anything above the maximum fills 1.
		/// </summary>
		public static BasicStats Calc(CustomBuildOrStock shopData, EVTELIX.Upgrades.UpgradeResult attributesMax) {
			var ret = new BasicStats();

			var car = shopData.Car;
			CarShopStats stats = shopData.ShopStats;

			float power = stats != null ? stats.Power.FromFixedFloat() : car.Power;
			var attr = UpgradeAttribute.POWER;
			MeasurementUnit powerMU = MeasurementUnit.ToMU(attr, power);
			MeasurementUnit powerMax = MeasurementUnit.ToMU(attr, attributesMax.Power);
			ret.Power01 = Mathf.Clamp01(powerMU.metric / powerMax.metric);
			ret.PowerTxt = powerMU.ToString() + powerMU.Suffix;

			float weight = stats != null ? stats.Weight.FromFixedFloat() : car.Weight;
			attr = UpgradeAttribute.WEIGHT;
			MeasurementUnit weightMU = MeasurementUnit.ToMU(attr, weight);
			MeasurementUnit weightMax = MeasurementUnit.ToMU(attr, attributesMax.Weight);
			ret.Weight01 = Mathf.Clamp01(weightMU.metric / weightMax.metric);
			ret.WeightTxt = weightMU.ToString() + weightMU.Suffix;

			float grip = stats != null ? stats.Grip.FromFixedFloat() : car.Grip;
			attr = UpgradeAttribute.GRIP;
			MeasurementUnit gripMU = MeasurementUnit.ToMU(attr, grip);
			MeasurementUnit gripMax = MeasurementUnit.ToMU(attr, attributesMax.Grip);
			ret.Grip01 = Mathf.Clamp01(gripMU.metric / gripMax.metric);
			ret.GripTxt = gripMU.ToString() + gripMU.Suffix;

			return ret;
		}
	}
}
