/*
 * Provides shared scene setup and teardown for race types. Once the scene is initialized, it
 * obtains the race environment and builds a HUD that starts hidden; subclasses supply the HUD and
 * may replace track creation. Screen fades go through the environment's fade effect.
 * ClearRaceScene destroys the HUD and runs memory cleanup before its callback, and LoadLobby and
 * the subclasses leave a race this way.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public abstract class Race : SceneInitializer
{
    [Inject]
    protected CarFactory carFactory;

    [Inject]
    protected UIAssetManager uiAssetManager;

    [Inject]
    protected EnvironmentManager envManager;

    [Inject]
    private MemoryCleaner memoryCleaner;

    protected RaceEnvironment env;

    protected RaceGraphicsController graphicsController;

    protected Hud hud;

    public Surface Surface { get; protected set; }

    /// <summary>
    /// Write-only bridge for optional surfaces: null leaves Surface as it was, so a stage without a
    /// surface keeps the previous value.
    /// </summary>
    protected Surface? SurfaceNullable
    {
        set
        {
            if (value.HasValue)
            {
                Surface = value.Value;
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected virtual void OnDestroy()
    {
        // Destroying the component also clears the scene, so the HUD is removed even when no exit
        // path ran.
        ClearRaceScene();
    }

    protected override void SceneInitialized()
    {
        CreateTrack();
        hud = CreateHud();
        hud.Hide();
    }

    protected abstract Hud CreateHud();

    protected virtual void CreateTrack()
    {
        env = envManager.GetRaceEnvironment();
    }

    protected void LoadLobby()
    {
        ClearRaceScene(delegate
        {
            uiManager.LoadScene(SceneName.Lobby);
        });
    }

    public void ShowFadeScreen(Color? color = null, float? time = null)
    {
        if (!(env == null) && !(env.ScreenFade == null))
        {
            // The defaults are 1 s and white scaled by 0.3, which also scales alpha to give (0.3,
            // 0.3, 0.3, 0.3).
            env.ScreenFade.fadeInTime = (time.HasValue ? time.Value : 1f);
            env.ScreenFade.fadeColor = (color.HasValue ? color.Value : (Color.white * 0.3f));
            env.ScreenFade.StartEffect();
        }
    }

    public void CloseFadeScreen()
    {
        if (!(env == null) && !(env.mainCamera == null))
        {
            // Unfading looks up the ScreenFade on the main camera, not env.ScreenFade.
            ScreenFade component = env.mainCamera.GetComponent<ScreenFade>();
            if (!(component == null))
            {
                component.StartUnfadeEffect();
            }
        }
    }

    public virtual void ProcessAfterRace()
    {
    }

    protected virtual void HideHud()
    {
        if (hud != null)
        {
            hud.Hide();
        }
    }

    public virtual void ClearRaceScene(Action onCleanup = null)
    {
        if (hud != null)
        {
            UnityEngine.Object.Destroy(hud.gameObject);
            // Nulled so that a second call, such as OnDestroy after LoadLobby, skips the destroy;
            // memory cleanup still runs on each call.
            hud = null;
        }

        memoryCleaner.CleanMemory(onCleanup);
    }

    protected void InitGraphics(CarRace carRace, Surface surface)
    {
        graphicsController = UnityEngine.Object.FindObjectOfType<RaceGraphicsController>();
        if (graphicsController != null)
        {
            graphicsController.Init(carRace.Geometry.BodyLocator, surface, carRace);
        }
    }

    protected void SetSurfaceMockup(bool isRain)
    {
        if (isRain)
        {
            // Rain forces wet asphalt and installs a debug surface config holding only that
            // surface; otherwise plain asphalt is used and the config is left unchanged.
            Surface = Surface.WET_ASPHALT;
            SurfaceConfig obj = new SurfaceConfig
            {
                Surfaces = new Dictionary<Surface, SurfaceDetails>
            {
                {
                    Surface.WET_ASPHALT,
                    new SurfaceDetails
                    {
                        Surface = Surface.WET_ASPHALT,
                        FrictionMultiplier = 800,
                        WheelRollFriction = 70
                    }
                }
            }
            };
            settings.Config.SetSurfaceConfigDebug(obj);
        }
        else
        {
            Surface = Surface.ASPHALT;
        }
    }
}
