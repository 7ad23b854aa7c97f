/*
 * Shows how an upgrade blueprint would change a player car: the CPR difference with an up or down
 * arrow, and one parameter row per affected attribute, always in relative style. Rows come from
 * the children of paramsPool, wrapped by BlueprintParameterView.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class BlueprintRelativeParamsPanel : MonoBehaviour
{

    [Inject]
    private UiFormatManager uiFormatter;

    [Inject]
    private Settings settings;


    /////////////////////////////////////
    ///////////// Hierarchy /////////////

    [SerializeField, Header("Relative Values Panel")]
    private Text cprValue;

    [SerializeField]
    private Image cprUp;

    [SerializeField]
    private Image cprDown;


    [SerializeField, Header("Params")]
    private RectTransform paramsPool;

    private List<BlueprintParameterView> paramsCache;


    void Awake()
    {
        Init();
    }

    private void Init()
    {
        DependencyInjector.Inject(this);

        paramsCache = BlueprintParameterView.CollectViews(paramsPool);
    }

    public void UpdateRelativePanel(InventoryItem item, EVTELIX.PlayerCars.PlayerCar car)
    {
        // Injects and collects the rows again on every update, which also reactivates all of them
        // before the unused ones are hidden below.
        Init();

        int cprDiff;
        var affections = Upgrade.GetAffectionsRelativeCpr(car, item.UpgradeBlueprint, out cprDiff);

        cprValue.FormatCpr(cprDiff);
        // A cprDiff of zero hides both arrows.
        cprUp.gameObject.SetActive(cprDiff > 0);
        cprDown.gameObject.SetActive(cprDiff < 0);

        int i;
        // Fills as many rows as both lists allow: with 5 affections and 4 rows, the fifth
        // affection is not shown.
        for (i = 0; i < affections.Count && i < paramsCache.Count; i++)
        {
            paramsCache[i].FormatUpgradeBlueprint(settings.Profile.PlayerCars.CurrentCar.StockCar.Id, item.UpgradeBlueprint, affections[i], true);
        }

        // Hides any rows left over after the last affection.
        for (; i < paramsCache.Count; i++)
        {
            paramsCache[i].Disable();
        }
    }


}
