/*
 * Manages eight gearbox preset slots, shown as two rows of four toggles in one group. Init pairs
 * each toggle with its slot, marks slots that already hold a saved tuning and wires the Save, Load
 * and Clear buttons, which stay disabled until a slot is chosen. Choosing a slot previews that
 * preset on the shared graphs or, for an empty slot, the current gearbox. Each button asks for
 * confirmation; save and clear go through the upgrades manager and then refresh markers, while
 * load raises LoadTuning for the owner to apply.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class TuningPresets : MonoBehaviour
{
    [Inject]
    private UIManager uiManager;

    [Inject]
    private EVTELIX.Settings settings;

    [Inject]
    private TuningManager tuningManager;

    [Inject]
    private TickersManager tickersManager;

    [Inject]
    private CarUpgradesManager carUpgradesManager;

    [SerializeField]
    private Toggle a18;

    [SerializeField]
    private Toggle a14;

    [SerializeField]
    private Toggle a12;

    [SerializeField]
    private Toggle a1;

    [SerializeField]
    private Toggle b18;

    [SerializeField]
    private Toggle b14;

    [SerializeField]
    private Toggle b12;

    [SerializeField]
    private Toggle b1;

    [SerializeField]
    private ToggleGroup toggleGroup;

    [Header("Controls")]
    [SerializeField]
    private Button clearButton;

    [SerializeField]
    private Button saveButton;

    [SerializeField]
    private Button loadButton;

    public event Action<GearboxTuning> LoadTuning;

    private TuningGraphs tuningGraphs;

    /// <summary>
    /// Last slot turned on; Save, Load and Clear all act on it.
    /// </summary>
    private GearboxTuningPreset selectedSlot;

    /// <summary>
    /// Binds a slot to its toggle and the toggle's child SavedMarker, which starts hidden; every
    /// toggle must have that child.
    /// </summary>
    private struct Preset
    {
        public GearboxTuningPreset PresetType;
        public Toggle Toggle;
        public GameObject LoadedMarker;

        public Preset(GearboxTuningPreset type, Toggle t)
        {
            PresetType = type;
            Toggle = t;
            LoadedMarker = t.transform.Find("SavedMarker").gameObject;
            LoadedMarker.gameObject.SetActive(false);
        }
    }

    private readonly System.Collections.Generic.List<Preset> presets = new System.Collections.Generic.List<Preset>(8);

    public void Init(TuningGraphs graphs)
    {
        DependencyInjector.Inject(this);
        tuningGraphs = graphs;

        presets.Add(new Preset(GearboxTuningPreset.A_1_8, a18));
        presets.Add(new Preset(GearboxTuningPreset.A_1_4, a14));
        presets.Add(new Preset(GearboxTuningPreset.A_1_2, a12));
        presets.Add(new Preset(GearboxTuningPreset.A_1, a1));
        presets.Add(new Preset(GearboxTuningPreset.B_1_8, b18));
        presets.Add(new Preset(GearboxTuningPreset.B_1_4, b14));
        presets.Add(new Preset(GearboxTuningPreset.B_1_2, b12));
        presets.Add(new Preset(GearboxTuningPreset.B_1, b1));

        var savedPresets = settings.Profile.PlayerCars.CurrentCar.TuningPresets;
        for (var i = 0; i < presets.Count; i++)
        {
            var btn = presets[i];
            if (savedPresets.ContainsKey(btn.PresetType))
            {
                btn.LoadedMarker.gameObject.SetActive(true);
            }
            btn.Toggle.isOn = false;
            btn.Toggle.group = toggleGroup;
            // btn is a fresh copy per iteration, so each listener keeps its own preset type.
            btn.Toggle.onValueChanged.AddListener(val => { OnPresetSelected(val, btn.PresetType); });
        }

        saveButton.interactable = false;
        loadButton.interactable = false;
        clearButton.interactable = false;
        saveButton.onClick.AddListener(OnSave);
        loadButton.onClick.AddListener(OnLoad);
        clearButton.onClick.AddListener(OnClear);
    }

    /// <summary>
    /// Turn-off events from the group are ignored, so only the newly chosen slot updates the state.
    /// </summary>
    private void OnPresetSelected(bool value, GearboxTuningPreset preset)
    {
        if (!value)
        {
            return;
        }
        selectedSlot = preset;

        var hasValue = settings.Profile.PlayerCars.CurrentCar.TuningPresets.ContainsKey(preset);
        clearButton.interactable = hasValue;
        loadButton.interactable = hasValue;
        saveButton.interactable = true;
        if (hasValue)
        {
            tuningGraphs.UpdateGraphs(settings.Profile.PlayerCars.CurrentCar.TuningPresets[selectedSlot]);
        }
        else
        {
            tuningGraphs.UpdatedGraphs();
        }
    }

    private void OnSave()
    {
        uiManager.Alert.Confirm(
            "labelSavePresetComfirm",
            "labelYes",
            () =>
            {
                // Writes the current gearbox into the profile's preset dictionary under the
                // selected slot, replacing any earlier preset there, then sends that dictionary to
                // be saved.
                var newPresets = settings.Profile.PlayerCars.CurrentCar.TuningPresets;
                newPresets[selectedSlot] = tuningManager.CurrentGearbox;
                carUpgradesManager.SaveTuningPresets(newPresets, null, () => OnSuccess("labelPresetSaved".Localize()));
            },
            "labelNo");
    }

    private void OnLoad()
    {
        uiManager.Alert.Confirm(
            "labelLoadTuningFromPresetConfirm",
            "labelYes",
            () =>
                LoadTuning.Fire(settings.Profile.PlayerCars.CurrentCar.TuningPresets[selectedSlot]),
            "labelNo");
    }

    private void OnClear()
    {
        uiManager.Alert.Confirm(
            "labelClearPresetConfirm",
            "labelYes",
            () => { carUpgradesManager.DeleteTuningPresets(selectedSlot, () => OnSuccess("labelPresetRemoved".Localize())); },
            "labelNo");
    }

    /// <summary>
    /// Runs after a save or delete succeeds: resets every marker from the profile, then repeats the
    /// selection logic so button states and the graph match the slot's new content.
    /// </summary>
    private void OnSuccess(string message)
    {
        var savedPresets = settings.Profile.PlayerCars.CurrentCar.TuningPresets;
        for (var i = 0; i < presets.Count; i++)
        {
            presets[i].LoadedMarker.gameObject.SetActive(savedPresets.ContainsKey(presets[i].PresetType));
        }
        OnPresetSelected(true, selectedSlot);
        tickersManager.ShowMessage(message);
    }
}
