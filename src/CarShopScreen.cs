/*
 * Runs the main car shop screen, where tile list selection drives car loading in the shop
 * environment, the info panel and a discount expiry timer. A selection locks input, turns away an
 * expired custom build, starts a discount wait, and loads the car behind a loading indicator.
 * Input is unlocked after the fade-out, or at once if the car is already shown. The buy buttons
 * pass this screen to CarShopManager, which closes or reshows it. Paint choices cached in
 * CarToCustomizationData are cleared on start and on back, and reapplied when a stock car is
 * shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EVTELIX;
using CustomBuildOrStock = EVTELIX.Cars.CustomBuildOrStock;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class CarShopScreen : ScreenController
{
    [Inject]
    private ShopFilter shopFilter;
    [Inject]
    private CarShopManager carShopManager;
    [Inject]
    private PriceManager priceManager;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private CarAssetManager carAssetManager;
    [Inject]
    private EnvironmentManager environmentManager;
    [Inject]
    private ProductManager productManager;

    [SerializeField]
    private CarIconLoading loadingIndicator;
    [SerializeField]
    private ShopCarInfo carInfoPanel;
    [SerializeField]
    private Hint hint;
    [SerializeField]
    private CarShopTileList tileList;
    [SerializeField]
    private GameObject careerOfferGO;
    [SerializeField]
    private Timer careerOfferTimer;

    /// <summary>
    /// Camera target used by ResetCarView whenever the shop view is restored.
    /// </summary>
    [SerializeField]
    private Vector2 cameraFovCenter = new Vector2(0.325f, 0.58f);
    [SerializeField]
    private float fov = 50;
    [SerializeField]
    private float cameraDistance = 5.7f;
    [SerializeField]
    private float cameraPolarAngle = 3;

    /// <summary>
    /// Only one discount wait runs at a time; a new selection stops the previous one.
    /// </summary>
    private Coroutine discountEndWait;

    /// <summary>
    /// The pending career offer opens by itself at most once per screen instance.
    /// </summary>
    private bool careerOfferOpened;

    private ShopEnvironment env;

    public override bool TopPanelCustomButtonHightlighted
    {
        get { return shopFilter.HaveAnyFilters; }
    }

    public CustomBuildOrStock SelectedCar
    {
        get
        {
            return tileList.SelectedData;
        }
    }

    protected override void OnStart()
    {
        DependencyInjector.Inject(this);
        // Clears paint choices so every car starts with its default paint.
        carAssetManager.CarToCustomizationData.Clear();
        env = environmentManager.GetGarageEnvironment<ShopEnvironment>();
        tileList.OnCarSelected += OnCarSelected;
        tileList.Init();
        ResetCarView();

        // ResetCarView only set the desired camera; this jumps the camera there without moving.
        env.cameraMover.InstantDesired();

        // The hint shows only until the first test drive is used.
        if (!settings.Profile.TestDriveUsed)
        {
            hint.Show();
        }
        UpdateCareerOfferButton();
        uiManager.Loading.Hide();
        tileList.OnStart();
    }

    protected override void OnShow()
    {
        ResetCarView();
        UpdateCareerOfferButton();
        if (SelectedCar != null)
        {
            // Prices are recomputed for the still-selected car each time the screen is shown
            // again.
            carInfoPanel.UpdatePrices(SelectedCar);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        tileList.OnClose();
    }

    public override void OnBackPressed()
    {
        // Leaving by back also drops cached paint choices before loading the lobby.
        carAssetManager.CarToCustomizationData.Clear();
        uiManager.LoadScene(SceneName.Lobby);
    }

    public void OnControlCarsFilterReceived()
    {
        CloseScreen(delegate { uiManager.Open<VMFilterScreen>(); });
    }

    public void BuyCar()
    {
        carShopManager.BuyCar(PriceCurrency.Soft, SelectedCar, this);
    }

    public void BuyCarForPremium()
    {
        carShopManager.BuyCar(PriceCurrency.Premium, SelectedCar, this);
    }

    public void OnOpenCratesClick()
    {
        var shopPremium = uiManager.Open<PremiumScreen>();
        shopPremium.SelectPage(2);
    }

    public void OnLikeToUnlockClick()
    {
        var selectedCar = tileList.SelectedData;
        // Offered only while the flag for this car id is unset; confirming sets the flag,
        // refreshes prices and opens an external page.
        if (selectedCar.Car.Id == CrossSessionData.RocketbunnyCarId && !settings.Profile.CrossSessionData.CarRocketbunnyBRZUnlocked)
        {
            var popupConfig = new EventsPopupConfig()
            {
                PlainText = "labelRocketbunnyLikeText".Localize(),
                Title = "labelRocketbunnyLikeHeader".Localize(),
                CancelButtonText = "labelOfferLater".Localize(),
                ActionButtonText = "buttonLabelOk".Localize(),
                Background = "Misc/subaru_brz_a",
            };
            uiManager.Open<GameEventsPopupScreen>().Init(popupConfig, delegate
            {
                // Like button pressed
                settings.Profile.CrossSessionData.CarRocketbunnyBRZUnlocked = true;
                carInfoPanel.UpdatePrices(selectedCar);
                systemTools.OpenUrl("https://www.instagram.com/example_tuner/");
            });
        }
    }

    public void PreviewCar()
    {
        DoPreviewCar();
    }

    public void OnCustomBuildInactive()
    {
        tileList.RefillList();
        tileList.SelectFirstInList();
    }

    public void OpenCareerOffer()
    {
        uiManager.Open<CareerOfferScreen>().Init();
    }

    private void OnCarSelected(CustomBuildOrStock obj)
    {
        if (SelectedCar == null)
        {
            return;
        }

        // The lock is released in OnLoadingClosed, or directly in the expired-build branch.
        var inputLock = uiManager.LockInput();

        if (SelectedCar.CustomBuild != null && !SelectedCar.CustomBuild.IsActive())
        {
            // The id is saved before refilling, because SelectedCar reads the list's current
            // selection.
            var lastCarId = SelectedCar.Car.Id;
            tickersManager.ShowMessage("labelCustomBuildIsOver");
            tileList.RefillList();
            inputLock.Unlock();
            tileList.TrySelectWithCustomId(lastCarId);
            return;
        }

        SetUpDiscountWait();
        carInfoPanel.Init(SelectedCar);
        LoadCar(inputLock);
    }

    private void SetUpDiscountWait()
    {
        if (discountEndWait != null)
        {
            StopCoroutine(discountEndWait);
        }
        if (priceManager.IsDiscounted(SelectedCar))
        {
            discountEndWait = StartCoroutine(WaitForDiscountEndCoroutine());
        }
    }

    private IEnumerator WaitForDiscountEndCoroutine()
    {
        var offer = priceManager.GetSpecialOffer(SelectedCar);
        // The gap between the two timestamps is passed as seconds; for example, 1000 minus 940
        // waits 60 seconds, then prices and the tile are refreshed.
        var waitTime = offer.ExpirationTime - settings.CurrentServerTimestamp;
        yield return new WaitForSeconds(waitTime);
        carInfoPanel.UpdatePrices(SelectedCar);
        tileList.UpdateSelected();
    }

    private void ResetCarView()
    {
        env.EnableFreeCamera(false);
        env.cameraMover.SetDesired(cameraDistance, cameraPolarAngle, fov, cameraFovCenter);
    }

    private void DoPreviewCar()
    {
        hint.gameObject.SetActive(false);
        var carShopPreview = uiManager.Open<CarShopPreviewScreen>();
        carShopPreview.OnBack += ResetCarView;
    }

    private void LoadCar(UIManager.InputLock inputLock)
    {
        // Same stock car and same custom build: nothing reloads, the indicator goes away at once
        // and input is unlocked.
        bool isAlreadyActive = env.CurrentStockCar == SelectedCar.Car &&
            env.CurrentCustomBuiltCar == SelectedCar.CustomBuild;
        if (isAlreadyActive)
        {
            loadingIndicator.FadeOutNow();
            OnLoadingClosed(inputLock);
            return;
        }

        Action loadCarAction = delegate
        {
            env.ShowStockCar(SelectedCar.Car, delegate
            {
                OnCarShown(inputLock);
            }, SelectedCar.CustomBuild);
        };

        loadingIndicator.Init(SelectedCar.Car);

        // On the first load the indicator appears at once; on later loads it fades in first and
        // the car loads after that.
        if (env.CurrentStockCar == null)
        {
            // First load, show an instant loading indicator
            loadingIndicator.FadeInNow();
            loadCarAction.Invoke();
        }
        else
        {
            loadingIndicator.FadeIn(loadCarAction);
        }
    }

    private void OnCarShown(UIManager.InputLock inputLock)
    {
        // Only stock cars get a saved paint reapplied; custom builds keep their own customization.
        if (SelectedCar.CustomBuild == null)
        {
            CarCustomizationData customizationData;
            carAssetManager.CarToCustomizationData.TryGetValue(SelectedCar.Car.Id, out customizationData);

            if (customizationData != null)
            {
                var env = environmentManager.GetGarageEnvironment<AbstractGarageEnvironment>();
                env.CurrentCar.CustomizationApplier.ApplyPaintWithDecals(customizationData);
            }
        }
        StartCoroutine(DelayFadeOut(inputLock));
    }

    private IEnumerator DelayFadeOut(UIManager.InputLock inputLock)
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        loadingIndicator.FadeOut(
            delegate { OnLoadingClosed(inputLock); });
    }

    private void UpdateCareerOfferButton()
    {
        var offer = productManager.GetPendingCareerOffer();
        // Hidden when there is no offer or it has expired; the timer gets this method as its
        // callback.
        if (offer == null || offer.Offer.ExpirationTime <= settings.CurrentServerTimestamp)
        {
            careerOfferGO.SetActive(false);
            return;
        }
        careerOfferGO.SetActive(true);
        careerOfferTimer.Init(offer.Offer.ExpirationTime, UpdateCareerOfferButton);
    }

    private void OnLoadingClosed(UIManager.InputLock inputLock)
    {
        inputLock.Unlock();
        // Clears a test drive car possibly left in the static field by an earlier preview test
        // drive.
        RaceShopTestDrive.CustomPlayerCar = null;
        if(!careerOfferOpened && productManager.HasPendingCareerOffer()) {
            careerOfferOpened = true;
            OpenCareerOffer();
        }
    }
}
