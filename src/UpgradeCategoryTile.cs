/*
 * Displays one upgrade category for the player's current car: its icon, colour, title and a row of
 * unit markers. Awake injects dependencies, then walks the nodes list by index, treating each
 * index as an UpgradeUnit value. Each node is hidden when the stock car lacks that unit, gets the
 * empty marker when nothing is installed, or otherwise shows the installed upgrade's marker. The
 * static Colors and Title tables map categories to colours and localisation keys and are reused by
 * blueprint tiles and filter chips.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeCategoryTile : MonoBehaviour
{
    [Inject] private Settings settings;
    [Inject] SpriteManager assets;

    [SerializeField] UpgradeCategory category;

    [SerializeField] Image categoryColor;
    [SerializeField] Image categoryIm;
    [SerializeField] Text titleTxt;

    [Header("Should be 5 items here.")]
    [SerializeField] List<Image> nodes;

    /// <summary>
    /// Looking up a category that is not listed here throws.
    /// </summary>
    public static readonly Dictionary<UpgradeCategory, Color> Colors =
        new Dictionary<UpgradeCategory, Color>()
        {
            {UpgradeCategory.ENGINE, new Color32(204, 84, 0, 255)},
            {UpgradeCategory.FORCED_INDUCTION, new Color32(148, 9, 13, 255)},
            {UpgradeCategory.DRIVETRAIN, new Color32(5, 20, 125, 255)},
            {UpgradeCategory.INTAKE, new Color32(209, 162, 0, 255)},
            {UpgradeCategory.TIRES, new Color32(21, 128, 0, 255)},
            {UpgradeCategory.WEIGHT, new Color32(110, 48, 147, 255)},
            {UpgradeCategory.NITRO, new Color32(41, 186, 232, 255)},
        };

    public static readonly Dictionary<UpgradeCategory, string> Title =
        new Dictionary<UpgradeCategory, string>()
        {
            {UpgradeCategory.ENGINE, "labelUpgradeCategoryEngineCaps"},
            {UpgradeCategory.FORCED_INDUCTION, "labelUpgradeCategoryInductionCaps"},
            {UpgradeCategory.DRIVETRAIN, "labelUpgradeCategoryDrivetrainCaps"},
            {UpgradeCategory.INTAKE, "labelUpgradeCategoryIntakeCaps"},
            {UpgradeCategory.TIRES, "labelUpgradeCategoryTiresCaps"},
            {UpgradeCategory.WEIGHT, "labelUpgradeCategoryWeightCaps"},
            {UpgradeCategory.NITRO, "labelUpgradeCategoryNitroCaps"},
        };

    Toggle t;

    public UpgradeCategory Category { get { return category; } }

    public Toggle Toggle { get { if (t == null) { t = GetComponent<Toggle>();} return t; } }

    void Awake()
    {
        DependencyInjector.Inject(this);
        for (int i = 0; i < nodes.Count; i++)
        {
            // Node order must match UpgradeUnit numbering, because index i is cast straight to the
            // enum.
            SetUpUnit((UpgradeUnit)i, nodes[i]);
        }

        categoryIm.sprite = assets.GetUpgradeCategorySprite(category);
        categoryColor.color = Colors[category];
        titleTxt.text = Title[category].Localize().ToUpper();
    }

    void SetUpUnit(UpgradeUnit unit, Image image)
    {
        var playerCar = settings.Profile.PlayerCars.CurrentCar;
        var carHasThisUnit = playerCar.StockCar.HasUpgrade(category, unit);
        if (carHasThisUnit == false)
        {
            // never show elements which are absent
            image.gameObject.SetActive(false);
            return;
        }

        // Each level of the nested maps is checked, so a car with no active upgrades, or none for
        // this category or unit, gets the empty marker instead of throwing.
        bool hasInstalledUpgrade = playerCar.ActiveUpgrades != null
                                   && playerCar.ActiveUpgrades.ContainsKey(category)
                                   && playerCar.ActiveUpgrades[category].ContainsKey(unit);

        if (hasInstalledUpgrade == false)
        {
            // empty slot
            image.sprite = assets.GetEmptyUpgadeUnitMarker();
            return;
        }

        // The active entry for a unit is a key into that unit's purchased upgrades, and that key
        // picks the installed upgrade; matching purchased entries are required.
        var cat = playerCar.ActiveUpgrades[category];
        var carUpgrades = playerCar.PurchasedUpgrades[category];
        var installed = carUpgrades[unit][cat[unit]];
        image.sprite = assets.GetUpgadeUnitMarker(installed);
    }
}
