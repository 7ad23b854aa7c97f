/*
 * Drives the garage screen that shows the player's current car, with repair, customize, upgrade
 * and augmented-reality entries. Each time the screen is enabled it loads the profile's current
 * car into the environment unless that same object is already shown. Loading runs through fade-in,
 * OnLoadingShown, ShowPlayerCar, OnCarShown, fade-out and finally OnLoadingHidden, which releases
 * the input lock and fires OnCarLoaded. The inputLock field is shared with back navigation and is
 * also what the Loading property reports.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections;
using UnityEngine;

public class GarageScreen : ScreenController
{
    [SerializeField]
    private CarIconLoading loadingIndicator;
    [SerializeField]
    private GameObject customizationRoot;
    [SerializeField]
    private GameObject upgradeRoot;
    [SerializeField]
    private GameObject repairRoot;
    [SerializeField]
    private GameObject augmentedRealityButtonRoot;
    [SerializeField]
    private CarPreview carPreview;

    public event Action OnCarLoaded;

    [Inject]
    private CrewManager crewManager;

    [Inject]
    private MarketManager marketManager;

    [Inject]
    private EnvironmentManager envManager;

    [Inject]
    private CarPictureRenderer carPictureRenderer;

    [Inject]
    private CarAssetManager carAssetManager;

    private GarageEnvironment environment;
    private UIManager.InputLock inputLock;

    public bool Loading
    {
        // True for as long as an input lock taken by this screen is held.
        get { return inputLock != null; }
    }

    public override bool HasTopPanelCustomButton
    {
        get { return false; }
    }

    protected override void OnStart()
    {
        augmentedRealityButtonRoot.SetActive(systemTools.IsAugmentedRealitySupported());
    }

    private void OnEnable()
    {
        // The environment is fetched once and reused on later enables.
        if (environment == null)
        {
            environment = envManager.GetGarageEnvironment<GarageEnvironment>();
        }

        environment.viewCarController.enabled = true;

        LoadCurrentCar();
    }

    public override void OnBackPressed()
    {
        // Keeps an existing lock from a load still in progress instead of taking a second one.
        if (inputLock == null)
        {
            inputLock = uiManager.LockInput();
        }

        uiManager.Loading.ShowDefault(OnBackLoadingOpened);
    }

    public void RepairCar()
    {
        uiManager.Open<RepairChoiceScreen>().Init(OnRepairCarSuccess);
    }

    public void DisassembleCar()
    {
        CloseScreen(() =>
        {
            var mechanicScreen = uiManager.Open<MechanicScreen>();

            // When the mechanic screen closes, the garage screen is opened again.
            mechanicScreen.OnClosed += () =>
            {
                uiManager.Open<GarageScreen>();
            };
        });
    }

    public void CustomizeCar()
    {
        // The static flag tells the customization screens to return to the garage.
        VMCustomizationMain.BackToGarage = true;
        uiManager.LoadScene<VMCustomizationMain>(SceneName.Customization);
    }

    public void UpgradeCar()
    {
        VMUpgradeCategories.BackToGarage = true;
        uiManager.Open<VMUpgradeCategories>();
    }

    public void OpenAugmentedRealityPressed()
    {
        uiManager.LoadScene(SceneName.AugmentedReality);
    }

    public void SelectCar()
    {
        uiManager.Open<CarSelectScreen>();
    }

    private void OnBackLoadingOpened()
    {
        repairRoot.SetActive(false);
        environment.RenderGarageButtonBackground();

        // Releases any lock still held before the lobby loads.
        if (inputLock != null)
        {
            inputLock.Unlock();
            inputLock = null;
        }

        uiManager.LoadScene(SceneName.Lobby);
    }

    private void OnRepairCarSuccess()
    {
        carAssetManager.ClearGarageBackground();
        UpdateRepairCustomizeUpgradeButtons();
    }

    private void LoadCurrentCar()
    {
        if (environment == null)
        {
            // Without an environment, this goes straight to the end of the loading path.
            Debug.LogWarning("\nCarListScreen.LoadCurrentCar(): no garage environment\n");
            OnLoadingHidden();
            return;
        }

        loadingIndicator.Init(settings.Profile.PlayerCars.CurrentCar.StockCar);

        // Reference equality: if the environment already shows this exact car object, there is no
        // reload, only a refresh of the buttons and preview.
        if (ReferenceEquals(environment.CurrentPlayerCar, settings.Profile.PlayerCars.CurrentCar))
        {
            loadingIndicator.FadeOutNow();
            UpdateRepairCustomizeUpgradeButtons();
            carPreview.Init();
        }
        else
        {
            inputLock = uiManager.LockInput();

            // With no car shown yet, the indicator appears at once and loading starts immediately;
            // otherwise loading waits for the fade-in.
            if (environment.CurrentPlayerCar == null)
            {
                loadingIndicator.FadeInNow();
                OnLoadingShown();
            }
            else
            {
                loadingIndicator.FadeIn(OnLoadingShown);
            }

            // The market filters are cleared whenever a different car is loaded.
            marketManager.FilterMarketBlueprints.Clear();
            marketManager.FilterMarketImprovers.Clear();
            marketManager.FilterStorageBlueprints.Clear();
            marketManager.FilterStorageImprovers.Clear();
        }
    }

    private void OnLoadingShown()
    {
        carPreview.NotReady();

        environment.ShowPlayerCar(settings.Profile.PlayerCars.CurrentCar, () =>
        {
            StartCoroutine(OnCarShown());
        });
    }

    private IEnumerator OnCarShown()
    {   
        carPreview.Init();
        // Waits two end-of-frame steps after the preview is initialized before updating the
        // buttons and fading out.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        UpdateRepairCustomizeUpgradeButtons();
        loadingIndicator.FadeOut(OnLoadingHidden);
    }

    private void OnLoadingHidden()
    {
        inputLock.Unlock();
        inputLock = null;
        OnCarLoaded.Fire();
    }

    private void UpdateRepairCustomizeUpgradeButtons()
    {
        var playerCar = environment.CurrentPlayerCar;
        repairRoot.SetActive(playerCar.EngineBlown);
        var tuningAtelierOrNull = playerCar.StockCar.TuningAtelier;
        // Customization is hidden for a blown engine, while it is still locked, or when the car's
        // atelier has a customization lock.
        customizationRoot.SetActive(!playerCar.EngineBlown && settings.Profile.Locks.IsUnlocked(UnlockableContent.CUSTOMIZATION)
            && !tuningAtelierOrNull.HasCustomizationLock());
        upgradeRoot.SetActive(!playerCar.EngineBlown && settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE));
    }
}
