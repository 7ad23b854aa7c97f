/*
 * Base for customization screens: on start it gets the garage customization environment, shows the
 * player's car if none is shown yet, and then calls Initialize, which copies the shown car and
 * starts the customization manager on that car's customization. Subclasses override Initialize to
 * run after the car is ready.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class VMCustomizationBase : ViewModelWithContextAbstract
{
    [Inject]
    protected CustomizationManager CustomizationManager;

    [Inject]
    private EnvironmentManager environmentManager;

    protected CarGarage CurrentCar;
    protected CustomizationEnvironment Environment;

    protected override void OnStart()
    {
        Environment = environmentManager.GetGarageEnvironment<CustomizationEnvironment>();
        if (Environment.CurrentCar == null)
        {
            // Initialize is passed as the callback, so it runs only after the car has been shown.
            Environment.ShowPlayerCar(settings.Profile.PlayerCars.CurrentCar, Initialize);
        }
        else
        {
            Initialize();
        }
    }

    protected virtual void Initialize()
    {
        CurrentCar = Environment.CurrentCar;
        CustomizationManager.Start(Environment.CurrentCarCustomization);
    }

    protected virtual void ResetCarView()
    {
        Environment.viewCarController.enabled = false;
    }

    public virtual void PreviewCar()
    {
        var screen = uiManager.Open<CustomizationCarViewScreen>();
        // ResetCarView is hooked to the preview screen's OnBack so the view controller is turned
        // off when the player returns.
        screen.OnBack += ResetCarView;
    }
}
