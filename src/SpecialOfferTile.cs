/*
 * Rotates a lobby banner through kinds of special offer every four seconds, showing the next kind
 * whose data is available and sending a tap to the matching screen. Init must run first: it
 * injects the managers, hides every section and calls UpdateData, which rebuilds the blueprint,
 * new-car and double-first-purchase data that the Show methods read. NextBanner walks the offer
 * enum, and SetOfferTile records the kind it shows in offerType for OnEnabledTileClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferTile : MonoBehaviour
{
	[Inject]
	private UIManager uiManager;
	[Inject]
	private ShopFilter shopFilter;
	[Inject]
	private EVTELIX.Settings settings;
	[Inject]
	private CarAssetManager assetManager;
	[Inject]
	private UIAssetManager uiAssetManager;
	[Inject]
	private TickersManager tickersManager;
	[Inject]
	private VideoOffersManager videoOffersManager;
	[Inject]
	private PriceManager priceManager;
	[Inject]
	private InAppPurchaseManager inAppPurchaseManager;
	[Inject]
	private SpriteManager spriteManager;
	[Inject]
	private ProductManager productManager;

	/// <summary>
	/// One past the index of the blueprint or new car on screen, so the click handler reads index
	/// counter - 1; zero means the rotation is not stepping through either list.
	/// </summary>
	private int bpCounter;
	private int carCounter;

	private float changeTime;
	private const float CHANGE_TIME_MAX = 4.0f;

	private readonly List<EVTELIX.Cars.Car> newCars = new List<EVTELIX.Cars.Car>();
	private LobbySpecialOfferTile tile;
	private GameObject previousTileSection = null;

	/// <summary>
	/// offerType is the kind on screen and drives taps; checkOfferType is the kind NextBanner is
	/// trying, and it runs ahead while kinds are skipped.
	/// </summary>
	private LobbyPageSpecialOfferType offerType;
	private LobbyPageSpecialOfferType checkOfferType;

	private List<EVTELIX.Network.Thrift.Model.SpecialOffer> bpOffers;

	private Action onClickSubscription;

	private UIManager.InputLock inputLock;

	private bool hasX2FirstPurchaseOffer;
	private bool shouldOpenGoldPageOnX2Offer;

	private int recursionCount;
	private int numberOfOfferTypes;

	protected LobbySpecialOfferTile Tile
	{
		get
		{
			if (tile == null)
			{
				tile = GetComponent<LobbySpecialOfferTile>();
			}
			return tile;
		}
	}

	public void OnEnabledTileClick()
	{
		switch (offerType)
		{
			case LobbyPageSpecialOfferType.Subscription:

				// The default tap opens the subscription product list; OnCheckSubscription may
				// replace this action before firing it.
				onClickSubscription = () =>
				{
					var shopScreen = uiManager.Open<ProductListPopupScreen>();
					shopScreen.gameObject.AddComponent<ProductListSubscriptions>().Init(shopScreen);
				};

				var currentSubscription = settings.Profile.GetActiveSubscription(settings.CurrentServerTimestamp);
				OnCheckSubscription(currentSubscription);

				break;
			case LobbyPageSpecialOfferType.Blueprint:
				var blueprintScreen = uiManager.Open<OfferBlueprintController>();
				blueprintScreen.blueprintOffer = bpOffers[bpCounter - 1];
				break;
			case LobbyPageSpecialOfferType.Car:
				shopFilter.Reset();
				shopFilter.SetModelIdsFilter(new int[] { newCars[carCounter - 1].Id });
				uiManager.LoadScene(SceneName.Shop);
				break;
			case LobbyPageSpecialOfferType.PremiumShop:
				var screen = uiManager.GetScreen<PremiumScreen>();
				if (screen == null)
				{
					screen = uiManager.Open<PremiumScreen>();
				}
				if (screen.Shown)
				{
					screen.GoToPage(0);
				}
				break;
			case LobbyPageSpecialOfferType.UnityAd:
				videoOffersManager.Activate(EVTELIX.Network.Thrift.Model.VideoOfferType.FREE_GOLD, response =>
				{
					tickersManager.ShowMessage(response.__isset.award ? "labelAdvCommonTicker" : "labelUnityAdNoVideoTicker");
				});
				break;
			case LobbyPageSpecialOfferType.Car_Discount:
				shopFilter.Reset();
				shopFilter.SetModelIdsFilter(GetDiscountCars());
				uiManager.LoadScene(SceneName.Shop);
				break;
			case LobbyPageSpecialOfferType.FirstPurchaseX2:
				var premiumScreen = uiManager.Open<PremiumScreen>();
				// Page 0 when the most expensive matching product is priced in gold, otherwise
				// page 1; see UpdateFirstPurchaseX2SpecialOffer.
				premiumScreen.SelectPage(shouldOpenGoldPageOnX2Offer ? 0 : 1);
				break;
			case LobbyPageSpecialOfferType.CareerSpecialOffer:
				var offerScreen = uiManager.Open<CareerOfferScreen>();
				offerScreen.Init();
				break;
		}
	}

	public void Init()
	{
		DependencyInjector.Inject(this);

		Tile.newCarGO.SetActive(false);
		Tile.monthlyPassGO.SetActive(false);
		Tile.timedChestGO.SetActive(false);
		Tile.bpOfferGO.SetActive(false);
		Tile.premiumOfferGO.SetActive(false);
		Tile.unityAdGO.SetActive(false);
		Tile.carDicsountGO.SetActive(false);
		Tile.firstPurchaseX2GO.SetActive(false);
		Tile.careerSpecialOfferGO.SetActive(false);
		// Every section is hidden here because SetOfferTile hides only the one section it last
		// showed.
		Tile.OnEnabledTileClick = OnEnabledTileClick;

		UpdateData();
		NextBanner();
	}

	public void UpdateData()
	{
		bpCounter = 0;
		carCounter = 0;
		// Starting at the maximum makes the next Update rotate at once, as soon as any frame time
		// is added.
		changeTime = CHANGE_TIME_MAX;
		numberOfOfferTypes = Enum.GetNames(typeof(LobbyPageSpecialOfferType)).Length;

		if (previousTileSection != null)
		{
			previousTileSection.SetActive(false);
		}
		// NextBanner increments before it checks, so resetting to PremiumShop makes the kind after
		// it in the enum the first one tried.
		checkOfferType = LobbyPageSpecialOfferType.PremiumShop;
		previousTileSection = null;

		var currentTime = settings.CurrentServerTimestamp;
		// Keeps blueprint offers that carry blueprint data, have not expired, and are either
		// active or have no activation time set, newest first.
		bpOffers = settings.Profile.SpecialOffers.Where(offer =>
			offer.Type == EVTELIX.Network.Thrift.Model.OfferType.BLUEPRINT
			&& offer.__isset.blueprintOffer
			&& currentTime < offer.ExpirationTime
			&& (!offer.__isset.activationTime || currentTime >= offer.ActivationTime))
			.OrderByDescending(offer => offer.CreationTime).ToList();

		newCars.Clear();
		foreach (var id in settings.Config.NewCars)
		{
			var car = settings.Cars[id];
			if (CheckIfNewCarRelease(car))
			{
				newCars.Add(car);
			}
		}

		UpdateFirstPurchaseX2SpecialOffer();
	}

	/// <summary>
	/// Collects the car ids from every car-type special offer in the profile, in offer order; the
	/// array is empty when there are none.
	/// </summary>
	private int[] GetDiscountCars()
	{
		var cars = new List<int>();
		foreach (var offer in settings.Profile.SpecialOffers)
		{
			if (offer.Type != EVTELIX.Network.Thrift.Model.OfferType.CAR)
			{
				continue;
			}

			foreach (var entry in offer.CarOffer.Entries)
			{
				cars.Add(entry.CarId);
			}
		}
		return cars.ToArray();
	}

	private void UpdateFirstPurchaseX2SpecialOffer()
	{
		var firstPurchaseOffer = productManager.GetX2FirstPurchaseOffer();
		hasX2FirstPurchaseOffer = firstPurchaseOffer != null;

		if (!hasX2FirstPurchaseOffer)
		{
			return;
		}

		// Keeps the profile's purchasable products whose ids appear in the offer; if none match,
		// the gold-page flag keeps its earlier value even though the offer exists.
		var purchaseProducts = settings.Profile.PurchaseProducts.Products.FindAll(product => firstPurchaseOffer.InAppPurchaseOffer.ProductIds.Contains(product.Id));
		if (purchaseProducts.Count == 0)
		{
			return;
		}

		// Picks the highest dollar price, and on ties the earlier product wins because only a
		// strictly greater price replaces it: for prices 5, 10, 10 the first 10 is chosen.
		var firstPurchaseProduct = purchaseProducts[0];
		foreach (var product in purchaseProducts)
		{
			if (product.PriceInDollars > firstPurchaseProduct.PriceInDollars)
			{
				firstPurchaseProduct = product;
			}
		}

		shouldOpenGoldPageOnX2Offer = firstPurchaseProduct.CurrencyType == EVTELIX.Network.Thrift.Model.CurrencyType.GOLD;
	}

	/// <summary>
	/// A car counts as new only if its asset name is in the release list, whatever
	/// settings.Config.NewCars lists.
	/// </summary>
	private bool CheckIfNewCarRelease(EVTELIX.Cars.Car car)
	{
		var key = car.AdditionalAssetName;
		for (int i = 0; i < AssetsConfig.RELEASE_NEW_CARS.Length; i++)
		{
			if (AssetsConfig.RELEASE_NEW_CARS[i].Equals(key))
			{
				return true;
			}
		}
		return false;
	}

	private void Update()
	{
		changeTime += Time.deltaTime;
		if (changeTime <= CHANGE_TIME_MAX)
		{
			return;
		}

		changeTime = 0.0f;
		// Resetting here gives each rotation a fresh budget of skipped kinds.
		recursionCount = 0;
		NextBanner();
	}

	private bool IsGoingThroughCarsOrBlueprints() {
		return bpCounter > 0 || carCounter > 0;
	}

	private void NextBanner()
	{
		// Each call that cannot show its kind recurses to the next one; the cap of 15 ends the
		// chain when nothing can be shown, leaving the previous section visible.
		++recursionCount;
		if (recursionCount > 15)
		{
			return;
		}

		// While a blueprint or car counter is above zero the kind does not advance, so successive
		// ticks step through that list. With two blueprints: tick one shows index 0 (counter 1),
		// tick two shows index 1 (counter 2), and tick three finds no index 2, resets the counter
		// and moves on.
		if (!IsGoingThroughCarsOrBlueprints()) {
			checkOfferType++;
			// Wrapping uses the number of enum names, so the value returns to PremiumShop once its
			// integer reaches that count.
			if ( (int) checkOfferType >= numberOfOfferTypes) {
				checkOfferType = LobbyPageSpecialOfferType.PremiumShop;
			}
		}

		switch ( checkOfferType )
		{
			case LobbyPageSpecialOfferType.Blueprint:
					if (!ShowBlueprintOffer(bpCounter++))
					{
						bpCounter = 0;
						NextBanner();
					}
				break;
			case LobbyPageSpecialOfferType.Car:
				if (!ShowNewCarOffer(carCounter++))
				{
					carCounter = 0;
					NextBanner();
				}
				break;
			case LobbyPageSpecialOfferType.Car_Discount:
				if (!ShowCarDiscountOffer())
				{
					NextBanner();
				}
				break;
			case LobbyPageSpecialOfferType.CareerSpecialOffer:
				if (!ShowCareerOffer())
				{
					NextBanner();
				}
				break;
			case LobbyPageSpecialOfferType.FirstPurchaseX2:
				if (!ShowFirstPurchaseX2Offer())
				{
					NextBanner();
				}
				break;
			case LobbyPageSpecialOfferType.Subscription:
				if (!ShowSubscriptionTile())
				{
					NextBanner();
				}
				break;
			case LobbyPageSpecialOfferType.UnityAd:
				if (!ShowUnityAdOffer())
				{
					NextBanner();
				}
				break;
			// PremiumShop and any kind without its own case land here.
			default:
				if (!ShowDefaultOfferTile())
				{
					NextBanner();
				} 
				break;
		}
	}

	private bool ShowNewCarOffer(int index)
	{
		var newCar = index >= 0 && index < newCars.Count ? newCars[index] : null;
		if (newCar == null)
		{
			return false;
		}

		SetOfferTile(Tile.newCarGO);
		Tile.carModelName.text = newCar.ShortModelName;
		Tile.backgroundImageCar.sprite = uiAssetManager.LoadSprite("NewCar/" + newCar.AdditionalAssetName);
		Tile.carClassImage.sprite = uiAssetManager.LoadSpriteFromAtlas(newCar.CarClassTier.GetIconName(), "Main");
		return true;
	}

	private bool ShowBlueprintOffer(int index)
	{
		var offer = index >= 0 && index < bpOffers.Count ? bpOffers[index] : null;
		if (offer == null)
		{
			return false;
		}

		SetOfferTile(Tile.bpOfferGO);

		var upgradeBlueprint = offer.BlueprintOffer.UpgradeBlueprint;
		Tile.carBrandIcon.texture = assetManager.GetBrandLogo(settings.Cars[upgradeBlueprint.CarId].BrandName);
		var upgradeItemAssetName = upgradeBlueprint.Category.GetIcon(upgradeBlueprint.Unit, upgradeBlueprint.PlusPoints, upgradeBlueprint.Brand);
		Tile.upgradeItemImage.sprite = uiAssetManager.LoadSprite("Upgrades/" + upgradeItemAssetName);
		// The clamp is written back into the offer's blueprint so the colour index stays inside
		// backgroundColors; the icon lookup above used the value before clamping.
		upgradeBlueprint.PlusPoints = Mathf.Clamp(upgradeBlueprint.PlusPoints, 0, Tile.backgroundColors.Length - 1);
		Tile.blueprintBackGroundImage.color = Tile.backgroundColors[upgradeBlueprint.PlusPoints].ColorBackground;
		Tile.blueprintGridImage.color = Tile.backgroundColors[upgradeBlueprint.PlusPoints].ColorGrid;
		return true;
	}

	private bool ShowUnityAdOffer()
	{
		if (!videoOffersManager.IsSupported() || !videoOffersManager.IsActive(EVTELIX.Network.Thrift.Model.VideoOfferType.FREE_GOLD))
		{
			return false;
		}

		SetOfferTile(Tile.unityAdGO);

		return true;
	}

	private bool ShowCarDiscountOffer()
	{
		if (priceManager.DiscountedCars.Any())
		{
			SetOfferTile(Tile.carDicsountGO);
			return true;
		}

		return false;
	}

	private bool ShowFirstPurchaseX2Offer()
	{
		if (!hasX2FirstPurchaseOffer)
		{
			return false;
		}

		SetOfferTile(Tile.firstPurchaseX2GO);
		return true;
	}

	private bool ShowCareerOffer()
	{
		if (!inAppPurchaseManager.StoreInitialized)
		{
			return false;
		}

		var offer = productManager.GetPendingCareerOffer();
		// This also fails while the career section is already active, so the rotation moves past
		// it instead of showing it again.
		if (offer == null || Tile.careerSpecialOfferGO.activeSelf)
		{
			return false;
		}

		var car = productManager.GetCareerOfferCar();
		var expireTimeInSeconds = offer.Offer.ExpirationTime - settings.CurrentServerTimestamp;
		// An ExpirationTime of 0 means no expiry: the offer passes this check and its timer object
		// is hidden below; otherwise a time already past rejects the offer.
		if (expireTimeInSeconds <= 0 && offer.Offer.ExpirationTime != 0)
		{
			return false;
		}

		Tile.careerSpecialOfferCarImage.sprite = spriteManager.GetCareerOfferCar(car);
		Tile.careerSpecialOfferCarImage.preserveAspect = true;
		if (offer.Offer.ExpirationTime != 0)
		{
			Tile.careerSpecialOfferTimer.Init(offer.Offer.ExpirationTime);
		}
		else
		{
			Tile.careerSpecialOfferTimerGO.SetActive(false);
		}

		SetOfferTile(Tile.careerSpecialOfferGO);
		return true;
	}

	private bool ShowSubscriptionTile()
	{
		if (!inAppPurchaseManager.StoreInitialized || settings.Profile.GetActiveSubscriptionOfType(EVTELIX.Network.Thrift.Model.SubscriptionType.GOLD_PASS) != null)
		{
			return false;
		}

		SetOfferTile(Tile.monthlyPassGO);
		return true;
	}

	private bool ShowDefaultOfferTile()
	{
		// The premium section shows only when nothing is shown yet or it is already the one on
		// screen; otherwise this kind is skipped and the rotation continues.
		if (previousTileSection == null || previousTileSection == Tile.premiumOfferGO)
		{
			SetOfferTile(Tile.premiumOfferGO);
			return true;
		}
		return false;
	}

	private void SetOfferTile(GameObject offerSection)
	{
		if (previousTileSection != null)
		{
			previousTileSection.SetActive(false);
		}
		offerSection.SetActive(true);
		previousTileSection = offerSection;
		this.offerType = checkOfferType;
	}

	/// <summary>
	/// Without a subscription, a store that has only the monthly subscription sends the tap to the
	/// lobby's premium page. With one, only-monthly or a TimeExpire of -1 shows an already-active
	/// ticker. Otherwise the caller's product-list action fires, and if productManager is null
	/// nothing fires.
	/// </summary>
	private void OnCheckSubscription(EVTELIX.Network.Thrift.Model.Subscription currentSubscription)
	{
		if (productManager == null)
		{
			return;
		}

		var isOnlyMonthly = productManager.IsOnlyMonthlySubscriptionPresent();
		if (currentSubscription == null)
		{
			if (isOnlyMonthly)
			{
				onClickSubscription = () =>
				{
					uiManager.GetScreen<LobbyScreen>().GoToPage(LobbyPage.Premium);
				};
			}
		}
		else
		{
			if (isOnlyMonthly || currentSubscription.TimeExpire == -1)
			{
				onClickSubscription = () =>
				{
					tickersManager.ShowLocalizedMessage(LocalizationExtensions.Localize("labelGPAlreadyActiveTicker"));
				};
			}
		}

		  onClickSubscription.Fire();
	}
}
