/*
 * Shows one shop offer, a stock car or a custom build, as a toggleable tile. InitShop fills in the
 * brand, model and class icon, loads the thumbnail and then picks the ribbons. All ribbons are
 * hidden first. The discount ribbon comes from the price manager, and the status, custom-build and
 * tuning-atelier ribbons depend on the config and on whether the offer carries a custom build.
 * Awake must run before InitShop, because it builds the ribbon list that InitRibbons goes through.
 */
using System.Collections.Generic;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using CustomBuildOrStock = EVTELIX.Cars.CustomBuildOrStock;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Toggle))]
public class CarTileShop : MonoBehaviour
{
    [Inject]
    Settings settings;
    [Inject]
    PriceManager priceManager;
    [Inject]
    UIAssetManager assetManager;
    [Inject]
    CarAssetManager carAssetManager;

    [SerializeField, Header("generic")]
    RawImage carThumbnail;
    [SerializeField]
    Text carBrand;
    [SerializeField]
    Text carModel;
    [SerializeField]
    Text cprLabel;
    [SerializeField]
    Image classImage;
    /// <summary>
    /// Text tint applied to the brand and model when the car is out of stock.
    /// </summary>
    [SerializeField]
    Color outOfStockColor;

    [SerializeField, Header("ribbons")]
    GameObject discountRibbon;
    [SerializeField]
    Text discountLabel;
    [SerializeField]
    GameObject newRibbon;
    [SerializeField]
    GameObject outOfStockRibbon;
    [SerializeField]
    GameObject inStockRibbon;
    [SerializeField]
    GameObject customBuildRibbon;
    [SerializeField]
    GameObject tuningAtelierRibbon;

    /// <summary>
    /// Every ribbon object, so InitRibbons can hide them all before turning on the ones that apply.
    /// </summary>
    List<GameObject> ribbons;
    
    RectTransform root;
    public RectTransform Rect
    {
        get
        {
            if( root == null )
            {
                root = GetComponent<RectTransform>();
            }
            return root;
        }
    }

    Toggle toggle;
    public Toggle Toggle
    {
        get
        {
            if( toggle == null )
            {
                toggle = GetComponent<Toggle>();
            }
            return toggle;
        }
    }

    void Awake()
    {
        DependencyInjector.Inject(this);

        ribbons = new List<GameObject>{ discountRibbon, newRibbon, outOfStockRibbon, inStockRibbon, customBuildRibbon, tuningAtelierRibbon };
    }

    public void InitShop(CustomBuildOrStock data)
    {
        InitCommon(data.Car);
        RefreshLogo(data);
        InitRibbons(data);
    }

    private void InitCommon(Car car)
    {
        carBrand.text = car.BrandName;
        carModel.text = car.ShortModelName;

        classImage.sprite = assetManager.LoadSpriteFromAtlas(car.CarClassTier.GetIconName(), "Main");
    }

    public void RefreshLogo(CustomBuildOrStock shopData)
    {
        // Resets the tint so the texture shows in its own colors.
        carThumbnail.color = Color.white;
        carThumbnail.texture = carAssetManager.GetCarThumbnail(shopData);
    }

    private void InitRibbons(CustomBuildOrStock car)
    {
        ribbons.ForEach(obj => obj.SetActive(false));

        // Null means no offer and no discount ribbon; an offer with no percentage set shows only
        // the sale label.
        var discountInPercent = priceManager.GetCarOffer(car);
        if (discountInPercent != null)
        {
            discountRibbon.SetActive(true);
            discountLabel.text = "labelSaleMarker".Localize();
            if (discountInPercent.__isset.discountInPercent)
            {
                // Example: a 20 percent offer gives the localized sale label, a line break, then
                // "20%".
                discountLabel.text += "\n" + priceManager.GetCarOffer(car).DiscountInPercent + "%";
            }
        }

        cprLabel.text = string.Empty;
        // Tuning-atelier cars show the status ribbons and the atelier ribbon; the potential rank
        // appears only when there is a custom build.
        if(settings.Config.IsTuningAtelierCar(car.Car)){
            if(car.CustomBuild != null)
            {
                cprLabel.text = "<color=#F65C01FF>^</color>" + car.CustomBuild.PotentialRank;
            }
            InitStatusRibbons(car.Car); //keep others ribbons
            tuningAtelierRibbon.SetActive(true);
            
        }
        else
        {
            // For other cars, a custom build replaces the status ribbons with the custom-build
            // ribbon and the potential rank.
            if (car.CustomBuild != null)
            {
                customBuildRibbon.SetActive(true);
                cprLabel.text = "<color=#F65C01FF>^</color>" + car.CustomBuild.PotentialRank;
            }
            else
            {
                InitStatusRibbons(car.Car);
            }
        }
    }

    private void InitStatusRibbons(Car data){
        newRibbon.SetActive(settings.Config.IsNew(data));
        outOfStockRibbon.SetActive(settings.Config.IsOutOfStock(data));
        inStockRibbon.SetActive(settings.Config.IsInStockMarked(data));

        // An out-of-stock car also has its brand and model text tinted.
        if(settings.Config.IsOutOfStock(data)){
            carBrand.color = outOfStockColor;
            carModel.color = outOfStockColor;
        }
    }
}
