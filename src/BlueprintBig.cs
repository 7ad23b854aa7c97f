/*
 * Fills a large blueprint card with the car's brand, model and class, a star count and tint from
 * the blueprint's plus points, and the category header with its manufacturer logo. It also shows
 * the upgrade unit, one row per affected parameter with the CPR change, and the install price. The
 * card is filled either from an inventory item, which also shows the price, or from an upgrade
 * data model, which leaves the price panel as it was; SetToUnknownState shows placeholder text
 * instead. Each Select method writes its part of the card and fires OnStatsChanged. The car must
 * be set through SelectCarData before the category is shown, because the manufacturer logo is
 * looked up from it.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class BlueprintBig : InventoryItemTile
{
    [Inject]
    private CarAssetManager carAssetManager;

    [Inject]
    private UiFormatManager uiFormat;

    /**Iternal References */
    [SerializeField]
    private Planimator animator;

    [SerializeField]
    private Image backgroundColor;

    [SerializeField]
    private Image headerColor;


    [SerializeField, Header("Car Stats")]
    private Image brandImg;

    [SerializeField]
    private Text brandTxt;

    [SerializeField]
    private Text modelTxt;

    [SerializeField]
    private Image classImg;



    [SerializeField, Header("Blueprint stats")]
    private Transform starsRoot;

    [SerializeField]
    private Text categoryName;

    [SerializeField]
    private Text unitName;

    [SerializeField]
    private Image unitImg;

    [SerializeField]
    private Image manufacturerImg;


    [SerializeField, Header("Affects. Text-Name, Text-Value is expected children.")]
    private RectTransform paramTemplate;

    [SerializeField]
    private RectTransform paramRoot;

    [SerializeField, Header("Text-Value is expected child.")]
    private RectTransform cprRoot;


    [SerializeField, Header("Install price")]
    private RectTransform priceRoot;

    [SerializeField]
    private Image consumableIcon;

    [SerializeField]
    private Text consumableCount;

    [SerializeField]
    private Text cashText;


    public event Action OnStatsChanged;

    /// <summary>
    /// Car shown on the card; SelectCategory reads it for the manufacturer logo, so it has to be
    /// set first.
    /// </summary>
    private Car car;


    /// <summary>
    /// Puts the tile in its Normal animation state as soon as it wakes.
    /// </summary>
    private void Awake()
    {
        Anim_Normal();
    }
    
    public void Anim_Normal(Action onEnd = null)
    {
        animator.Play("Normal", onEnd);
    }

    public void Anim_CreateNew(Action onEnd = null)
    {
        animator.Play("CreateNew", onEnd);
    }

    public void Anim_Upgrade(Action onEnd = null)
    {
        animator.Play("Upgrade", onEnd);
    }



    /// <summary>
    /// Reads the blueprint from the item and looks up its stock car by CarId. The calls run in this
    /// order so that car is set before SelectCategory looks up the manufacturer logo;
    /// ShowAffectionsAndCpr also fills the price panel.
    /// </summary>
    public override void Init(InventoryItem item)
    {
        base.Init(item);
        var bp = item.UpgradeBlueprint;
        car = settings.Cars[bp.CarId];

        SelectCarData(car);
        SelectBpType(bp);
        SelectCategory(bp);
        SelectUnit(bp);
        ShowAffectionsAndCpr(bp);
    }

    /// <summary>
    /// Fills the card from a data model rather than an inventory item, so it injects dependencies
    /// itself and never calls UpdatePrice.
    /// </summary>
    public void Init(UpgradeItemDataModel item)
    {
        DependencyInjector.Inject(this);

        SelectCarData(settings.Cars[item.StockCarId]);
        SelectBpType((WildCardType)item.PlayerCarUpgrade.PlusPoints);
        SelectCategory(item.Category);
        SelectUnit(item.Category, item.Unit);
        ShowAffectionsAndCpr(item.Parameters, item.CarRankAffect);
    }

    public void SetToUnknownState(Car car)
    {
        // Injects only while the fields are still empty, so a tile already set up through Init is
        // not injected again.
        if (carAssetManager == null)
        {
            DependencyInjector.Inject(this);
        }

        this.car = car;
        // Index 0 of BackgroundColor tints both the background and the header in the unknown
        // state.
        backgroundColor.color = BackgroundColor[0];
        starsRoot.gameObject.SetActive(false);
        headerColor.color = BackgroundColor[0];
        categoryName.text = LocalizationExtensions.Localize("labelBlueprintBig_Unknown");
        manufacturerImg.gameObject.SetActive(false);
        ClearUnit();

        SelectCarData(car);
        // Reuses the row template itself as a single placeholder row showing the unknown label
        // with "---".
        UpdateParam(paramTemplate, LocalizationExtensions.Localize("labelBlueprintBig_Unknown"), "---");
    }

    private void SelectCarData(Car car)
    {
        this.car = car;
        brandImg.sprite = carAssetManager.GetBrandLogoFromAtlas(car.BrandName);
        brandTxt.text = LocalizationExtensions.Localize("brand_" + car.BrandId);
        modelTxt.text = car.ShortModelName;
        classImg.sprite = carAssetManager.GetClassTierLogo(car.CarClassTier);
    }

    public void SelectBpType(UpgradeBlueprint bp)
    {
        SelectBpType((WildCardType) bp.PlusPoints);
    }

    public void SelectBpType(WildCardType type)
    {
        // The plus-point type indexes BackgroundColor directly and also sets the star count below.
        Color color = BackgroundColor[(int)type];
        backgroundColor.color = color;
        starsRoot.gameObject.SetActive(true);

        // Shows the first type-many of three stars: for type 2, stars 0 and 1 are active and star
        // 2 is hidden. starsRoot needs at least three children.
        for (int i = 0; i < 3; i++)
        {
            starsRoot.GetChild(i).gameObject.SetActive(i < (int) type);
        }

        OnStatsChanged.Fire();
    }

    public void SelectCategory(UpgradeBlueprint bp)
    {
        // The category overload first sets a category-level logo, which is then replaced by the
        // blueprint-specific one.
        SelectCategory(bp.Category);
        manufacturerImg.sprite = SpriteManager.GetManufacturerLogo(car, bp);
    }
    
    public void SelectCategory(UpgradeCategory category)
    {
        Color color = UpgradeCategoryTile.Colors[category];
        headerColor.color = color;

        string nameKey = UpgradeCategoryTile.Title[category];
        string name = LocalizationExtensions.Localize(nameKey).ToUpper();
        categoryName.text = name;

        // Turns the logo back on, since SetToUnknownState hides it.
        manufacturerImg.gameObject.SetActive(true);
        manufacturerImg.sprite = SpriteManager.GetManufacturerLogo(car, category);

        OnStatsChanged.Fire();
    }

    public void ClearUnit()
    {
        unitName.text = LocalizationExtensions.Localize("labelBlueprintBig_Unknown");
        unitImg.sprite = SpriteManager.GetUpgradeUnitImageUnknown();
    }

    public void SelectUnit(UpgradeBlueprint bp)
    {
        // Same pattern as SelectCategory: the category and unit image is replaced by the
        // blueprint-specific one.
        SelectUnit(bp.Category, bp.Unit);
        unitImg.sprite = SpriteManager.GetUpgradeUnitImage(bp);
    }

    public void SelectUnit(UpgradeCategory category, UpgradeUnit unit)
    {
        unitName.text = LocalizationExtensions.GetUpgradeUnitName(category, unit, true);
        unitImg.sprite = SpriteManager.GetUpgradeUnitImage(category, unit);

        OnStatsChanged.Fire();
    }

    public void ShowAffectionsAndCpr(UpgradeBlueprint bp)
    {
        int cprDiff = 0;
        // Affections and the CPR change are computed for the blueprint's own stock car, not for
        // any player car.
        Car baseCar = settings.Cars[bp.CarId];
        var affections = Upgrade.GetAffections(baseCar, bp.Category, bp.Unit, bp.Schema, out cprDiff);
        ShowAffectionsAndCpr(affections, cprDiff);
        UpdatePrice(bp, baseCar);

    }

    public void ShowAffectionsAndCpr(List<Upgrade.Parameter> affections, int cprDiff)
    {
        // destroy previously created param displays
        foreach (RectTransform param in paramRoot)
        {
            // The template also lives under paramRoot, so it is kept; only clones from earlier
            // calls are destroyed.
            if (param != paramTemplate)
            {
                Destroy(param.gameObject);
            }
        }

        // reset param templates
        paramTemplate.gameObject.SetActive(false);

        // The template stays hidden and clones are switched on by UpdateParam. The CPR row is
        // shown again here; for example, cprDiff 5 reads "^5".
        cprRoot.gameObject.SetActive(true);
        cprRoot.Find("Text-Value").GetComponent<Text>().text = "^" + cprDiff;

        foreach (var affection in affections)
        {
            // One clone per affection, parented without keeping its world position so it takes the
            // layout of paramRoot.
            var param = Instantiate(paramTemplate);
            param.SetParent(paramRoot, false);

            string attributeName = LocalizationExtensions.Localize(affection.Attribute);
            string affectionText = affection.GetAffectText(false, true);

            UpdateParam(param, attributeName, affectionText);
        }


    }

    /// <summary>
    /// Expects Text-Name and Text-Value children on the row. It activates the row, which clones of
    /// the hidden template need.
    /// </summary>
    private void UpdateParam(Transform param, string nameStr, string valueStr)
    {
        var nameTxt = param.Find("Text-Name").GetComponent<Text>();
        var valueTxt = param.Find("Text-Value").GetComponent<Text>();
        nameTxt.text = nameStr;
        valueTxt.text = valueStr;

        param.gameObject.SetActive(true);
    }



    private void UpdatePrice(UpgradeBlueprint bp, Car stock)
    {
        // PlusPoints is cast to a blueprint type here, while SelectBpType casts the same value to
        // WildCardType.
        var price = Upgrade.GetUpgradePrice(stock, bp.Category, bp.Unit, (UpgradeBlueprintType)bp.PlusPoints);
        cashText.ShowSingleCurrency(price);
        uiFormat.FormatConsumables(consumableIcon, consumableCount, price);
        // The price panel and the cash text are both switched on after they are filled.
        priceRoot.gameObject.SetActive(true);
        cashText.gameObject.SetActive(true);
    }

}
