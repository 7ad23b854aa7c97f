/*
 * Handles buying a shop car, from the shop screen's buy buttons to the garage. BuyCar stores the
 * currency, car and calling screen in fields that every later step reads. It then checks in turn
 * that a custom build is still active, that the car is purchasable, whether a career-class warning
 * is needed, and whether the balance covers the price, before the rename screen opens. Confirming
 * a name closes the shop and sends the purchase. On success the new car becomes current, an
 * optional screenshot share and upgrade offer follow, and the garage scene loads. Failures and
 * cancellations go through OnCancel, which shows the shop again or opens a new one.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using Cars = EVTELIX.Cars;

public partial class CarShopManager
{
    [Inject]
    private Settings settings;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private PriceManager priceManager;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private FacebookClient facebookClient;
    [Inject]
    private CarPurchaseManager carPurchaseManager;
    [Inject]
    private CarAssetManager carAssetManager;
    [Inject]
    private EnvironmentManager environmentManager;
    [Inject]
    private ShopFilter shopFilter;

    /// <summary>
    /// Set by BuyCar and read by every later step of the flow, so a second BuyCar before the first
    /// flow ends replaces them.
    /// </summary>
    private Cars.CustomBuildOrStock car;
    private PriceCurrency currency;
    private ScreenController screen;
    private ScreenshotRoot screenshotRoot;
    /// <summary>
    /// Filled only when the purchase response carries an offer; while it is non-null,
    /// OnFacebookPostFinish shows the offer instead of moving on to the garage.
    /// </summary>
    private CarUpgradeOffer carUpgradeOffer;

    private ShopEnvironment Env
    {
        get { return environmentManager.GetGarageEnvironment<ShopEnvironment>(); }
    }

    public void OnCarOfferPurchased(List<RewardPrize> prizes)
    {
        // Loads the garage first and opens the reward popup only once the car there has loaded;
        // the same localized label is passed as both text arguments.
        PlayCarPresentation(delegate
        {
            var rewardScreen = uiManager.Open<RewardPopupScreen>();
            rewardScreen.Init("labelOneTimeOffer".Localize(), "labelOneTimeOffer".Localize(), prizes);
        });
    }

    public void BuyCar(PriceCurrency currency, Cars.CustomBuildOrStock carData, CarShopScreen screen)
    {
        this.currency = currency;
        this.screen = screen;
        car = carData;

        // An expired custom build is checked first and lets the screen refill its list; the other
        // failing checks only show a message or a warning.
        if (!CheckIfCustumBuildActive())
        {
            screen.OnCustomBuildInactive();
            return;
        }

        if (!CheckCanPurchase())
        {
            return;
        }

        // The warning is not final: its buy button calls CheckBalanceAndBuy, so the player can
        // still go on with the purchase.
        if (NeedsOtherCarForCareer())
        {
            ShowIncorrectLicenseWarning();
            return;
        }

        CheckBalanceAndBuy();
    }

    private void CheckBalanceAndBuy()
    {
        if (CheckBalance())
        {
            ShowNameCar();
        }
    }

    private bool CheckIfCustumBuildActive()
    {
        // Stock cars have no custom build and always pass this check.
        if (car.CustomBuild == null || car.CustomBuild.IsActive())
        {
            return true;
        }

        tickersManager.ShowMessage("labelCustomBuildIsOver");
        return false;
    }

    private bool CheckCanPurchase()
    {
        // The second argument is true only when paying in premium currency.
        if (carPurchaseManager.IsPurchasable(car.Car, currency == PriceCurrency.Premium))
        {
            return true;
        }

        string errorMessage;
        var reqLevelsDict = settings.Config.CarsUnlocksByAchievementLevels(settings.Profile.AchievementLevelVersion);
        var lockedByLicense = !settings.Profile.Locks.IsCarUnlocked(car.Car);
        var lockedByAchieve = carPurchaseManager.IsPurchaseForbiddenByAchievementLevel(car.Car);
        // The two lock flags give four cases: license only, achievement only, both (one message
        // built from two reason strings), or neither (unknown reason).
        if (lockedByLicense && !lockedByAchieve)
        {
            errorMessage = "errorLabelItemLockedByLicense".Localize(
                car.Car.Class.Localize(),
                car.Car.Tier.Localize()
            );
        }
        else if (!lockedByLicense && lockedByAchieve)
        {
            errorMessage = "errorLabelItemLockedByAchievement".Localize(
                reqLevelsDict[car.Car.Id].ToString("0")
            );
        }
        else if (lockedByLicense && lockedByAchieve)
        {
            var licenseStr = "errorReasonDriverLicense".Localize(
                car.Car.Class.Localize(),
                car.Car.Tier.Localize()
            );
            var levelStr = "errorReasonAchievementLevel".Localize(
                reqLevelsDict[car.Car.Id].ToString("0")
            );
            errorMessage = "errorLabelCarLocked2Reasons".Localize(licenseStr, levelStr);
        }
        else
        {
            errorMessage = "errorLabelItemLockedUnknownReason".Localize();
        }

        tickersManager.ShowLocalizedMessage(errorMessage);
        return false;
    }

    private bool CheckBalance()
    {
        var price = priceManager.GetCurrentPrice(car, currency);
        if (price.IsEnough(settings.Profile))
        {
            return true;
        }

        // Both popups are given OnPremiumShopOpened; returning false stops the purchase, which has
        // to be started again by the player.
        if (currency == PriceCurrency.Premium)
        {
            var shop = uiManager.Open<NotEnoughPremiumController>();
            shop.OnPremiumOpen += delegate { OnPremiumShopOpened(); };
        }
        else
        {
            var shop = uiManager.Open<NotEnoughFundsController>();
            shop.Init(new Action(OnPremiumShopOpened), null);
        }

        return false;
    }

    /// <summary>
    /// The car shop comes back when the premium shop opened over it is closed.
    /// </summary>
    private void OnPremiumShopOpened()
    {
        var premiumScreen = uiManager.GetScreen<PremiumScreen>();
        if (premiumScreen != null)
        {
            // Removing before adding keeps a single subscription even if this callback runs more
            // than once for the same premium screen.
            premiumScreen.OnClosed -= OnCancel;
            premiumScreen.OnClosed += OnCancel;
        }
    }

    private bool NeedsOtherCarForCareer()
    {
        // The license is cast to the class enum and compared by integer value. For example,
        // license 3 and car class 2 give neither "upper" nor "same", so the result is true
        // whenever the shop filters by current class.
        var carClass = car.Car.CarClassLevel;
        var currPlayerClass = (CarClassLevel) settings.Profile.License;
        var tryBuyUpperClassInLowerClass = (int) carClass > (int) currPlayerClass;
        var carBelongsToCurrentClass = (carClass == currPlayerClass);
        return shopFilter.ShouldFilterByCurrentCarClass() && !tryBuyUpperClassInLowerClass && !carBelongsToCurrentClass;
    }

    private void ShowIncorrectLicenseWarning()
    {
        var licenseClasses = ((CarClassLevel) settings.Profile.License).ToClassTierKeysList();
        // Only the first class and tier pair of the license list names it in the message, as
        // "Class-Tier".
        var firstClass = licenseClasses[0];
        var licenseName = firstClass.CarClass.Localize() + "-" + firstClass.Tier.Localize();
        var message = "labelIncorrectCarClassForCareer".Localize(new object[] {licenseName});

        // The shop is hidden behind the alert; OnCancel shows it again because it is no longer
        // marked as shown.
        if (screen != null && screen.Shown)
        {
            screen.HideScreen();
        }

        uiManager.Alert.Confirm(message,
            "labelBuy", CheckBalanceAndBuy,
            "cancel", OnCancel);
    }

    private void ShowNameCar()
    {
        var renameCarScreen = uiManager.Open<RenameCarController>();
        // SendPurchaseReq receives the chosen name and a share flag from the rename screen.
        renameCarScreen.Init(car.Car.ModelName, true, SendPurchaseReq);
    }

    private void SendPurchaseReq(string newCarName, bool share)
    {
        // The shop is closed and its field set to null before the request, so a failing request
        // goes through OnCancel and opens a new shop screen.
        CloseCarShop();
        carPurchaseManager.PurchaseCar(car, newCarName, currency,
            response => { OnPurchaseSuccess(response, share); },
            OnCancel
        );
    }

    private void OnPurchaseSuccess(PurchaseCarResponse response, bool share)
    {
        CloseCarShop();
        // The bought car is found in the profile by the id in the response and made the current
        // car.
        settings.Profile.PlayerCars.CurrentCar = settings.Profile.PlayerCars[response.PlayerCarId];

        // Thrift's isset flag tells whether the optional offer field was sent.
        if (response.__isset.carUpgradeOffer)
        {
            carUpgradeOffer = response.CarUpgradeOffer;
        }

        if (!share)
        {
            OnFacebookPostFinish();
            return;
        }

        // The share path takes an overview screenshot, shares it, turns the free camera back on
        // and then continues the same way as the no-share path.
        screenshotRoot = Env.SpawnScreenshot();
        screenshotRoot.MakeOverviewShot(car.Car, delegate(byte[] screenshot)
        {
            screenshotRoot.ShareSreenShot(screenshot);
            Env.EnableFreeCamera(true);
            OnFacebookPostFinish();
        });
    }

    private void ShowOffer()
    {
        // Used both when the offer is declined and after buying it; clearing the offer makes the
        // next OnFacebookPostFinish go on to the garage.
        Action callback = delegate
        {
            carUpgradeOffer = null;
            OnFacebookPostFinish();
        };

        var currentCar = settings.Profile.PlayerCars.CurrentCar;
        var stockCar = currentCar.StockCar;
        var screen = uiManager.Open<OfferCarController>();
        screen.Init(stockCar, carUpgradeOffer, callback,
            delegate { carPurchaseManager.PurchaseCarOffer(settings.Profile, currentCar, carUpgradeOffer, callback); });
    }

    private void OnFacebookPostFinish()
    {
        if (screenshotRoot != null)
        {
            UnityEngine.Object.Destroy(screenshotRoot);
        }

        if (carUpgradeOffer != null)
        {
            ShowOffer();
            return;
        }

        // Cached paint choices from the shop are dropped before leaving for the garage.
        carAssetManager.CarToCustomizationData.Clear();
        PlayCarPresentation();
    }

    private void PlayCarPresentation(Action onGarageLoaded = null)
    {
        // Loading screen, then the garage scene, then the callback once the garage car loads; it
        // is nulled after the first run so later car loads do not repeat it.
        uiManager.Loading.ShowDefault(
            delegate
            {
                uiManager.LoadScene<GarageScreen>(SceneName.Garage,
            delegate(GarageScreen garage)
            {
                garage.OnCarLoaded += delegate
                {
                    onGarageLoaded.Fire();
                    onGarageLoaded = null;
                };
            });
            });
    }

    private void CloseCarShop()
    {
        if (screen != null)
        {
            screen.CloseScreen();
        }

        screen = null;
    }

    private void OnCancel()
    {
        // A hidden screen is shown again; a null screen, or one still shown, leads to a newly
        // opened shop screen.
        if (screen != null && !screen.Shown)
        {
            screen.ShowScreen();
        }
        else
        {
            uiManager.Open<CarShopScreen>();
        }
    }

    /// <summary>
    /// Fits the error-callback signature of PurchaseCar; the exception is ignored and false is
    /// returned.
    /// </summary>
    private bool OnCancel(Exception e)
    {
        OnCancel();
        return false;
    }
}
