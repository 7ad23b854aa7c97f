/*
 * Lets a new player browse the cars returned by NewPlayerSelectableCars, pick a paint and take
 * one. index chooses the shown car. Switching wraps around the list, destroys the paint buttons
 * and fades a loading indicator while the environment loads the stock car, then builds a fresh
 * customization and new buttons. Choose buys the shown stock car at zero price with the chosen
 * customization and loads the lobby.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FirstCarController : NguiScreenController
{
    [SerializeField]
    private LoadingIndicatorFade loadingIndicator;
    [SerializeField]
    private GameObject colorButtonPrefab;
    [SerializeField]
    private CarDetailsUI carDetailsUI;

    [Inject]
    private EnvironmentManager envManager;

    [Inject]
    private CarPurchaseManager carPurchaseManager;

    [Inject]
    private CarAssetManager carAssetManager;

    private int index;
    private GarageEnvironment env;
    private CarCustomizationData customization;
    /// <summary>
    /// -1 means no paint is selected; CreatePaintButtons paints the first button it creates while
    /// this is -1.
    /// </summary>
    private int selectedButtonIndex = -1;
    private readonly List<GameObject> paintButtons = new List<GameObject>();

    public List<EVTELIX.Cars.Car> AvailableCars { get; private set; }

    /// <summary>
    /// Switch keeps index within range using a modulo, so this fails only if the list is empty.
    /// </summary>
    public EVTELIX.Cars.Car CurrentCar()
    {
        return AvailableCars[index];
    }

    protected override void OnStart()
    {
        AvailableCars = settings.Config.NewPlayerSelectableCars();
        env = envManager.GetGarageEnvironment<GarageEnvironment>();
        env.viewCarController.enabled = true;
        env.viewCarController.SetInitial();
        env.cameraMover.InstantDesired();
        var car = CurrentCar();
        customization = new CarCustomizationData(new Customization(), car.Customizations);

        // Buttons are built only after the model has loaded, because their colours come from the
        // loaded car's materials.
        env.ShowStockCar(car, () =>
        {
            CreatePaintButtons();
            uiManager.Loading.Hide();
        });

        UpdateCarInfo();
    }

    /// <summary>
    /// Empty on purpose, so the hardware back button does nothing on this screen.
    /// </summary>
    public override void OnHardwareBackPressed()
    {
    }

    private void CreatePaintButtons()
    {
        var limit = 7;
        var startPaint = 0;
        paintButtons.Clear();
        var variants = CurrentCar().Customizations.StockPaintVariants;
        var carMaterials = env.CurrentCar.Geometry.StockPaintVariants;

        foreach (var variant in variants)
        {
            Material carMaterial;

            // Variants with no material on the loaded model are skipped and don't count toward the
            // 7-button limit.
            if (!carMaterials.TryGetValue(variant, out carMaterial))
            {
                continue;
            }

            var color = CarPaintMaterialLibrary.GetOriginalColor(carMaterial);
            var paint = Instantiate(colorButtonPrefab);
            paint.SetActive(true);
            paint.name = variant.ToString();
            paint.transform.SetParent(colorButtonPrefab.transform.parent.parent, false);
            paint.GetComponent<UISprite>().color = color;
            paint.SlowlyGetFirstChildByName("Selection").SetActive(false);
            paintButtons.Add(paint);

            // Only the first button created is painted, because Paint then sets
            // selectedButtonIndex to 0 or more.
            if (selectedButtonIndex < 0)
            {
                Paint(paint);
            }

            startPaint++;

            if (startPaint >= limit)
            {
                break;
            }
        }

        colorButtonPrefab.transform.parent.parent.GetComponent<NguiLayouts.NguiLayoutResizeAndFillHorizontal>().ForceExecute();
    }

    public void Paint(GameObject button)
    {
        if (selectedButtonIndex >= 0)
        {
            paintButtons[selectedButtonIndex].SlowlyGetFirstChildByName("Selection").SetActive(false);
        }

        button.SlowlyGetFirstChildByName("Selection").SetActive(true);
        selectedButtonIndex = paintButtons.IndexOf(button);

        // The button name was set from variant.ToString(), so parsing it gives back the variant.
        customization.StockPaintVariant = (CustomizationVariant)Enum.Parse(typeof(CustomizationVariant), button.name);
        env.CurrentCar.CustomizationApplier.ApplyPaintWithDecals(customization);
    }

    public void SwitchPaintLeft()
    {
        var newIndex = selectedButtonIndex - 1;

        // Wraps left. Example with 5 buttons: from 0, newIndex -1 + 5 = 4.
        if (newIndex < 0)
        {
            newIndex += paintButtons.Count;
        }

        Paint(paintButtons[newIndex]);
    }

    public void SwitchPaintRight()
    {
        var newIndex = selectedButtonIndex + 1;

        // Wraps right. Example with 5 buttons: from 4, newIndex 5 - 5 = 0.
        if (newIndex >= paintButtons.Count)
        {
            newIndex -= paintButtons.Count;
        }

        Paint(paintButtons[newIndex]);
    }

    public void SwitchLeft()
    {
        Switch(-1);
    }

    public void SwitchRight()
    {
        Switch(1);
    }

    private void Switch(int offset)
    {
        // Count is added before the modulo so the result is never negative. Example: index 0,
        // offset -1, Count 3 gives (0 - 1 + 3) % 3 = 2.
        index = (index + offset + AvailableCars.Count) % AvailableCars.Count;
        selectedButtonIndex = -1;

        // Destroys every active direct child of the buttons' container; inactive children are
        // kept.
        foreach (Transform button in colorButtonPrefab.transform.parent.parent)
        {
            if (button.gameObject.activeSelf)
            {
                Destroy(button.gameObject);
            }
        }

        var car = CurrentCar();

        loadingIndicator.Fade(true, true, () =>
        {
            env.ShowStockCar(car, () =>
            {
                customization = new CarCustomizationData(new Customization(), car.Customizations);
                CreatePaintButtons();
                loadingIndicator.Fade(true);
            });
        });

        // Runs right away, so the text changes before the new model has loaded.
        UpdateCarInfo();
    }

    public void PreviewCar()
    {
        uiManager.Open<CarPreviewController>();
    }

    public void Choose()
    {
        uiManager.Loading.ShowDefault(() =>
        {
            // Bought at an empty Price. On success the new current car id is added to the
            // cross-session selected list before the lobby loads.
            carPurchaseManager.PurchaseCar(env.CurrentStockCar, string.Empty, string.Empty, null, new Price(), customization.ToThrift(), r =>
            {
                env.RenderGarageButtonBackground();
                settings.Profile.CrossSessionData.AddPlayerCarIdToSelectedList(settings.Profile.PlayerCars.CurrentCar.Id);
                uiManager.LoadScene(SceneName.Lobby);
            });
        });
    }

    private void UpdateCarInfo()
    {
        var uiModel = GetUIForCar(CurrentCar());

        carDetailsUI.Logo.mainTexture = uiModel.Logo;
        carDetailsUI.CarName.text = uiModel.CarText;
        carDetailsUI.EngineSpecs.text = uiModel.EngineText;
        carDetailsUI.WeightSpecs.text = uiModel.WeightText;
        carDetailsUI.TransmissionSpecs.text = uiModel.TransmissionDrive;
    }

    public UIModel GetUIForCar(EVTELIX.Cars.Car car)
    {
        var model = new UIModel();

        try
        {
            model.Logo = carAssetManager.GetBrandLogo(car.BrandName);
            model.CarText = car.BrandName + " " + car.ModelName;
            // Power and weight are converted to hp and lbs and cut to whole numbers.
            var power = (int)CarCalculator.KWtoHP(car.Power);
            model.EngineText = "labelCarStatPower".Localize(car.Displacement, car.Engine, power);
            var weight = (int)CarCalculator.KGtoLBS(car.Weight);
            model.WeightText = "labelCarStatWeight".Localize(weight);
            // 4WD, AWD and FWD all get the front-wheel label; every other gear type gets
            // rear-wheel.
            var isFrontDrive = car.Details.GearType == GearType.GEAR_4WD || car.Details.GearType == GearType.GEAR_AWD || car.Details.GearType == GearType.GEAR_FWD;
            var key = isFrontDrive ? "labelFrontWheel" : "labelRearWheel";
            model.TransmissionDrive = key.Localize();
        }
        catch (Exception)
        {
        }

        return model;
    }

    public struct UIModel
    {
        public Texture2D Logo;
        public string CarText;
        public string EngineText;
        public string WeightText;
        public string TransmissionDrive;
    }

    [Serializable]
    public struct CarDetailsUI
    {
        public UITexture Logo;
        public UILabel CarName;
        public UILabel EngineSpecs;
        public UILabel WeightSpecs;
        public UILabel TransmissionSpecs;
    }
}
