/*
 * Shows an improver card from an inventory item or the improver itself, filling the type, car
 * name, icon, stars and new marker. The settings field is injected in Awake before Init uses it.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Small improver card: the improver's type and stars and the car it serves.
/// </summary>
public class ItemSmallImproverSubcontroller : AbstractItemSubcontroller
{
    [Inject]
    private Settings settings;

    [SerializeField]
    private UILabel typeLabel;
    [SerializeField]
    private UILabel carNameLabel;
    [SerializeField]
    private UISprite iconSprite;
    [SerializeField]
    private GameObject[] starGOs;
    [SerializeField]
    private GameObject markerNewGO;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    public void Init(InventoryItem item, bool isNew)
    {
        Init(item.UpgradeBlueprintImprover, isNew);
    }

    public void Init(UpgradeBlueprintImprover improver, bool isNew)
    {
        typeLabel.text = ("labelInventory_Improver_" + improver.Type).Localize();
        // The improver's car id must be a key in the settings' cars.
        carNameLabel.text = settings.Cars[improver.CarId].ModelName;
        // The sprite name is built from the improver type.
        iconSprite.spriteName = "Reward-Improver-Small-" + improver.Type;
        int stars = improver.GetImproverStars();
        for (int i = 0; i < starGOs.Length; i++)
        {
            // Lights the first stars-many objects and hides the rest.
            starGOs[i].SetActive(i < stars);
        }
        markerNewGO.SetActive(isNew);
    }
}
