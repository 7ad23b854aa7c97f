/*
 * Builds the gearbox tuning list and keeps its sliders, the tuning manager's current gearbox and
 * the header buttons in step. InitGearboxTuning must run first. It stores the footer, spawns an
 * over-rev slider when that is unlocked, a final-drive slider, and one slider per gear when
 * advanced tuning is unlocked, then wires gamepad navigation and the header buttons. Slider moves
 * write into CurrentGearbox, push the value to the footer and refresh the buttons. Reset, factory
 * reset and save go the other way: they replace or keep CurrentGearbox and copy it back into the
 * sliders through ApplyGearboxSliders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class TuningGearboxPanel : MonoBehaviour
{
    [Inject]
    TuningManager tuningManager;

    [Inject]
    UIAssetManager assetManager;

    [Inject]
    Analytics analytics;

    [Inject]
    EVTELIX.Settings settings;

    [Header("Gearbox")]
    [SerializeField]
    RectTransform engineCategoryRoot;

    [SerializeField]
    RectTransform gearboxCategoryRoot;

    [SerializeField]
    TuningGearboxSlider sliderPrefab;

    [Header("General")]
    [SerializeField]
    SnapList snapList;

    [SerializeField]
    ToggleGroup toggleGroup;

    [SerializeField]
    TuningGamepadNavigation gamepadNavigation;

    [Header("Header")]
    [SerializeField]
    Button saveButton;

    [SerializeField]
    Button resetButton;

    [SerializeField]
    Button resetFactoryButton;

    /// <summary>
    /// Assigned in Init. Its OnBackToMenu clears the toggle selection, and its AdvancedInput
    /// receives the selected slider's value.
    /// </summary>
    TuningFooter footer;

    /// <summary>
    /// Null when over-rev tuning is locked, so each use is guarded.
    /// </summary>
    TuningGearboxSlider overRevSlider;

    TuningGearboxSlider finalDriveSlider;

    /// <summary>
    /// Null unless advanced tuning is unlocked. Index i maps to CurrentGearbox.Gears[i].
    /// </summary>
    List<TuningGearboxSlider> gearboxSliders;

    public event Action OnGearboxApplied;

    public event Action OnGearboxSliderMove;

    public void InitGearboxTuning(TuningFooter footer)
    {
        Init(footer);
        // The engine category header is removed when over-rev is locked. SpawnGearboxSliders reads
        // it only inside its unlocked branch.
        if (!tuningManager.OverRevUnlocked)
        {
            DestroyImmediate(engineCategoryRoot.gameObject);
        }

        gearboxCategoryRoot.gameObject.SetActive(true);

        SpawnGearboxSliders();

        // Must follow spawning so the navigation chain covers every created slider.
        InitGamepad();

        UpdateHeaderGearbox();

        saveButton.onClick.AddListener(OnSaveGearbox);
        resetButton.onClick.AddListener(OnResetGearbox);
        resetFactoryButton.onClick.AddListener(OnResetGearboxToStock);
    }

    private void Init(TuningFooter footer)
    {
        this.InjectDependency();

        this.footer = footer;
        this.footer.OnBackToMenu += () =>
        {
            UIExtensions.TurnOffAllToggles(toggleGroup);
        };

        // Deactivates the serialized slider template that instances are cloned from.
        sliderPrefab.gameObject.SetActive(false);
    }
    

    /// <summary>
    /// Copies CurrentGearbox into the sliders through CurrentVal, which doesn't raise slider
    /// callbacks, so nothing writes back into the gearbox. Among sliders whose rounded value
    /// differed, the last one checked wins: gears come after final drive, which comes after
    /// over-rev. Its toggle is turned on unless muteSlidersActivation is set. For example, if only
    /// gear 2 changed, gear 2's toggle becomes active.
    /// </summary>
    public void ApplyGearboxSliders(bool muteSlidersActivation = false)
    {
        TuningGearboxSlider tuningGearboxSlider = null;
        if (overRevSlider != null)
        {
            if (Convert.ToInt32(overRevSlider.CurrentVal) != tuningManager.CurrentGearbox.OverRevLimiter)
            {
                tuningGearboxSlider = overRevSlider;
            }

            overRevSlider.CurrentVal = tuningManager.CurrentGearbox.OverRevLimiter;
        }

        if (Convert.ToInt32(finalDriveSlider.CurrentVal) != tuningManager.CurrentGearbox.FinalDrive)
        {
            tuningGearboxSlider = finalDriveSlider;
        }
        finalDriveSlider.CurrentVal = tuningManager.CurrentGearbox.FinalDrive;

        if (gearboxSliders != null)
        {
            for (var i = 0; i < gearboxSliders.Count && i < tuningManager.CurrentGearbox.Gears.Count; i++)
            {
                if (Convert.ToInt32(gearboxSliders[i].CurrentVal) != tuningManager.CurrentGearbox.Gears[i])
                {
                    tuningGearboxSlider = gearboxSliders[i];
                }

                gearboxSliders[i].CurrentVal = tuningManager.CurrentGearbox.Gears[i];
            }
        }

        if (!muteSlidersActivation && tuningGearboxSlider != null)
        {
            tuningGearboxSlider.ActivateToggle();
        }

        // Resets the footer's advanced input. The header refresh and the move event then run once
        // for the whole batch.
        footer.AdvancedInput.OnReset();

        UpdateHeaderGearbox();
        OnGearboxSliderMove.Fire();
    }

    private void OnResetGearbox()
    {
        // Both reset paths mute toggle activation so the bulk update selects no slider.
        tuningManager.CurrentGearbox = tuningManager.GearboxOnStart;
        ApplyGearboxSliders(true);
    }

    private void OnResetGearboxToStock()
    {
        tuningManager.CurrentGearbox = tuningManager.StockGearbox;
        ApplyGearboxSliders(true);
    }

    private void OnSaveGearbox()
    {
        // Sliders are synced before saving. The header refresh and OnGearboxApplied wait for the
        // save callback.
        ApplyGearboxSliders(true);
        tuningManager.Save(() =>
        {
            UpdateHeaderGearbox();
            OnGearboxApplied.Fire();
        });
    }



    private void SpawnGearboxSliders()
    {
        var stockGearbox = tuningManager.StockGearbox;
        var savedGearbox = tuningManager.CurrentGearbox;

        var categoryTabColor = gearboxCategoryRoot.GetComponentInChildren<Image>().color;

        int from;
        int to;

        if (tuningManager.OverRevUnlocked)
        {
            // The over-rev range is the stock limiter scaled by one plus the converted min and max
            // percentage constants, each rounded to an integer.
            from = Mathf.RoundToInt((float)(stockGearbox.OverRevLimiter * (1 + MathfUtils.FromPercent100(network_profileConstants.OVER_REV_LIMITER_MIN_VALUE))));
            to = Mathf.RoundToInt((float)(stockGearbox.OverRevLimiter * (1 + MathfUtils.FromPercent100(network_profileConstants.OVER_REV_LIMITER_MAX_VALUE))));

            var slider = assetManager.InstantiatePrefab(sliderPrefab, snapList.ContentRoot, "OverRev");
            // Placed right after the engine category header in the list content.
            slider.transform.SetSiblingIndex(engineCategoryRoot.GetSiblingIndex() + 1);
            // Multiplier 1 and format "0" show the raw limiter value. The callback stores the
            // value rounded to an int and switches the footer to thousands steps.
            slider.Init("labelOverRev".Localize(), 1, "0")
                .SetSliderValues(savedGearbox.OverRevLimiter, from, to)
                .SetTabColor(engineCategoryRoot.GetComponentInChildren<Image>().color)
                .SetToggleGroup(toggleGroup)
                .SetCallback(s =>
                {
                    tuningManager.CurrentGearbox.OverRevLimiter = Convert.ToInt32(s.CurrentVal);
                    footer.AdvancedInput.UpdateAdjustmentBtns(TuningFooterAdvanced.THOUSANDS);
                    OnGearboxSlider(s);
                });
            overRevSlider = slider;
        }

        from = network_profileConstants.GEARBOX_TUNING_FINAL_DRIVE_MIN_VALUE;
        to = network_profileConstants.GEARBOX_TUNING_FINAL_DRIVE_MAX_VALUE;
        {
            var slider = assetManager.InstantiatePrefab(sliderPrefab, snapList.ContentRoot, "FinalDrive");
            slider.transform.SetSiblingIndex(gearboxCategoryRoot.GetSiblingIndex() + 1);
            // Raw integer values are shown scaled by 0.001, so a stored 3500 reads "3.500".
            slider.Init("labelFinalDrive".Localize(), 0.001f, "0.000")
                .SetSliderValues(savedGearbox.FinalDrive, from, to)
                .SetTabColor(categoryTabColor)
                .SetToggleGroup(toggleGroup)
                .SetCallback(s =>
                {
                    tuningManager.CurrentGearbox.FinalDrive = Convert.ToInt32(s.CurrentVal);
                    footer.AdvancedInput.UpdateAdjustmentBtns(TuningFooterAdvanced.FRACTIONS);
                    OnGearboxSlider(s);
                });
            finalDriveSlider = slider;
        }

        if (tuningManager.AdvancedUnlocked)
        {
            from = network_profileConstants.GEARBOX_TUNING_GEAR_MIN_VALUE;
            to = network_profileConstants.GEARBOX_TUNING_GEAR_MAX_VALUE;

            gearboxSliders = new List<TuningGearboxSlider>(savedGearbox.Gears.Count);

            // Gears are spawned last to first, each at header index + 2, right after the final
            // drive. Each insert pushes the earlier ones down, so the on-screen order ends up
            // Gear-0, Gear-1 and so on. With three gears, Gear-2 goes in, then Gear-1 above it,
            // then Gear-0 above both. Insert(0) likewise keeps gearboxSliders[i] matching
            // Gears[i].
            for (int i = savedGearbox.Gears.Count - 1; i >= 0; i--)
            {
                var gear = savedGearbox.Gears[i];

                var slider = assetManager.InstantiatePrefab(sliderPrefab, snapList.ContentRoot, "Gear-" + i);
                slider.transform.SetSiblingIndex(gearboxCategoryRoot.GetSiblingIndex() + 2);
                var label = ("labelGear" + (i + 1)).Localize();

                slider.Init(label, 0.001f, "0.000")
                    .SetSliderValues(gear, from, to)
                    .SetTabColor(categoryTabColor)
                    .SetToggleGroup(toggleGroup)
                    .SetCallback(s =>
                    {
                        footer.AdvancedInput.UpdateAdjustmentBtns(TuningFooterAdvanced.FRACTIONS);
                        UpdateGearbox(s);
                        OnGearboxSlider(s);
                    });
                gearboxSliders.Insert(0, slider);
            }
        }

        snapList.Align(false);
        snapList.SnapToMaxBound(snapList.ContentRoot);
    }

    private void OnGearboxSlider(TuningGearboxSlider s)
    {
        UpdateFooter(s);
        UpdateHeaderGearbox();
        OnGearboxSliderMove.Fire();
    }

    private void UpdateHeaderGearbox()
    {
        // Save and reset are enabled only while CurrentGearbox differs from the gearbox at panel
        // start. Factory reset is enabled only while it differs from stock.
        var canChange = !tuningManager.GearboxOnStart.Equals(tuningManager.CurrentGearbox);
        saveButton.interactable = canChange;
        resetButton.interactable = canChange;
        resetFactoryButton.interactable = !tuningManager.StockGearbox.Equals(tuningManager.CurrentGearbox);
    }

    /// <summary>
    /// Writes the moved gear and keeps the values ordered: every lower-index gear is raised to at
    /// least this value, and every higher-index gear is lowered to at most it. For example, Gears
    /// [3000, 2000, 1500] with gear 1 moved to 3200 becomes [3200, 3200, 1500]; moved to 1000 it
    /// becomes [3000, 1000, 1000]. Neighbours are set through CurrentVal, so their callbacks don't
    /// fire.
    /// </summary>
    private void UpdateGearbox(TuningGearboxSlider slider)
    {
        var gearIndex = gearboxSliders.FindIndex(s => s == slider);

        // Sliders not in the gear list, or beyond the gearbox's gear count, are ignored.
        if (gearIndex < 0 || gearIndex >= tuningManager.CurrentGearbox.Gears.Count)
            return;

        int sliderValue = Convert.ToInt32(slider.CurrentVal);
        tuningManager.CurrentGearbox.Gears[gearIndex] = sliderValue;

        for (int i = gearIndex - 1; i >= 0; i--)
        {
            if (slider.CurrentVal > gearboxSliders[i].CurrentVal)
            {
                gearboxSliders[i].CurrentVal = slider.CurrentVal;
                tuningManager.CurrentGearbox.Gears[i] = sliderValue;
            }
        }
        for (int i = gearIndex + 1; i < gearboxSliders.Count; i++)
        {
            if (slider.CurrentVal < gearboxSliders[i].CurrentVal)
            {
                gearboxSliders[i].CurrentVal = slider.CurrentVal;
                tuningManager.CurrentGearbox.Gears[i] = sliderValue;
            }
        }
    }

    private void UpdateFooter(TuningGearboxSlider slider)
    {
        footer.OpenAdvancedInput();
        footer.AdvancedInput.SetCurrentValue(slider);
    }

    /// <summary>
    /// Slider order follows the on-screen order: over-rev, final drive, then gears, which gives the
    /// navigation chain its up/down sequence.
    /// </summary>
    private void InitGamepad()
    {
        var sliders = new List<Slider>();

        if (overRevSlider != null)
        {
            sliders.Add(overRevSlider.Slider);
        }

        if (finalDriveSlider != null)
        {
            sliders.Add(finalDriveSlider.Slider);
        }

        if (gearboxSliders != null)
        {
            sliders.AddRange(gearboxSliders.Select(g => g.Slider));
        }
        gamepadNavigation.Init(sliders);
    }

}
