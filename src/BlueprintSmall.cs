/*
 * Fills a small blueprint tile from an inventory item's upgrade blueprint. The header texts, icon
 * and colours come from the blueprint's category, unit and plus points. A CPR difference and a
 * list of parameter rows show how the blueprint would change a car. Awake must run before any
 * affection display, because it gathers the reusable parameter rows from the pool. Init computes
 * affections at once, while Init_NoAffection skips them so a caller can compute or reuse them
 * later and pass the result to ShowCprAndAffections, as the queued updater does.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class BlueprintSmall : InventoryItemTile
{
    [Inject] private UiFormatManager uiFormatter;

    [SerializeField] Planimator animator;
    [SerializeField] Toggle toggle;
    [SerializeField] Image mainIcon;
    [SerializeField] Image background;
    [Header("Header"), SerializeField] Image headerBack;
    [SerializeField] Text categoryName;
    [SerializeField] Text unitName;
    [Header("CPR"), SerializeField] Text cprText;
    [SerializeField] GameObject cprUp;
    [SerializeField] GameObject cprDown;
    [Header("Text-Name, Text-Value is expected in every children.")]
    [SerializeField] RectTransform paramPool;
    [Header("Modify"), SerializeField]Image redrawIcon;
    [SerializeField]Image upgradeIcon;

    /// <summary>
    /// Parameter rows gathered once in Awake; row i shows affection i, and rows beyond the
    /// affection count are disabled.
    /// </summary>
    List<BlueprintParameterView> paramsCache;
    RectTransform rect;

    public RectTransform Rect
    {
        get
        {
            // Looked up lazily so GetComponent runs at most once per tile.
            if (rect == null) { rect = GetComponent<RectTransform>();}
            return rect;
        }
    }

    public Toggle Toggle { get { return toggle; } }

    void Awake()
    {
        paramsCache = BlueprintParameterView.CollectViews(paramPool);
    }

    public override void Init(InventoryItem item)
    {
        base.Init(item);

        Init_NoAffection(item);
        CalculateAndShowAffections();

        // After a full init the Toggle component is disabled, so a tile built through this path
        // does not respond to selection.
        Toggle.enabled = false;
    }

    public void Init_NoAffection(InventoryItem item)
    {
        base.Init(item);
        var bp = item.UpgradeBlueprint;

        categoryName.text = UpgradeCategoryTile.Title[bp.Category].Localize().ToUpper();
        unitName.text = bp.Category.GetUpgradeUnitName(bp.Unit, true);
        mainIcon.sprite = this.SpriteManager.GetUpgradeUnitImage(bp);
        headerBack.color = UpgradeCategoryTile.Colors[bp.Category];
        // Indexes the shared colour table by plus points, which only has keys 0 to 3; any other
        // value throws.
        background.color = InventoryItemTile.BackgroundColor[bp.PlusPoints];

        UpdateViewMode();
    }

    public void ShowModificationMarkers(MechanicInventory inventory)
    {
        var bp = Item.UpgradeBlueprint;
        upgradeIcon.gameObject.SetActive(inventory.UpgradersForBp(bp) != 0);
        redrawIcon.gameObject.SetActive(inventory.RedrawersForBp(bp) != 0);
    }

    public void UpdateViewMode()
    {
        animator.Play(Options.IsBlueprintsAdvancedView ? "AdvancedMode" : "SimpleMode");
    }

    public UpgradeData CalculateAndShowAffections()
    {
        // For the player's current car, affections are measured against what that car already has;
        // otherwise they come from the car definition for the blueprint's category, unit and
        // schema.
        var currentCar = settings.Profile.PlayerCars.CurrentCar.StockCar.Id == Item.UpgradeBlueprint.CarId;

        int cpr;
        List<EVTELIX.Upgrade.Parameter> relativeAffections = null;

        if (currentCar)
        {
            relativeAffections = settings.Profile.PlayerCars.CurrentCar.GetAffectionsRelativeCpr(Item.UpgradeBlueprint, out cpr,
                true);
        }
        else
        {
            relativeAffections = settings.Cars[Item.UpgradeBlueprint.CarId].GetAffections(
            Item.UpgradeBlueprint.Category, Item.UpgradeBlueprint.Unit, Item.UpgradeBlueprint.Schema, out cpr);
        }

        UpgradeData result = new UpgradeData() { CprDiff = cpr, Params = relativeAffections };
        ShowCprAndAffections(result);
        return result;
    }

    public void ShowCprAndAffections(UpgradeData upgradeData)
    {
        cprText.FormatCpr(upgradeData.CprDiff);
        // Overwrites the text with a caret and the absolute difference, and the up and down
        // markers show the sign. For example, -12 shows "^12" with cprDown active, and 0 shows
        // "^0" with neither marker.
        cprText.text = "^" + Mathf.Abs(upgradeData.CprDiff);
        cprUp.SetActive(upgradeData.CprDiff > 0);
        cprDown.SetActive(upgradeData.CprDiff < 0);
        var i = 0;
        // Assumes there are no more affections than cached rows.
        for (i = 0; i < upgradeData.Params.Count; i++)
        {
            var value = upgradeData.Params[i];
            paramsCache[i].FormatUpgradeBlueprint(settings.Profile.PlayerCars.CurrentCar.StockCar.Id, Item.UpgradeBlueprint, value, false);
        }

        // Continues from where the first loop stopped and disables every leftover row.
        for (; i < paramsCache.Count; i++)
        {
            paramsCache[i].Disable();
        }

        // Forces an immediate layout pass so the pool's size matches the rows just enabled or
        // disabled in this frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(paramPool);
    }

    /// <summary>
    /// Result of one affection calculation, kept so it can be cached and replayed on other tiles
    /// showing the same blueprint.
    /// </summary>
    public class UpgradeData
    {
        public int CprDiff;
        public List<EVTELIX.Upgrade.Parameter> Params;
    }
}
