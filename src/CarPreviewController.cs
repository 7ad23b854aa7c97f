/*
 * Runs the car preview screen on top of the garage environment. OnStart caches the environment's
 * car, player car, stock car and custom build, then sets up the start, share, test-drive and paint
 * controls for the current scene. Pressing start runs DoStartEngine, which sets startPlayed. From
 * then on Update passes the pedal value to the car each frame, and about one second after the
 * start sound ends it swaps the start button for the pedal. In the shop, paint choices are kept in
 * the asset manager's per-car customization map, and OnTestDriveAvailable reads the chosen paint
 * when it builds the test-drive car.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CarPreviewController : NguiScreenController
{
    [SerializeField]
    private AudioClip onShownSound;

    [SerializeField]
    private AudioClip onHideSound;

    [SerializeField]
    private NoBindingButton facebookBtn;

    [SerializeField]
    private GameObject buttonAccel;
    
    [SerializeField]
    private NoBindingButton buttonStart;

    [SerializeField]
    private GameObject buttonStartLockSpriteGO;

    [SerializeField]
    private GameObject screenshotRootPrefab;

    [SerializeField]
    private NoBindingButton testDriveFree;
    [SerializeField]
    private NoBindingButton testDriveForGP;
    [SerializeField]
    private UILabel testDrivePriceLabel;
    [SerializeField]
    private GameObject colorButtonPrefab;
    [SerializeField]
    private GameObject tuningAtelierGO;
    [SerializeField]
    private UILabel tuningAtelierMsg;
    [SerializeField]
    private UITexture tuningAtelierLogo;

    private CarGarage car;
    private EVTELIX.Network.Thrift.Model.CarCustomBuild customBuiltCar;
    private EVTELIX.Cars.Car stockCar;
    private EVTELIX.PlayerCars.PlayerCar playerCar;
    private UISprite buttonAccelSprite;
    private ScreenshotRoot screenshotRoot;
    private List<GameObject> paintButtons = new List<GameObject>();
    private MusicController musicController;
    private CarCustomizationData customizationData;
    private AbstractGarageEnvironment garageEnvironment;
    /// <summary>
    /// Seconds counted after the start sound ends; reset to 0 by DoStartEngine, and Update shows
    /// the pedal once it reaches 1.
    /// </summary>
    private float startPause = 0.0f;
    /// <summary>
    /// Pedal state, 1 while pressed and 0 when released; Update copies it into the car only after
    /// the engine has started.
    /// </summary>
    private int accel;
    /// <summary>
    /// Position in paintButtons of the highlighted button; Select clears the highlight at this
    /// position before moving it.
    /// </summary>
    private int selectedButtonIndex;
    /// <summary>
    /// Set once by DoStartEngine and not cleared here; it gates Update and makes further start
    /// presses do nothing.
    /// </summary>
    private bool startPlayed = false;
    /// <summary>
    /// Stops repeated StartTestDrive requests; the second callback passed to StartTestDrive clears
    /// it.
    /// </summary>
    private bool testDrivePressed = false;
    /// <summary>
    /// Set only in the shop scene, where the test-drive buttons are visible.
    /// </summary>
    private EVTELIX.Network.Thrift.Model.Price testDrivePrice;

    [Inject]
    private Analytics analytics;

    [Inject]
    private FacebookClient facebookClient;

    [Inject]
    private CarPurchaseManager carPurchaseManager;

    [Inject]
    private EnvironmentManager environmentManager;

    [Inject]
    private CarAssetManager carAssetManager;

    [Inject]
    private TickersManager tickersManager;
    
    protected override void OnStart()
    {
        AudioTools.PlaySound(onShownSound, 1, 1);
        musicController = GameObject.FindObjectOfType<MusicController>();

        // Every later method works from these cached references, so the environment must already
        // hold the car when the screen starts.
        garageEnvironment = environmentManager.GetAbstractGarageEnvironment();
        garageEnvironment.EnableFreeCamera(true);
        car = garageEnvironment.CurrentCar;
        playerCar = garageEnvironment.CurrentPlayerCar;
        stockCar = garageEnvironment.CurrentStockCar;
        customBuiltCar = garageEnvironment.CurrentCustomBuiltCar;

        buttonAccelSprite = buttonAccel.GetComponent<UISprite>();
        // The pedal starts hidden and in its released sprite; Update reveals it after the engine
        // start.
        buttonAccelSprite.spriteName = "Engine_start_pedal_bt01";
        buttonAccel.SetActive(false);

        buttonStart.gameObject.SetActive(!SceneName.Customization.CurrentSceneIs());
        // Sharing is offered only for a car the player owns (playerCar not null) and only when
        // sharing is enabled.
        facebookBtn.gameObject.SetActive(playerCar != null && systemTools.IsFacebookSharingEnabled());

        if (SceneName.Shop.CurrentSceneIs())
        {
            CreatePaintButtons();

            // A zero price shows the free test-drive button; any other price shows the paid
            // button, labelled with the premium amount.
            testDrivePrice = GetTestDrivePrice();
            testDriveFree.gameObject.SetActive(testDrivePrice.IsZero());
            testDriveForGP.gameObject.SetActive(!testDrivePrice.IsZero());
            testDrivePriceLabel.text = testDrivePrice.PremiumAmount.ToString();

            buttonStart.SetEnabled(true, null);
            buttonStartLockSpriteGO.SetActive(false);

            // The tooltip is attached to whichever test-drive button is active, and is shown only
            // until the profile records a used test drive.
            if (!settings.Profile.TestDriveUsed)
            {
                TooltipSubcontroller.ShowTooltip(
                    (testDriveFree.gameObject.activeSelf ? testDriveFree : testDriveForGP).GetComponent<UIWidget>(),
                    TooltipSubcontroller.TooltipSide.TopRight,
                    "labelTDTtoSTooltip".Localize());
            }
        }
        else
        {
            testDriveFree.gameObject.SetActive(false);
            testDriveForGP.gameObject.SetActive(false);

            // Outside the shop, a blown engine on the profile's current car disables and locks the
            // start button. A missing profile or current car counts as not blown.
            var onEngineBlown = settings.Profile != null && 
                settings.Profile.PlayerCars.CurrentCar != null && 
                settings.Profile.PlayerCars.CurrentCar.EngineBlown;

            buttonStart.SetEnabled(!onEngineBlown, null);
            buttonStartLockSpriteGO.SetActive(onEngineBlown);
        }

        // Reads the atelier from the owned car's stock data, or from the previewed stock car if
        // the player doesn't own it; null hides the atelier block.
        var tuningAtelierOrNull = playerCar == null
            ? stockCar.TuningAtelier
            : playerCar.StockCar.TuningAtelier;

        tuningAtelierGO.SetActive(tuningAtelierOrNull != null);

        if (tuningAtelierOrNull != null)
        {
            // The localization key is "labelDesignedBy" followed by the atelier value.
            tuningAtelierMsg.text = ("labelDesignedBy" + tuningAtelierOrNull.Value).Localize();
            tuningAtelierLogo.mainTexture = carAssetManager.GetTuningAtelierLogo(tuningAtelierOrNull.Value);
        }
    }

    protected override void OnShow()
    {
        car.EnablePhysics(true);
    }

    protected override void OnHide()
    {
        car.EnablePhysics(false);
    }

    private void FixedUpdate()
    {
        // Advances the car simulation on Unity's fixed timestep while this component is active.
        CarX.Simulator.Instance.FixedTick();
    }

    private void Update()
    {
        if (car == null || !startPlayed)
        {
            return;
        }
        
        // Writes to the car only when the stored value differs from the pedal value.
        if (Math.Abs(car.Accelerate - accel) > Mathf.Epsilon)
        {
            car.Accelerate = accel;
        }

        // Once the pedal is visible this returns every frame, so the steps below run once: after
        // the start sound, startPause adds up deltaTime until it passes 1 second (about 60 frames
        // at 60 fps).
        if (buttonAccel.activeSelf || car.Sound.IsStartSoundPlaying())
        {
            return;
        }
        
        if (startPause < 1f)
        {
            startPause += Time.deltaTime;
            return;
        }

        car.Starter = 0;

        // Alpha is set to 0 before the pedal is activated, so it fades in instead of appearing at
        // full opacity.
        buttonAccelSprite.alpha = 0;
        buttonAccel.SetActive(true);
        
        // The start button fades out over 0.3 s; it is then deactivated and the share button works
        // again.
        TweenAlpha.Begin(buttonStart.gameObject, 0.3f, 0f, 1.0f)
            .SetOneShotOnFinished(() =>
            {
                buttonStart.gameObject.SetActive(false);
                facebookBtn.enabled = true;
            });

        TweenAlpha.Begin(buttonAccel, 0.3f, 1f, 0f);
    }

    /// <summary>
    /// Does nothing without a car; otherwise stops the engine, effects and garage sound and unmutes
    /// the music.
    /// </summary>
    private void StopSound()
    {
        if (car == null)
        {
            return;
        }

        car.StopEngine();
        car.CarVfx.StopEffects();
        car.Sound.PlayGarageSound(false);
        musicController.MuteMusic(false);
    }

    public void OnSharePressed()
    {
        // The button's enabled state keeps a second share from starting while one is in progress.
        if (!facebookBtn.IsEnabled)
        {
            return;
        }
        
        facebookBtn.SetEnabled(false, null);
        var inputLock = uiManager.LockInput();
        analytics.LogGameClicksInfo("ShareScreenshot");
        // While screenshotRoot is set, OnBackPressed does nothing; DelayUnlock clears it.
        screenshotRoot = Instantiate(screenshotRootPrefab).GetComponent<ScreenshotRoot>();
        screenshotRoot.MakeShotBasedOnEnvironment(playerCar, screenshot =>
        {
            screenshotRoot.ShareSreenShot(screenshot);
            StartCoroutine(DelayUnlock(inputLock));
        });
    }

    private System.Collections.IEnumerator DelayUnlock(UIManager.InputLock inputLock)
    {
         // After 0.5 s the input lock is released, back navigation is allowed again and the share
         // button is re-enabled.
         yield return new WaitForSeconds(.5f);
        inputLock.Unlock();
        screenshotRoot  = null;
        facebookBtn.SetEnabled(true, null);
    }

    public void OnStartEnginePressed()
    {
        // Only the component is switched off while the start button is held; OnStartEngineReleased
        // switches it back on.
        facebookBtn.enabled = false;

        if (car == null || startPlayed)
        {
            return;
        }

        analytics.LogGameClicksInfo("StartEngine");

        // With sound off the engine starts only if the player accepts turning sound on. The other
        // choice is given no action.
        if (!Options.IsSoundEnabled)
        {
            uiManager.Alert.Confirm(
                "labelEngineSoundOn",
                "buttonLabelSoundOn", 
                () =>
                {
                    Options.IsSoundEnabled = true;
                    DoStartEngine();
                },
                "buttonLabelNotNow");
        }
        else
        {
            DoStartEngine();
        }
    }

    public void OnStartEngineReleased()
    {
        facebookBtn.enabled = true;
    }

    /// <summary>
    /// Mutes the music and plays the garage sound, resets the delay counter, and hands control to
    /// Update by setting startPlayed.
    /// </summary>
    private void DoStartEngine()
    {
        car.StartEngine();
        musicController.MuteMusic(true);
        car.Sound.PlayGarageSound(true);
        startPause = 0;
        startPlayed = true;
        buttonStart.DisableAndLock();
    }

    /// <summary>
    /// The pedal sprite switches between pressed (bt02) and released (bt01); Update applies the
    /// accel value.
    /// </summary>
    public void OnAccelPress()
    {
        accel = 1;
        facebookBtn.enabled = false;
        buttonAccelSprite.spriteName = "Engine_start_pedal_bt02";
    }

    public void OnAccelRelease()
    {
        accel = 0;
        facebookBtn.enabled = true;
        buttonAccelSprite.spriteName = "Engine_start_pedal_bt01";
    }

    public override void OnBackPressed()
    {
        // Back is ignored while a screenshot share is pending.
        if (screenshotRoot != null)
        {
            return;
        }

        StopSound();
        AudioTools.PlaySound(onHideSound, 1, 1);
        garageEnvironment.EnableFreeCamera(false);
        base.OnBackPressed();
    }

    public void OnTestDrivePressed()
    {
        // The funds check comes before the duplicate guard. If funds are short, the
        // not-enough-premium screen opens, and its OnPremiumOpen event closes this screen through
        // OnBackPressed.
        if (!testDrivePrice.IsEnoughPremiumFunds(settings.Profile))
        {
            var slot = uiManager.Open<NotEnoughPremiumController>();
            slot.OnPremiumOpen += OnBackPressed;
            return;
        }

        if (testDrivePressed)
        {
            return;
        }
        else
        {
            analytics.LogGameClicksInfo("TestDrive");
        }

        testDrivePressed = true;
        // The first callback starts the race; the second lets the player press again.
        carPurchaseManager.StartTestDrive(stockCar, customBuiltCar, testDrivePrice, OnTestDriveAvailable, () => testDrivePressed = false);
    }

    public void Paint(GameObject button)
    {
        Select(button);
        // Button names come from variant.ToString() in CreateButton, so parsing the name gives
        // back the variant.
        customizationData.StockPaintVariant = (CustomizationVariant)Enum.Parse(typeof(CustomizationVariant), button.name);
        garageEnvironment.CurrentCar.CustomizationApplier.ApplyPaintWithDecals(customizationData);
        // Saving under the stock car id lets CreatePaintButtons reselect this paint the next time
        // this car is previewed.
        carAssetManager.CarToCustomizationData[stockCar.Id] = customizationData;
    }

    private void Select(GameObject button)
    {
        if (selectedButtonIndex >= 0)
        {
            paintButtons[selectedButtonIndex].SlowlyGetFirstChildByName("Selection").SetActive(false);
        }

        button.SlowlyGetFirstChildByName("Selection").SetActive(true);
        // If the button is not in paintButtons, IndexOf stores -1 and the next Select skips
        // clearing.
        selectedButtonIndex = paintButtons.IndexOf(button);
    }

    private void OnTestDriveAvailable(CarDetails carDetails)
    {
        settings.Profile.CrossSessionData.LastPlayedEventType = CrossSessionData.EventType.DuelWithAI;

        // Route settings are passed to the race through static fields on RaceShopTestDrive before
        // the scene loads.
        RaceShopTestDrive.RaceDistance = Distance.DISTANCE_1_4;

        var playerCar = new EVTELIX.Network.Thrift.Model.PlayerCar
        {
            CarId = stockCar.Id
        };

        var runtimePlayerCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, playerCar)
        {
            Details = (carDetails ?? settings.Cars[playerCar.CarId].Details)
        };

        // A custom build provides both customization and rank. A stock car only gets a
        // customization when a paint variant has been chosen.
        if (customBuiltCar != null)
        {
            runtimePlayerCar.Customization = customBuiltCar.Customization;
            runtimePlayerCar.CarRank = customBuiltCar.PotentialRank;
        }
        else
        {
            var stockPaintVariant = customizationData.StockPaintVariant;

            if (stockPaintVariant != null)
            {
                runtimePlayerCar.Customization = new Customization();
                runtimePlayerCar.Customization.StockPaintVariant = stockPaintVariant.Value;
            }
        }

        RaceShopTestDrive.CustomBuildCar = customBuiltCar;
        RaceShopTestDrive.CustomPlayerCar = runtimePlayerCar;

        uiManager.LoadRace<RaceShopTestDrive>(RaceTrack.AmsterdamNight);
    }

    private EVTELIX.Network.Thrift.Model.Price GetTestDrivePrice()
    {
        // The first test drive is always free.
        if (!settings.Profile.TestDriveUsed)
        {
            return new EVTELIX.Network.Thrift.Model.Price();
        }

        EVTELIX.Network.Thrift.Model.Price currencyOnlyForPurchase;
        bool isPremiumCar;

        if (customBuiltCar != null)
        {
            currencyOnlyForPurchase = customBuiltCar.Price;
            isPremiumCar = customBuiltCar.PremiumOnly;
        }
        else
        {
            currencyOnlyForPurchase = stockCar.PurchasePrice;
            isPremiumCar = stockCar.PremiumOnly;
        }

        // Free again if the player could pay 80% of the car's price. Regular funds count only for
        // non-premium cars; premium funds count for any car. Example: Amount 10000 gives a
        // threshold of RoundToInt(8000) = 8000.
        if ((!isPremiumCar && settings.Profile.Funds >= Mathf.RoundToInt(currencyOnlyForPurchase.Amount * 0.8f)) ||
            (settings.Profile.PremiumFunds >= Mathf.RoundToInt(currencyOnlyForPurchase.PremiumAmount * 0.8f)))
        {
            return new EVTELIX.Network.Thrift.Model.Price();
        }

        // Otherwise the fixed test-drive price from settings applies.
        return settings.GetPrice(EVTELIX.Network.Thrift.Model.network_commonConstants.CAR_TEST_DRIVE_PRICE_ID);
    }

    private void CreatePaintButtons()
    {
        // Custom builds get no paint buttons.
        if (customBuiltCar != null)
        {
            return;
        }

        var startPaint = 0;
        var maxCountPaint = 7;
        paintButtons.Clear();
        var variants = stockCar.Customizations.StockPaintVariants;
        var carMaterials = garageEnvironment.CurrentCar.Geometry.StockPaintVariants;

        // At most 7 buttons are created; variants with no material on the loaded model are skipped
        // and don't count toward the limit.
        foreach (var variant in variants)
        {
            if (startPaint == maxCountPaint)
            {
                break;
            }

            Material carMaterial;

            if (carMaterials.TryGetValue(variant, out carMaterial))
            {
                CreateButton(variant, carMaterial);
                startPaint++;
            }
        }

        carAssetManager.CarToCustomizationData.TryGetValue(stockCar.Id, out customizationData);

        GameObject button;

        if (customizationData != null)
        {   
            // Reselects the saved variant; if none of the buttons matches, button is null and
            // nothing is painted.
            button = paintButtons.FirstOrDefault(item =>
                (CustomizationVariant)Enum.Parse(typeof(CustomizationVariant), item.name) == customizationData.StockPaintVariant);
        }
        else
        {
            // The first button is selected. With no matching materials the list is empty and
            // nothing is selected.
            button = paintButtons.FirstOrDefault();
            customizationData = new CarCustomizationData(new Customization(), stockCar.Customizations);
            carAssetManager.CarToCustomizationData.Add(stockCar.Id, customizationData);
        }

        if (button != null)
        {
            Paint(button);
        }
        
        // Re-lays out the container the buttons were parented to.
        colorButtonPrefab.transform.parent.parent.GetComponent<NguiLayouts.NguiLayoutResizeAndFillHorizontal>().ForceExecute();
    }

    private void CreateButton(CustomizationVariant variant, Material m)
    {
        var paint = Instantiate(colorButtonPrefab);
        paint.SetActive(true);
        paint.name = variant.ToString();
        // The copy goes into the template's grandparent and keeps its local transform
        // (worldPositionStays false).
        paint.transform.SetParent(colorButtonPrefab.transform.parent.parent, false);
        var sprite = paint.GetComponent<UISprite>();
        sprite.color = CarPaintMaterialLibrary.GetOriginalColor(m);

        // Materials with a static decal map get a vertical two-colour gradient, with the decal
        // colour as the second colour.
        if (m.GetTexture("_StaticDecalMap") != null)
        {
            sprite.SetGradiented(true, UIWidget.WidgetGradientType.Vertical2Points);
            sprite.colorSecond = m.GetColor("_StaticDecalColor");
        }

        paint.SlowlyGetFirstChildByName("Selection").SetActive(false);
        paintButtons.Add(paint);
    }
}
