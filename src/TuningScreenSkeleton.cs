/*
 * Holds the shared parts of the tuning screen and sequences its start and close. StartScreen waits
 * for a stable frame rate, then makes sure the garage shows the player's current car with physics
 * on before calling back. CloseScreen locks input, clears tuning state and flushes suspension
 * tuning, plays the Hide animation and only then unlocks input, notifies the caller and closes the
 * screen, opening the upgrade categories screen once it has closed.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.Networking;

public class TuningScreenSkeleton : MonoBehaviour
{
    public Planimator Planimator;
    public TuningFooter Footer;
    public RectTransform GraphsRoot;
    public RectTransform TuningPanelRoot;
    public RectTransform TestdriveRoot;
    public RectTransform StatsRoot;
    public RectTransform PresetsRoot;
    
    [Inject]
    private Settings settings;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private TuningManager tuningManager;
    [Inject]
    private SuspensionManager suspensionManager;
    [Inject]
    EnvironmentManager environmentManager;

    public void OnAwake()
    {
        DependencyInjector.Inject(this);
        // Samples the Hide state so the screen starts in its hidden pose.
        Planimator.Sample("Hide");
        Footer.SampleStart();
    }

    public bool IsBackButtonOverridden()
    {
        return Footer.OverrideBackButton();
    }

    public void Open()
    {
        Footer.OpenMenu();
    }

    public void StartScreen(Action onCarLoaded)
    {
        this.WaitFrameRateStabilized(() =>
        {
            LoadCar(onCarLoaded);
        }, true);
    }

    public void CloseScreen(ScreenController screen, System.Action onHidden = null)
    {
        var inputLock = uiManager.LockInput();

        // Tuning state is cleared and flushed before the animation, while input is locked, so
        // nothing can change it during the hide.
        tuningManager.Clear();
        suspensionManager.FlushTuning();
        Footer.Hide();
        Planimator.Play("Hide", () =>
        {
            inputLock.Unlock();
            onHidden.Fire();
            screen.CloseScreen(()=> uiManager.Open<VMUpgradeCategories>());
        });
    }

    private void LoadCar(Action onLoaded)
    {
        var env = environmentManager.GetGarageEnvironment<GarageEnvironment>();
        // The car is spawned only when a garage environment exists and shows no player car yet;
        // otherwise the callback fires at once, without touching the loading screen.
        if (env != null && env.CurrentPlayerCar == null)
        {
            env.ShowPlayerCar(settings.Profile.PlayerCars.CurrentCar, () => {
                env.CurrentCar.EnablePhysics(true);
                uiManager.Loading.Hide(() => onLoaded());
            });
        }
        else
        {
            onLoaded.Fire();
        }
    }
}
