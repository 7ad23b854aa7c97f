/*
 * Shows one active inventory filter as a chip. The key's filter mode picks one of three displays:
 * a car (class tier logo, brand and model), an upgrade category (colour swatch and title), or a
 * plus-point count (that many star icons tinted with the plus-point colour). Init must be given a
 * key before Model is read. Each mode-specific setup injects dependencies itself, so the injected
 * fields are filled before they are used.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class FilterBlock : MonoBehaviour
{
    [Inject] private Settings settings;
    [Inject] CarAssetManager carAssets;
    [Inject] UIAssetManager uiAssets;

    [SerializeField] Image background;
    [SerializeField] List<Image> images;
    [SerializeField] Text boldText;
    [SerializeField] Text italicText;

    public MechanicInventoryFilter.FilterKey Model { get; private set; }

    RectTransform rect;

    public RectTransform Rect
    {
        get
        {
            if (rect == null) { rect = GetComponent<RectTransform>();}
            return rect;
        }
    }

    public void Init(MechanicInventoryFilter.FilterKey key)
    {
        Model = key;

        // Only the value matching the mode is read, and a mode outside the three cases throws.
        switch (key.GetFilterMode())
        {
            case MechanicInventoryFilter.FilterMode.ByCar:
                InitCar(key.StockCarId.Value);
                break;
            case MechanicInventoryFilter.FilterMode.ByCategory:
                InitCategory(key.Category.Value);
                break;
            case MechanicInventoryFilter.FilterMode.ByPlusPoints:
                InitPlusPoints(key.PlusPoints.Value);
                break;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    void InitCar(int carId)
    {
        DependencyInjector.Inject(this);
        var car = settings.Cars[carId];
        // Hides every image first so a reused chip keeps no icons from an earlier mode; only the
        // first image is shown for a car.
        images.ForEach(i => i.gameObject.SetActive(false));
        images[0].gameObject.SetActive(true);
        // Resets the tint to white, since category mode tints this same image.
        images[0].color = Color.white;
        images[0].sprite = carAssets.GetClassTierLogo(car.CarClassTier);

        boldText.text = ("brand_" + car.BrandId).Localize();
        italicText.text = car.ShortModelName;
    }

    void InitCategory(UpgradeCategory category)
    {
        DependencyInjector.Inject(this);
        images.ForEach(i => i.gameObject.SetActive(false));
        images[0].gameObject.SetActive(true);
        // Clearing the sprite leaves the image as a plain swatch in the category colour.
        images[0].sprite = null;
        images[0].color = UpgradeCategoryTile.Colors[category];
        boldText.text = UpgradeCategoryTile.Title[category].Localize().ToUpper();
        italicText.text = string.Empty;
    }

    void InitPlusPoints(int plusStars)
    {
        DependencyInjector.Inject(this);
        images.ForEach(i => i.gameObject.SetActive(false));
        // One star per plus point, so images needs at least plusStars entries; for example, 3 plus
        // points enables images 0 to 2.
        for (int i = 0; i < plusStars; i++)
        {
            images[i].gameObject.SetActive(true);
            images[i].sprite = uiAssets.LoadSpriteFromAtlas("StarBP", "Main");
            // The colour table only holds keys 0 to 3.
            images[i].color = InventoryItemTile.BackgroundColor[plusStars];
        }

        boldText.text = ("labelCrewMechanicManageFilter_PlusPoints_" + plusStars).Localize();
        italicText.text = string.Empty;
    }
}
