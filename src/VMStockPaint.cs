/*
 * Garage screen that lists a car's stock paint variants as buttons, highlights the current one and
 * applies a variant when it is painted. Initialize caches the garage environment, player car and
 * stock car that the later steps read, so it must run before the buttons are built. Customization
 * data is kept per stock car id in the CarAssetManager cache and written back on each paint;
 * leaving the screen saves a draft first.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using System;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using EVTELIX;


public class VMStockPaint : VMCustomizationBase
{
    #region Overrides

    protected override void Initialize()
    {
        // Cache references
        base.Initialize();
        this.garageEnvironment = this.environmentManager.GetAbstractGarageEnvironment();
        this.playerCar = this.garageEnvironment.CurrentPlayerCar;
        this.stockCar = this.playerCar.StockCar;

        // Do changes
        this.ResetCarView();

        // Generate paint buttons
        this.CreatePaintButtons();
    }

    public override void OnBackPressed()
    {
        // The draft is saved before the close starts; the main customization screen then opens
        // with its stock paint button selected.
        this.CustomizationManager.SaveDraft();
        this.CloseScreen(() =>
        {
            this.uiManager.Open<VMCustomizationMain>().SetSelectedButton(CustomizationButton.StockPaint);
        });
    }

    #endregion

    #region Service methods

    private void CreatePaintButtons()
    {
        this.SpawnPaintButtons();
        this.SelectCurrentPaintButton();
    }

    private void SpawnPaintButtons()
    {
        Dictionary<CustomizationVariant, Material> materials = garageEnvironment.CurrentCar.Geometry.StockPaintVariants;
        // Buttons follow the stock car's variant order; variants with no material on the loaded
        // car geometry get no button.
        List<CustomizationVariant> variants = stockCar.Customizations.StockPaintVariants;

        this.paintButtons.Clear();
        foreach (CustomizationVariant variant in variants)
        {
            Material material;
            if (!materials.TryGetValue(variant, out material))
                continue;

            var element = this.list.AddElement(true);
            string[] colors;
            var paintButtonObj = element.ItemBehaviour.gameObject;
            // The color lookup key is the lowercased asset name plus the uppercased material name,
            // e.g. "Coupe" and "red" give "coupeRED"; a hit initializes the button from colors, a
            // miss from the material.
            if (AssetsConfig.CARS_COLORS.TryGetValue(this.garageEnvironment.CurrentPlayerCar.AssetName.ToLower() + material.name.ToUpper(), out colors))
                paintButtonObj.GetComponent<StockPaintElement>().Init(variant, colors);
            else
                paintButtonObj.GetComponent<StockPaintElement>().Init(variant, material);

            paintButtons.Add(paintButtonObj);
        }
    }

    private void SelectCurrentPaintButton()
    {
        // TryGetValue sets customizationData to null on a miss, which the next check replaces with
        // fresh data built from the player car and stock customizations and cached under the stock
        // car id.
        this.carAssetManager.CarToCustomizationData.TryGetValue(stockCar.Id, out customizationData);
        if (customizationData == null)
        {
            this.customizationData = new CarCustomizationData(this.playerCar.Customization, this.stockCar.Customizations);
            this.carAssetManager.CarToCustomizationData.Add(this.stockCar.Id, this.customizationData);
        }

        GameObject button;
        // A pending draft variant takes priority over the variant saved on the player car; with
        // neither, the first button is used, if any button exists.
        if (this.customizationManager.DataCurrent != null && (this.customizationManager.DataCurrent.StockPaintVariant.HasValue))
        {
            button =
                this.paintButtons.FirstOrDefault(
                    item =>
                        item.GetComponent<StockPaintElement>().customizationVariant ==
                        this.customizationManager.DataCurrent.StockPaintVariant.Value);
        }
        else
        {
            // ReSharper disable once PossibleNullReferenceException
            button = this.playerCar.Customization != null && this.playerCar.Customization.__isset.stockPaintVariant ?
                this.paintButtons.FirstOrDefault(item => item.GetComponent<StockPaintElement>().customizationVariant == this.playerCar.Customization.StockPaintVariant) : this.paintButtons.FirstOrDefault();
        }

        if (button == null)
            return;
        // With a current draft whose CustomPaints is null, the variant is applied to the car;
        // otherwise the button is only highlighted.
        if (this.customizationManager.DataCurrent != null && this.customizationManager.DataCurrent.CarCustomizations.CustomPaints == null)
            this.Paint(button);
        else
            this.Select(button);
    }

    #endregion

    #region Fields

    [Inject] CarAssetManager carAssetManager;

    [Inject] EnvironmentManager environmentManager;

    [Inject] private CustomizationManager customizationManager;

    [SerializeField] private UniversalList list;

    private EVTELIX.Cars.Car stockCar;

    private EVTELIX.PlayerCars.PlayerCar playerCar;

    readonly List<GameObject> paintButtons = new List<GameObject>();

    private CarCustomizationData customizationData;

    private AbstractGarageEnvironment garageEnvironment;

    /// <summary>
    /// Index in paintButtons of the highlighted button; it starts at 0, so the first Select clears
    /// the first button's highlight.
    /// </summary>
    private int selectedButtonIndex = 0;

    #endregion

    public void Paint(GameObject button)
    {
        var paintButton = button.GetComponent<StockPaintElement>();

        this.Select(button);

        customizationData.StockPaintVariant = paintButton.customizationVariant;
        this.garageEnvironment.CurrentCar.CustomizationApplier.ApplyPaintWithDecals(customizationData);
        // The modified data is stored back under the stock car id so later opens reuse this
        // variant.
        this.carAssetManager.CarToCustomizationData[this.stockCar.Id] = customizationData;

        this.CustomizationManager.DoStockPaint(customizationData.StockPaintVariant.Value, true);
    }

    private void Select(GameObject button)
    {
        // IndexOf gives -1 for a button not in the list, and this guard then skips clearing a
        // highlight.
        if (this.selectedButtonIndex >= 0)
            this.paintButtons[this.selectedButtonIndex].GetComponent<StockPaintElement>().SetSelect(false);
        button.GetComponent<StockPaintElement>().SetSelect(true);
        this.selectedButtonIndex = this.paintButtons.IndexOf(button);
    }
}
