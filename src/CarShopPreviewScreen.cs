/*
 * Shows a preview of the car currently loaded in the garage environment, where the player can
 * switch stock paints and start a free or paid test drive. Init injects dependencies, reads the
 * stock car and custom build from the environment, works out the test drive price and builds up to
 * seven paint buttons. Each paint choice is applied to the car model and stored in
 * CarAssetManager.CarToCustomizationData under the stock car id, which the shop screen reads when
 * it shows that car again. When the server allows the test drive, a temporary player car carrying
 * the custom build or the chosen paint is handed to RaceShopTestDrive through static fields and
 * the race loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using PlayerCars = EVTELIX.PlayerCars;

public class CarShopPreviewScreen : PlanimatedScreen
{
    [Inject]
    private Analytics analytics;
    [Inject]
    private CarPurchaseManager carPurchaseManager;
    [Inject]
    private EnvironmentManager environmentManager;
    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private Text testDrivePriceLabel;
    [SerializeField]
    private StockPaintElement colorButtonPrefab;
    [SerializeField]
    private RectTransform colorPaintsRoot;
    [SerializeField]
    private CarPreview carPreview;
    [SerializeField]
    private GameObject leftArrowButtonGO;
    [SerializeField]
    private GameObject rightArrowButtonGO;

    private CarCustomBuild customBuiltCar;
    private Car stockCar;
    private Price testDrivePrice;

    /// <summary>
    /// Buttons in creation order; selectedButtonIndex indexes into this list.
    /// </summary>
    private readonly List<StockPaintElement> paintButtons = new List<StockPaintElement>();
    private CarCustomizationData customizationData;
    private AbstractGarageEnvironment garageEnvironment;
    /// <summary>
    /// Starts at 0, so the first Select turns button 0 off before turning the chosen one on.
    /// </summary>
    private int selectedButtonIndex;
    /// <summary>
    /// Blocks a second request while one is pending; only the failure callback resets it.
    /// </summary>
    private bool testDrivePressed;

    protected override void OnStart()
    {
        Init();
    }

    public void Init()
    {
        DependencyInjector.Inject(this);
        InitVariables();
        InitView();
    }

    private void InitVariables()
    {
        if (garageEnvironment == null)
        {
            // The environment is cached on the first Init, but the cars and price are read again
            // on every Init.
            garageEnvironment = environmentManager.GetAbstractGarageEnvironment();
        }
        stockCar = garageEnvironment.CurrentStockCar;
        customBuiltCar = garageEnvironment.CurrentCustomBuiltCar;
        testDrivePrice = GetTestDrivePrice();
    }

    private void InitView()
    {
        // The price label is hidden for a free test drive.
        testDrivePriceLabel.gameObject.SetActive(!testDrivePrice.IsZero());
        testDrivePriceLabel.text = testDrivePrice.PremiumAmount.ToString();
        carPreview.Init();
        CreatePaintButtons();
        // With zero or one paint (custom builds create none), the arrows are hidden.
        if (paintButtons.Count <= 1)
        {
            leftArrowButtonGO.SetActive(false);
            rightArrowButtonGO.SetActive(false);
        }
    }

    public void OnTestDrivePressed()
    {
        // The funds check comes before the pending-request guard, so a shortfall always opens the
        // premium popup.
        if (!testDrivePrice.IsEnoughPremiumFunds(settings.Profile))
        {
            uiManager.Open<NotEnoughPremiumController>();
            return;
        }

        if (testDrivePressed)
        {
            return;
        }

        analytics.LogGameClicksInfo("TestDrive");
        testDrivePressed = true;
        carPurchaseManager.StartTestDrive(stockCar, customBuiltCar, testDrivePrice, OnTestDriveAvailable, delegate
        {
            testDrivePressed = false;
        });
    }

    public void ChoosePaintToTheLeft()
    {
        // Wraps around: with 7 buttons, left from index 0 goes to 6 and right from 6 goes to 0.
        var newIndex = selectedButtonIndex - 1;
        if (newIndex < 0)
        {
            newIndex = paintButtons.Count - 1;
        }
        Paint(paintButtons[newIndex]);
    }

    public void ChoosePaintToTheRight()
    {
        var newIndex = selectedButtonIndex + 1;
        if (newIndex >= paintButtons.Count)
        {
            newIndex = 0;
        }
        Paint(paintButtons[newIndex]);
    }

    public void Paint(GameObject button)
    {
        var paintButton = button.GetComponent<StockPaintElement>();
        Paint(paintButton);
    }

    private void Paint(StockPaintElement paintButton)
    {
        Select(paintButton);
        // CreatePaintButtons sets customizationData before its own Paint call.
        customizationData.StockPaintVariant = paintButton.customizationVariant;

        garageEnvironment.CurrentCar.CustomizationApplier.ApplyPaintWithDecals(customizationData);
        // The choice is kept under the stock car id so the shop screen can reapply it later.
        carAssetManager.CarToCustomizationData[stockCar.Id] = customizationData;
    }

    private void Select(StockPaintElement paintButton)
    {
        if (selectedButtonIndex >= 0)
        {
            paintButtons[selectedButtonIndex].SetSelect(false);
        }
        paintButton.SetSelect(true);
        selectedButtonIndex = paintButtons.IndexOf(paintButton);
    }

    private void OnTestDriveAvailable(CarDetails carDetails)
    {
        settings.Profile.CrossSessionData.LastPlayedEventType = 1;
        // The race reads distance and car from these static fields after LoadRace.
        RaceShopTestDrive.RaceDistance = Distance.DISTANCE_1_4;
        var testCar = new PlayerCar
        {
            CarId = stockCar.Id
        };
        var customizedStock = new PlayerCars.PlayerCar(settings.Cars, testCar)
        {
            Details = carDetails ?? settings.Cars[testCar.CarId].Details,
        };
        if (customBuiltCar != null)
        {
            // A custom build brings its whole customization and potential rank; a stock car only
            // carries its paint variant, if one is set.
            customizedStock.Customization = customBuiltCar.Customization;
            customizedStock.CarRank = customBuiltCar.PotentialRank;
        }
        else
        {
            var paintVariant = customizationData.StockPaintVariant;
            if (paintVariant != null)
            {
                customizedStock.Customization = new Customization();
                customizedStock.Customization.StockPaintVariant = paintVariant.Value;
            }
        }
        RaceShopTestDrive.CustomBuildCar = customBuiltCar;
        RaceShopTestDrive.CustomPlayerCar = customizedStock;
        uiManager.LoadRace<RaceShopTestDrive>(RaceTrack.AmsterdamNight);
    }

    private Price GetTestDrivePrice()
    {
        // The first test drive is always free.
        if (!settings.Profile.TestDriveUsed)
        {
            return new Price(); // Free first test drive
        }

        Price price;
        bool premiumOnly;
        if (customBuiltCar != null)
        {
            price = customBuiltCar.Price;
            premiumOnly = customBuiltCar.PremiumOnly;
        }
        else
        {
            price = stockCar.PurchasePrice;
            premiumOnly = stockCar.PremiumOnly;
        }

        // Since && binds tighter than ||, a car that is not premium-only is free when either
        // currency reaches 80%, while the premium check applies to every car. Example: an Amount
        // of 10000 rounds to 8000, so 8000 soft funds are enough.
        if (!premiumOnly && settings.Profile.Funds >= Mathf.RoundToInt(price.Amount * 0.8f) || settings.Profile.PremiumFunds >= Mathf.RoundToInt(price.PremiumAmount * 0.8f))
        {
            return new Price(); // Free test drive if the player has at least 80% of the car price
        }

        // Otherwise the fixed test drive price from config applies.
        return settings.GetPrice(network_commonConstants.CAR_TEST_DRIVE_PRICE_ID);
    }

    private void CreatePaintButtons()
    {
        if (customBuiltCar != null)
        {
            return; // Don't allow to paint customBuild car
        }
        var colorsPaintsCount = 0;
        // At most seven buttons are created.
        var desiredPaintsCount = 7;
        paintButtons.Clear();
        var stockPaintVariants = stockCar.Customizations.StockPaintVariants;
        var stockPaintVariantsMap = garageEnvironment.CurrentCar.Geometry.StockPaintVariants;
        foreach (var stockPaintVariant in stockPaintVariants)
        {
            if (colorsPaintsCount == desiredPaintsCount)
            {
                break;
            }
            Material stockPaint;
            // Variants with no material on the car model are skipped and do not count toward the
            // limit.
            if (stockPaintVariantsMap.TryGetValue(stockPaintVariant, out stockPaint))
            {
                string[] colors;
                // The key joins the lowercased asset name with the uppercased material name; a hit
                // gives the button color strings, a miss gives it the material.
                if (AssetsConfig.CARS_COLORS.TryGetValue(garageEnvironment.CurrentStockCar.AssetName.ToLower() + stockPaint.name.ToUpper(), out colors))
                {
                    CreateButton().Init(stockPaintVariant, colors);
                }
                else
                {
                    CreateButton().Init(stockPaintVariant, stockPaint);
                }
                ++colorsPaintsCount;
            }
        }
        // Restores an earlier choice for this car; if its variant has no button, no paint is
        // applied.
        carAssetManager.CarToCustomizationData.TryGetValue(stockCar.Id, out customizationData);
        StockPaintElement createdItem;
        if (customizationData != null)
        {
            createdItem = paintButtons.FirstOrDefault(item => item.customizationVariant == customizationData.StockPaintVariant);
        }
        else
        {
            // With no saved data the first button is used, if any paint button exists.
            createdItem = paintButtons.FirstOrDefault();
            // With no saved data, a new default entry is created and stored for this car.
            customizationData = new CarCustomizationData(new Customization(), stockCar.Customizations);
            carAssetManager.CarToCustomizationData.Add(stockCar.Id, customizationData);
        }
        if (createdItem != null)
        {
            Paint(createdItem.gameObject);
        }
    }

    private StockPaintElement CreateButton()
    {
        // The button is created under the paints root and added to the list, so list order matches
        // creation order.
        var stockPaintElement = Instantiate(colorButtonPrefab, colorPaintsRoot);
        paintButtons.Add(stockPaintElement);
        return stockPaintElement;
    }
}
