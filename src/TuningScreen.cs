/*
 * Screen that hosts the gearbox tuning views and swaps between a main view of sliders plus graphs
 * and the test drive, stats and presets panels. Each switch locks input, instantiates the new
 * panel and plays a skeleton animation, and only its callback destroys the old view and unlocks.
 * Back returns from any sub-panel to the main view, and from the main view closes the screen,
 * first offering to save when the gearbox differs from the one it started with. Stats and presets
 * can hand back a tuning, which is applied after the main view is rebuilt.
 */
using System;
using System.Collections;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class TuningScreen : ScreenController
{
    [Inject]
    private TuningManager tuningManager;

    [Inject]
    private UIAssetManager assetManager;

    [SerializeField]
    private TuningGraphs graphsPrefab;

    [SerializeField]
    private TuningGearboxPanel slidersPrefab;

    [SerializeField]
    private TuningTestdrive testdrivePrefab;

    [SerializeField]
    private TuningStats statsPrefab;

    [SerializeField]
    private TuningPresets presetsPrefab;

    private TuningScreenSkeleton skeleton;

    /// <summary>
    /// Set by OpenMain or OpenAfterRace and read once when the skeleton finishes starting.
    /// </summary>
    private bool loadMain;

    private bool loadStats;

    private TuningGraphs graphs;

    private TuningGearboxPanel slidersPanel;

    private TuningTestdrive testdrive;

    private TuningStats tuningStats;

    private TuningPresets presets;

    protected override void OnAwake()
    {
        base.OnAwake();

        tuningManager.Init();
        skeleton = assetManager.InstantiatePrefab<TuningScreenSkeleton>("Skeleton-TuningScreen", transform);
        skeleton.OnAwake();

        skeleton.Footer.TestdriveBtn.onClick.AddListener(OnTestdrive);
        skeleton.Footer.StatsBtn.onClick.AddListener(OnStats);
        skeleton.Footer.PresetsBtn.onClick.AddListener(OnPresets);
    }

    protected override void Start()
    {
        base.Start();

        skeleton.StartScreen(() =>
        {
            // The StudioUI scene always opens the main view; both flags are checked independently.
            if (SceneExtensions.CurrentSceneName.Equals("StudioUI"))
            {
                loadMain = true;
            }
            if (loadMain)
            {
                LoadMain(null, null);
            }
            if (loadStats)
            {
                OnStats();
            }
        });
    }

    public void OpenMain()
    {
        loadMain = true;
    }

    public void OpenAfterRace()
    {
        // Without a last race the main view opens; otherwise stats does.
        loadMain = tuningManager.LastRace == null;
        loadStats = !loadMain;
    }

    protected override void SampleStart()
    {
    }

    protected override void AnimateShow(Action callback)
    {
        callback.Fire();
    }

    protected override void AnimateHide(Action callback)
    {
        callback.Fire();
    }

    /// <summary>
    /// Sub-panels are checked in this order; leaving presets redraws the graphs from the current
    /// gearbox, since selecting a preset may have drawn a stored one.
    /// </summary>
    public override void OnBackPressed()
    {
        if (testdrive != null)
        {
            LoadMain(testdrive.gameObject, null);
            testdrive = null;
        }
        else if (tuningStats != null)
        {
            LoadMain(tuningStats.gameObject, null);
            tuningStats = null;
        }
        else if (presets != null)
        {
            LoadMain(presets.gameObject, () => graphs.UpdatedGraphs());
            presets = null;
        }
        else if (!skeleton.IsBackButtonOverridden())
        {
            if (!tuningManager.GearboxOnStart.Equals(tuningManager.CurrentGearbox))
            {
                uiManager.Alert.Confirm(
                    "lblapplechanges",
                    "labelYes",
                    SaveCurrent,
                    "labelNo",
                    () => { skeleton.CloseScreen(this); });
            }
            else
            {
                skeleton.CloseScreen(this);
            }
        }
    }

    /// <summary>
    /// Reuses the sliders panel and graphs when they exist and creates them otherwise; graphs.Init
    /// runs every time so it hooks the current panel. Destroying toDestroy, unlocking and firing
    /// finished all wait for the animation to end.
    /// </summary>
    private void LoadMain(GameObject toDestroy, Action finished)
    {
        var inputLock = uiManager.LockInput();
        if (slidersPanel == null)
        {
            slidersPanel = assetManager.InstantiatePrefab(slidersPrefab, skeleton.TuningPanelRoot);
            slidersPanel.InitGearboxTuning(skeleton.Footer);
            slidersPanel.OnGearboxApplied += () => { skeleton.Footer.OpenMenu(null); };
        }
        if (graphs == null)
        {
            graphs = assetManager.InstantiatePrefab(graphsPrefab, skeleton.GraphsRoot);
        }
        graphs.Init(slidersPanel);

        skeleton.Open();
        skeleton.Planimator.Play("TuningDrag", () =>
        {
            Destroy(toDestroy);
            inputLock.Unlock();
            finished.Fire();
        });
    }

    public void SaveCurrent()
    {
        tuningManager.Save(() => { skeleton.CloseScreen(this); });
    }

    public void OnTestdrive()
    {
        var inputLock = uiManager.LockInput();
        testdrive = assetManager.InstantiatePrefab(testdrivePrefab, skeleton.TestdriveRoot);
        skeleton.Footer.Hide();

        skeleton.Planimator.Play("SelectDistance", () =>
        {
            DestroyMain();
            inputLock.Unlock();
        });
    }

    /// <summary>
    /// slidersPanel can be null here, for example when stats opens from Start after a race without
    /// the main view being built.
    /// </summary>
    public void OnStats()
    {
        var inputLock = uiManager.LockInput();
        tuningStats = assetManager.InstantiatePrefab(statsPrefab, skeleton.StatsRoot);
        tuningStats.LoadRaceData += HideStatsAndApplyTuning;
        skeleton.Footer.Hide();

        skeleton.Planimator.Play("Stats", () =>
        {
            if (slidersPanel != null)
            {
                DestroyMain();
            }
            inputLock.Unlock();
        });
    }

    /// <summary>
    /// Keeps the graphs, which the presets panel draws previews into, and removes only the sliders;
    /// graphs must already exist when this runs.
    /// </summary>
    public void OnPresets()
    {
        var inputLock = uiManager.LockInput();
        presets = assetManager.InstantiatePrefab(presetsPrefab, skeleton.PresetsRoot);
        presets.Init(graphs);
        presets.LoadTuning += HidePresetsAndApplyTuning;

        skeleton.Footer.Hide();

        skeleton.Planimator.Play("Presets", () =>
        {
            Destroy(slidersPanel.gameObject);
            slidersPanel = null;
            inputLock.Unlock();
        });
    }

    private void HideStatsAndApplyTuning(GearboxTuning tuning)
    {
        LoadMain(tuningStats.gameObject, () => StartCoroutine(ApplyTuning(tuning)));
        tuningStats = null;
    }

    private void HidePresetsAndApplyTuning(GearboxTuning tuning)
    {
        LoadMain(presets.gameObject, () => StartCoroutine(ApplyTuning(tuning)));
        presets = null;
    }

    /// <summary>
    /// Waits a tenth of a second after the rebuilt main view is ready, then sets the manager's
    /// gearbox and pushes it into the sliders.
    /// </summary>
    private IEnumerator ApplyTuning(GearboxTuning tuning)
    {
        yield return new WaitForSeconds(0.1f);
        tuningManager.CurrentGearbox = tuning;
        slidersPanel.ApplyGearboxSliders(false);
    }

    /// <summary>
    /// Nulling both fields lets LoadMain create fresh instances next time.
    /// </summary>
    private void DestroyMain()
    {
        Destroy(slidersPanel.gameObject);
        Destroy(graphs.gameObject);
        slidersPanel = null;
        graphs = null;
    }
}
