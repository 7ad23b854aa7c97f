using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The maintenance of the car after a race, each upgrade category on its own line and the total.
/// </summary>
public class ResultScreenMaintenanceController : NguiScreenController
{
    [Inject]
    private MaintenanceCalculator maintenance;

    // One label for each of "maintenance1" to "maintenance8", in that order.
    [SerializeField]
    private UILabel[] maintenanceLabels;

    protected override void OnStart()
    {
        Dictionary<string, int> maintenances = maintenance.Maintenances;
        for (int i = 0; i < maintenanceLabels.Length; i++)
        {
            int cost;
            maintenances.TryGetValue("maintenance" + (i + 1), out cost);
            maintenanceLabels[i].text = cost.ToString("0");
        }
    }

    public void OnCloseButton()
    {
        CloseScreen();
    }
}
