/*
 * Shows the pending career offer: the offered car, its in-app price beside a computed pre-discount
 * price, an optional expiry timer and the bonus rewards, and buys it through the in-app purchase
 * manager. Init must run before the buy button is used, because it loads careerOffer and
 * rewardsWithoutCar for OnBuyOffer. With no offer car, the screen closes as soon as it is shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

public class CareerOfferScreen : PlanimatedScreen
{
	[Inject]
	PriceManager priceManager;
	[Inject]
	SpriteManager spriteManager;
	[Inject]
	ProductManager productManager;
	[Inject]
	CarShopManager carShopManager;
	[Inject]
	RewardsManager rewardsManager;
	[Inject]
	InAppPurchaseManager inAppPurchaseManager;

	[SerializeField]
	private Button buyOffer;

	[Header("Timer")]
	[SerializeField]
	private Timer timer;
	[SerializeField]
	private GameObject timerGO;

	[Header("Car")]
	[SerializeField]
	private Image carImage;
	[SerializeField]
	private Text carBrand;
	[SerializeField]
	private Text carModel;

	[Header("Bonus")]
	[SerializeField]
	private RectTransform bonusRoot;
	[SerializeField]
	private RectTransform bonusSeparator;

	[Header("Prices")]
	[SerializeField]
	private Text oldPrice;
	[SerializeField]
	private Text nowPrice;

	private bool confirmShown;

	private ProductManager.CareerOffer careerOffer;
	private List<RewardPrize> rewardsWithoutCar;

	protected override void Awake()
	{
		base.Awake();

		buyOffer.onClick.AddListener(OnBuyOffer);
	}

	protected override void OnShow()
	{
		if (productManager != null && careerOffer != null)
		{
			productManager.CareerOfferShown(careerOffer.Offer);
		}
	}

	public void Init()
	{
		careerOffer = productManager.GetPendingCareerOffer();
		Car offerCar = productManager.GetCareerOfferCar();

		if (offerCar == null)
		{
			OnShown += CloseScreen;
			return;
		}

		carImage.sprite = spriteManager.GetCareerOfferCar(offerCar);
		carImage.preserveAspect = true;
		carBrand.text = ("brand_" + offerCar.BrandId).Localize();
		carModel.text = offerCar.ShortModelName;

		nowPrice.text = careerOffer.InApp.Price;
		// PrizeDiscountPercent is divided by 1000 to get a percent; 25000 gives 25, so mul is 100
		// / 75 and a localized price of 7.5 shows an old price of 10.
		float discount = careerOffer.InApp.Product.PrizeDiscountPercent / 1000f;
		float mul = 100 / (100 - discount);
		float realPrice = mul * (float) careerOffer.InApp.LocalizedPrice;
		oldPrice.text = priceManager.FormatRealPrice(realPrice);

		// A zero expiration time means no timer; otherwise the timer is given CloseScreen to call.
		if (careerOffer.Offer.ExpirationTime != 0)
		{
			timer.Init(careerOffer.Offer.ExpirationTime, CloseScreen);
		}
		else
		{
			timerGO.SetActive(false);
		}

		rewardsWithoutCar = rewardsManager.ToCareerOfferBonusReward(careerOffer);
		for (int i = 0; i < rewardsWithoutCar.Count; ++i)
		{
			rewardsManager.SpawnReward<MiniRewardController>(rewardsWithoutCar[i], bonusRoot);

			// Separators go only between rewards, so 3 rewards get 2 copies of the bonusSeparator
			// template.
			if (i != rewardsWithoutCar.Count - 1)
			{
				Instantiate(bonusSeparator, bonusRoot).gameObject.SetActive(true);
			}
		}
	}

	private void OnBuyOffer()
	{
		if (productManager == null)
		{
			return;
		}

		Car offerCar = productManager.GetCareerOfferCar();

		// In the purchase callback, the bought car is looked up by its stock id and made current.
		// The bonus list, minus its first VIP points entry, is then passed to the car shop
		// manager.
		inAppPurchaseManager.Purchase(PurchaseSource.CareerOffer, careerOffer.InApp, delegate {
			PlayerCar currentCar = settings.Profile.PlayerCars.GetCarByStockId(offerCar.Id);
			settings.Profile.PlayerCars.CurrentCar = currentCar;

			List<RewardPrize> rewardsWithoutConsumables = rewardsWithoutCar.ToList();
			RewardPrize vipRewardPoint = rewardsWithoutConsumables.FirstOrDefault(r => r.PrizeItem is EVTELIX.PrizeViewWrappers.PrizeVipPoints);

			if (vipRewardPoint != null)
			{
				rewardsWithoutConsumables.Remove(vipRewardPoint);
			}

			carShopManager.OnCarOfferPurchased(rewardsWithoutConsumables);
		});
	}
}
