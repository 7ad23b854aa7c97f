using System;
using System.Collections;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The mechanic's manage state: the list of blueprints that an improver can work on. The selected
/// blueprint is shown on the control panel with what can be done to it; upgrading raises its plus
/// points with an upgrader, modifying redraws it with a redrawer.
/// </summary>
public class MechanicScreenManageBlueprints : MonoBehaviour
{
    [Inject] private Settings settings;
    [Inject] private MechanicManager mechanicManager;

    [SerializeField] private MechanicScreenManageList list;

    private MechanicScreenControlPanel panel;
    private MechanicInventory inventory;
    private MechanicScreenStatusBar statusBar;
    private InventoryItem selected;

    public event Action OnStateOver;

    public void Init(Planimator animator, MechanicScreenControlPanel panel, MechanicInventory inventory, MechanicScreenStatusBar statusBar)
    {
        DependencyInjector.Inject(this);
        this.panel = panel;
        this.inventory = inventory;
        this.statusBar = statusBar;

        panel.Init(inventory);
        panel.Buttons_HideAll();
        statusBar.Refresh("btnLabelMechanic".Localize(), "labelCrewMechanicStatusBarManageBp".Localize());
        list.BpSelected += OnBpSelected;
    }

    public IEnumerator Load()
    {
        yield return StartCoroutine(list.Setup(inventory));
    }

    /// <summary>
    /// The state has no inner step to go back to.
    /// </summary>
    public bool OverrideBack()
    {
        return false;
    }

    private void OnBpSelected(InventoryItem item)
    {
        selected = item;
        panel.ResetToOnePrint(item, () =>
        {
            panel.Blueprint.Init(item);
            panel.Buttons_BpOptions_Enable(item.UpgradeBlueprint);
        });
    }

    public void OnUpgradeClick()
    {
        var type = selected.UpgradeBlueprint.GetBpUpgradeType();
        if (type.HasValue)
        {
            Improve(type.Value);
        }
    }

    public void OnModifyClick()
    {
        var type = selected.UpgradeBlueprint.GetBpRedrawType();
        if (type.HasValue)
        {
            Improve(type.Value);
        }
    }

    /// <summary>
    /// The old and the new blueprint are compared on the panel; the state ends when the
    /// comparison has played.
    /// </summary>
    private void Improve(UpgradeBlueprintImproverType type)
    {
        InventoryItem improver;
        var key = new System.Collections.Generic.KeyValuePair<UpgradeBlueprintImproverType, int>(type, selected.UpgradeBlueprint.CarId);
        if (!inventory.OneImproverForCar.TryGetValue(key, out improver))
        {
            return;
        }

        var old = new InventoryItem { Id = selected.Id, UpgradeBlueprint = new UpgradeBlueprint
        {
            CarId = selected.UpgradeBlueprint.CarId,
            Category = selected.UpgradeBlueprint.Category,
            Unit = selected.UpgradeBlueprint.Unit,
            Schema = selected.UpgradeBlueprint.Schema,
            PlusPoints = selected.UpgradeBlueprint.PlusPoints
        } };
        panel.Buttons_BpOptions_Disable();
        mechanicManager.ModifyOrUpgradeBlueprint(selected, improver, settings.Profile.PlayerCars.CurrentCar, response =>
        {
            panel.ShowCompareAnimation(old, response.InventoryItem, () => OnStateOver.Fire());
        }, e =>
        {
            if (!ErrorHandler.IsNetworkError(e))
            {
                OnStateOver.Fire();
            }
        });
    }
}
