/*
 * Hub screen of car customization with buttons for rims, decals, stock paint, custom paint and
 * custom parts. On enable it checks whether the environment already shows the player's current
 * car; if not, it saves a draft for the previous car, checks for a customization lock, clears all
 * actions and shows the new car under a loading screen with input locked. Once the car is loaded
 * OnCarLoaded starts the customization manager, loads a draft for a changed car and enables or
 * disables each button for that car. Going back restores the car, shows a saved-draft alert once
 * per profile and loads the garage or lobby.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System.Collections;
using System.Linq;
using UnityEngine;

public class VMCustomizationMain : ViewModelWithContextAbstract
{
    [Inject]
    private DecalLibrary decalLibrary;
    [Inject]
    private TickersManager tickerManager;
    [Inject]
    private EnvironmentManager environmentManager;
    [Inject]
    private CustomizationManager customizationManager;

    [SerializeField]
    private NoBindingButton rimsButton;
    [SerializeField]
    private NoBindingButton decalsButton;
    [SerializeField]
    private NoBindingButton stockPaintButton;
    [SerializeField]
    private NoBindingButton customPaintButton;
    [SerializeField]
    private NoBindingButton customPartsButton;

    private CustomizationEnvironment environment;

    /// <summary>
    /// Static, so it is read by the cart screen too; each path that loads the garage from it sets
    /// it back to false.
    /// </summary>
    public static bool BackToGarage = false;
    /// <summary>
    /// Set by a screen reopening this one, then used once shown to pick the button that gets the
    /// gamepad highlight.
    /// </summary>
    private CustomizationButton? selectedButtonForGamepad;

    /// <summary>
    /// The top panel button and its count reflect the pending customization actions.
    /// </summary>
    public override bool HasTopPanelCustomButton { get { return customizationManager.HaveActions; } }
    public override int TopPanelCustomButtonNotificationCount { get { return customizationManager.ActionsCount; } }

    public void SetSelectedButton(CustomizationButton button)
    {
        selectedButtonForGamepad = button;
    }

    private void OnEnable()
    {
        if (environment == null)
        {
            environment = environmentManager.GetGarageEnvironment<CustomizationEnvironment>();
        }
        // Turns the car view controller back on, as ResetCarView does after a preview.
        ResetCarView();
         
        // Same car as already shown: customization restarts without reloading the car or loading a
        // draft.
        if (settings.Profile.PlayerCars.CurrentCar == environment.CurrentPlayerCar)
        {
            OnCarLoaded(false);
            customizationManager.DeletePaintActionsOfUnpaintableParts();
        }
        else
        { 
            // A draft is saved only when some car was shown before; the result decides whether the
            // saved-draft alert is shown.
            bool carCustomizationSaved = environment.CurrentPlayerCar != null && customizationManager.SaveDraft();
            // A locked car sends the player to the lobby from inside this check, so nothing below
            // runs.
            if (!CurrentCarCanBeCustomized(carCustomizationSaved))
            {
                return;
            }

            // Remove all customisation applied before
            customizationManager.RemoveAllActions();

            if (carCustomizationSaved)
            {
                // The car is loaded only after the player closes the alert.
                uiManager.Alert.Message("labelSavedStylingDraftTicker", "buttonLabelOk", true).OnClosed += ShowCurrentPlayerCarWithLoading;
            }
            else
            {
                ShowCurrentPlayerCarWithLoading();
            }
        }
    }

    protected override void OnShow()
    {
        StartCoroutine(HighlightButtonCoroutine());
    } 

    public override void OnBackPressed()
    {
        // False is passed here; the returned flag tells whether a draft was saved.
        bool carCustomizationSaved = customizationManager.RestoreTotalAndStop(false);
        // The saved-draft alert appears only the first time for this profile; after that Back runs
        // directly.
        if (carCustomizationSaved && !settings.Profile.CrossSessionData.CustomSavedDraftPopupShown)
        {
            settings.Profile.CrossSessionData.CustomSavedDraftPopupShown = true;
            uiManager.Alert.Message("labelSavedStylingDraftTicker", "buttonLabelOk", true).OnClosed += Back;
        }
        else
        {
            Back();
        }
    }

    private void Back()
    {
        if (BackToGarage)
        {
            uiManager.LoadScene<GarageScreen>(SceneName.Garage, scr => BackToGarage = false);
        }
        else
        {
            uiManager.LoadScene(SceneName.Lobby);
        }
    }
    
    public void OnControlCartReceived()
    {
        CloseScreen(() => uiManager.Open<VMCustomizationCart>());
    }

    public void PreviewCar()
    {
        var screen = uiManager.Open<CustomizationCarViewScreen>();
        // Turns the view controller back on when the preview screen closes.
        screen.OnClosed += ResetCarView;
    }

    public void GoToStockPaint()
    {
        CloseScreen(() => uiManager.Open<VMStockPaint>());
    }

    public void GoToCustomPaint()
    {
        CloseScreen(() => uiManager.Open<VMCustomPaint>());
    }

    public void GoToDecals()
    {
        CloseScreen(() => uiManager.Open<VMDecalsEditor>());
    }

    public void GoToRims()
    {
        CloseScreen(() => uiManager.Open<RimPacksController>());
    }
    
    public void GoToCustomParts()
    {
        CloseScreen(() => uiManager.Open<VMCustomParts>());
    }

    private void ResetCarView()
    {
        environment.viewCarController.enabled = true;
    }

    private void OnCarLoaded(bool carChanged)
    {
        var car = settings.Profile.PlayerCars.CurrentCar;
        // Starts the manager on the environment's customization for the car; a draft is loaded
        // only when the car has changed.
        customizationManager.Start(environment.CurrentCarCustomization);

        if (carChanged && customizationManager.LoadDraft())
        {
            tickerManager.ShowMessage("labelLoadStylingDraftTicker");
        }

        // Every button is enabled first, so the checks below only ever disable.
        rimsButton.SetEnabled(true, string.Empty);
        decalsButton.SetEnabled(true, string.Empty);
        stockPaintButton.SetEnabled(true, string.Empty);
        customPaintButton.SetEnabled(true, string.Empty);
        customPartsButton.SetEnabled(true, string.Empty);

        if (car.Class == CarClass.FUN)
        {
            customPaintButton.SetEnabled(false, string.Empty);
        }

        // With && binding tighter than ||, rims are disabled when the shown car cannot install
        // rims and has any visible rims, or whenever the stock car has a tuning atelier.
        if (environment.CurrentCar != null && !environment.CurrentCar.CanInstallRims() &&
            car.StockCar.Customizations.Rims.Any(r => !r.Hidden) || car.StockCar.TuningAtelier.HasValue)
        {
            rimsButton.SetEnabled(false, string.Empty);
        }
        // A car with no decal packs gets no decals button.
        if (decalLibrary.GetDecalPacks(car).Length == 0)
        {
            decalsButton.SetEnabled(false, string.Empty);
        }

        if ((environment.CurrentCar != null &&
             !customizationManager.HasCustomParts(environment.CurrentCar.Geometry)) ||
            car.StockCar.TuningAtelier.HasValue)
        {
            if (!customPartsButton.IsEnabled)
                return;

            // Custom parts are disabled with a lock message when the shown car's geometry has none
            // or the car has a tuning atelier.
            customPartsButton.SetEnabled(false, true, "labelVisModsSoon");
            customPartsButton.SetLockMessageTicker(true);
        }
        else
        {
            // The new-mode tooltip is shown once per profile and then flagged.
            if (!settings.Profile.CrossSessionData.CustomPartsButtonShown)
            {
                TooltipSubcontroller.ShowTooltip(customPartsButton.GetComponent<UIWidget>(),
                    TooltipSubcontroller.TooltipSide.TopRight,
                    "labelNewModeIsAvailable".Localize(),
                    5,
                    null,
                    33,
                    300);
                settings.Profile.CrossSessionData.CustomPartsButtonShown = true;
            }
            if (!settings.Profile.CrossSessionData.CustomPartsViewShown)
            {
                customPartsButton.SetLockMessageTicker(false);
            }

        }
        uiManager.Loading.Hide();
        uiManager.TopPanel.UpdatePanel(this);
    }

    private IEnumerator HighlightButtonCoroutine()
    {
        if (selectedButtonForGamepad == null) yield break;
        // Waits one frame before highlighting the button.
        yield return null;
        // Stock paint is the default when the stored value matches no case.
        var item = stockPaintButton.GetComponent<NGUINavigationItem>();
        switch (selectedButtonForGamepad.Value)
        {
            case CustomizationButton.Rims:
                item = rimsButton.GetComponent<NGUINavigationItem>();
                break;
            case CustomizationButton.Decals: 
                item = decalsButton.GetComponent<NGUINavigationItem>();
                break;
            case CustomizationButton.StockPaint:
                item = stockPaintButton.GetComponent<NGUINavigationItem>();
                break;
            case CustomizationButton.CustomPaint:
                item = customPaintButton.GetComponent<NGUINavigationItem>();
                break;
            case CustomizationButton.CustomParts:
                item = customPartsButton.GetComponent<NGUINavigationItem>();
                break;
        }
        NGUINavigationRoot.Instance.HighlightIfGamepad(item);
    }

    private void ShowCurrentPlayerCarWithLoading()
    {
        // Input stays locked until the car has loaded and the callback unlocks it.
        var inputLock = uiManager.LockInput();
        // An already visible loading screen is reused; otherwise the car is shown once the default
        // loading screen is up.
        if (uiManager.Loading.Shown)
        {
            ShowCurrentPlayerCar(inputLock);
        }
        else
        {
            uiManager.Loading.ShowDefault(() => ShowCurrentPlayerCar(inputLock));
        }
    }

    private void ShowCurrentPlayerCar(UIManager.InputLock inputLock)
    {
        environment.ShowPlayerCar(settings.Profile.PlayerCars.CurrentCar, () =>
        {
            inputLock.Unlock();
            OnCarLoaded(true);
        });
        // Runs right after ShowPlayerCar is called and only when the environment already holds a
        // car, not in the load callback.
        if (environment.CurrentCar != null)
        {
            customizationManager.DeletePaintActionsOfUnpaintableParts();
        }
    }

    private bool CurrentCarCanBeCustomized(bool carCustomizationSaved = false)
    {
        // A tuning atelier with a customization lock blocks this screen: the lobby is loaded and a
        // tuning warning ticker shows once it has loaded.
        if (settings.Profile.PlayerCars.CurrentCar.StockCar.TuningAtelier.HasCustomizationLock())
        {
            var tickerManagerLocal = tickerManager;
            // When a draft was just saved, the lobby loads only after the saved-draft alert is
            // closed.
            if (carCustomizationSaved)
            {
                uiManager.Alert.Message("labelSavedStylingDraftTicker", "buttonLabelOk", true).OnClosed += () =>
                    uiManager.LoadScene<LobbyScreen>(SceneName.Lobby,
                        s => tickerManagerLocal.ShowMessage("labelTuningWarning"));
            }
            else
            {
                uiManager.LoadScene<LobbyScreen>(SceneName.Lobby,
                    s => tickerManagerLocal.ShowMessage("labelTuningWarning"));
            }
            return false;
        }
        return true;
    }
}
