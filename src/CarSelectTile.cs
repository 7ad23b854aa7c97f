/*
 * Builds one tile in a car selection list, either from a car the player owns or, when only a stock
 * car is supplied, as a dimmed placeholder for a car missing from the collection. Init takes one
 * of those two paths. On setups with no touchscreen, or with a gamepad, it also hooks the tile's
 * toggle so that confirming an already focused tile presses its action button. For owned cars, the
 * action button is wired to selecting the car, repairing its engine or returning it from the crew
 * racer. Selecting stores the car as the profile's current car, then either calls the content's
 * OnSelected callback or raises OnCurrentCarSelected.
 */
using System;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CarTile))]
public class CarSelectTile : MonoBehaviour
{
  /// <summary>
  /// Raised after a selection only when the tile content supplies no OnSelected callback.
  /// </summary>
  public event Action OnCurrentCarSelected;
  
  /// <summary>
  /// SUITABLE and PART_SUITABLE both keep the tile usable, and PART_SUITABLE only switches the
  /// button to the upgrade label. NON_SUITABLE greys the tile out and disables its button.
  /// </summary>
  public enum CAR_SUITABILITY { SUITABLE = 1, PART_SUITABLE = 2, NON_SUITABLE = 3 };
  
  /// <summary>
  /// When PlayerCar is set, the owned car layout wins over StockCar. When both are null, Init sets
  /// up neither layout.
  /// </summary>
  public class TileContent
  {
    public EVTELIX.PlayerCars.PlayerCar PlayerCar;
    public EVTELIX.Cars.Car StockCar;
    public Action OnSelected;
    /// <summary>
    /// Content that never sets this is treated as fully suitable.
    /// </summary>
    public CAR_SUITABILITY PlayerCarSuitability = CAR_SUITABILITY.SUITABLE;
  }

  [Inject]
  private CarAssetManager carAssetManager;

  [Inject]
  private UIAssetManager assetManager;
  
  [Inject]
  private UIManager uiManager;
  
  [Inject]
  private CrewManager crewManager;
  
  [Inject]
  private EVTELIX.Settings settings;
  
  [Inject]
  private SystemTools systemTools;
  
  [SerializeField]
  private Button actionButton;
  
  [SerializeField]
  private Image buttonImage;
  
  [SerializeField]
  private Text actionText;
  
  [SerializeField]
  private GameObject currentCarMark;

  [Header("Not applicable tile")]
  [SerializeField]
  private Color notAllowedColor;
  
  [SerializeField]
  private GameObject notApplicableMark;

  [Header("Collection missing tile")]
  [SerializeField]
  private Color missingTileColor;
  
  /// <summary>
  /// Used as the collectionFade alpha both for missing collection tiles and for player cars that
  /// are not suitable.
  /// </summary>
  [SerializeField]
  private float missingTileAlpha = 0.2f;
 
  [SerializeField]
  private CanvasGroup collectionFade;
 
  [SerializeField]
  private RawImage carImage;
  
  [SerializeField]
  private Text brandName;
            
  [SerializeField]
  private Text modelName;
  
  [SerializeField]
  private Image classImage;

  /// <summary>
  /// Shown for owned cars and hidden for missing collection tiles.
  /// </summary>
  [SerializeField]
  private GameObject[] disableForMissingTile;

  [Header("Car shop tile")]
  [SerializeField]
  private GameObject carShopMark;

  [SerializeField]
  private Text cprText;

  [Header("Button colors")]
  [SerializeField]
  private Color availableCarColor;
  [SerializeField]
  private Color buyCarColor;
  [SerializeField]
  private Color upgradeOrRepairOrReturnCarColor;
  [SerializeField]
  private Color notAvailableCarColor;

  public TileContent Content { get; private set; }

  private CarTile carTile;
  /// <summary>
  /// Fetches the required CarTile component on first access and caches it.
  /// </summary>
  public CarTile CarTile
  {
    get
    {
      if (carTile == null)
      {
        carTile = GetComponent<CarTile>();
      }

      return carTile;
    }
  }

  /// <summary>
  /// The toggle state from the previous GamepadInputHandler call, which lets the handler tell a
  /// repeated "on" from a fresh one.
  /// </summary>
  private bool isToggled;
  public void Init(TileContent tileContent)
  {
    Content = tileContent;
    
    if (Content.PlayerCar != null)
    {
      InitPlayerCar();
    }
    else if (Content.StockCar != null)
    {
      InitMissingCollection(Content.StockCar);
    }

    // The listener is removed before it is added, so calling Init again on a reused tile leaves
    // only one handler.
    if (systemTools.IsTouchscreenPresent() == false ||
        systemTools.IsGamepadPresent() == true)
    {
      CarTile.Toggle.onValueChanged.RemoveListener(GamepadInputHandler);
      CarTile.Toggle.onValueChanged.AddListener(GamepadInputHandler);
    }
  }

  public void RefreshCarName()
  {
    if (CarTile.PlayerCar != null)
    {
      CarTile.RefreshName();
    }
  }

  public void UpdateCurrentCarMark()
  {
    // Current car mark
    bool isCurrentCar = settings.Profile.PlayerCars.CurrentCar == CarTile.PlayerCar;
    // The mark shows only when the profile's current car equals this tile's car. InitPlayerCar
    // hides it again for cars that are not suitable.
    currentCarMark.gameObject.SetActive(isCurrentCar);
    CarTile.UpdateNewMark();
  }

  private void InitPlayerCar()
  {
    DependencyInjector.Inject(this);
    
    EVTELIX.PlayerCars.PlayerCar playerCar = Content.PlayerCar;
    classImage.gameObject.SetActive(true);
    carShopMark.gameObject.SetActive(false);
    CarTile.Init(playerCar);
    UpdateCurrentCarMark();
    
    // PART_SUITABLE gives toggleCar true, so the tile gets a white image and full alpha.
    // NON_SUITABLE gives notAllowedColor, missingTileAlpha and the not applicable mark.
    bool toggleCar = Content.PlayerCarSuitability == CAR_SUITABILITY.SUITABLE || Content.PlayerCarSuitability == CAR_SUITABILITY.PART_SUITABLE;

    // Car image
    carImage.color = toggleCar ? Color.white : notAllowedColor;

    // Fade
    collectionFade.alpha = toggleCar ? 1f : missingTileAlpha;

    // Not applicable mark
    notApplicableMark.gameObject.SetActive(!toggleCar);
    if (!toggleCar)
    {
      currentCarMark.gameObject.SetActive(false);
      CarTile.DisableStatusMarks();
    }

    // Action button
    actionButton.onClick.RemoveAllListeners();
    // Old click listeners were just cleared, so a reused tile keeps a single handler. Only the
    // non-suitable branch turns interactable back off.
    actionButton.interactable = true;
    
    // The branches are checked in order: not suitable, blown engine, car held by the crew racer,
    // part suitable, then plain select. For example, a PART_SUITABLE car with a blown engine gets
    // the repair button.
    if (!toggleCar)
    {
      actionText.text = "labelCarNotAvailable".Localize();
      actionButton.interactable = false;
      buttonImage.color = notAvailableCarColor;
    }
    else if (playerCar.EngineBlown)
    {
      actionText.text = "labelEngineRepair".Localize();
      actionButton.onClick.AddListener(OnRepairEngine);
      buttonImage.color = upgradeOrRepairOrReturnCarColor;
    }
    else if (crewManager.CrewRacerActiveCarId == playerCar.Id)
    {
      actionText.text = "labelReturnCar".Localize();
      actionButton.onClick.AddListener(OnRacer);
      buttonImage.color = upgradeOrRepairOrReturnCarColor;
    }
    else if (Content.PlayerCarSuitability == CAR_SUITABILITY.PART_SUITABLE)
    {
      actionText.text = "labelFilterUpgrade".Localize();
      actionButton.onClick.AddListener(OnSelectCurrentCar);
      buttonImage.color = upgradeOrRepairOrReturnCarColor;
    }
    else
    {
      actionText.text = "labelCrewMechanicStatusBarSelectCar".Localize();
      actionButton.onClick.AddListener(OnSelectCurrentCar);
      buttonImage.color = availableCarColor;
    }

    foreach (GameObject obj in disableForMissingTile)
    {
      obj.SetActive(true);
    }
  }

  private void InitMissingCollection(EVTELIX.Cars.Car car)
  {
    DependencyInjector.Inject(this);
    
    // The tile shows the stock car's thumbnail, names and class icon under the missing tint. Its
    // button is disabled and shows a not found label.
    CarTile.InitEmpty();
    carShopMark.gameObject.SetActive(false);
    
    // Car image
    carImage.color = missingTileColor;
    collectionFade.alpha = missingTileAlpha;
    carImage.texture = carAssetManager.GetCarThumbnail(car);
    
    // Brand name
    brandName.text = car.BrandName;
    
    // Model name
    modelName.text = car.ShortModelName;
    
    // Class image
    classImage.gameObject.SetActive(true);
    classImage.sprite = assetManager.LoadSpriteFromAtlas(car.CarClassTier.GetIconName(), "Main");
    
    // Action button
    actionButton.interactable = false;
    actionText.text = "labelCarNotFound".Localize();

    foreach (GameObject obj in disableForMissingTile)
    {
      obj.SetActive(false);
    }
  }
  
  private void OnSelectCurrentCar()
  {
    // Nothing is selected while the CarTile holds no player car.
    if (CarTile.PlayerCar == null)
    {
      return;
    }
    
    settings.Profile.PlayerCars.CurrentCar = CarTile.PlayerCar;
    UpdateCurrentCarMark();

    // Either the content callback or the event runs here, never both.
    if (Content.OnSelected != null)
    {
      Content.OnSelected();
    }
    else
    {
      OnCurrentCarSelected.Fire();
    }
  }
  
  private void OnRepairEngine()
  {
    // The screen is captured before the repair screen opens, so the close callback targets the
    // screen that was active at click time.
    ScreenController carSelectScreen = uiManager.ActiveScreen;
    // The first callback makes the car current only if the repair cleared EngineBlown, then fires
    // OnSelected. The second callback closes the captured screen.
    uiManager.Open<RepairChoiceScreen>().Init(() =>
    {
      // We want new current car only if repair succeeded (got produced player's choice)
      if (CarTile.PlayerCar.EngineBlown == false)
      {
        // Clicking repair will repair player's car so it can then be set as current car
        settings.Profile.PlayerCars.CurrentCar = CarTile.PlayerCar;
      }

      Content.OnSelected.Fire();
    },
    () => carSelectScreen.CloseScreen(),
    CarTile.PlayerCar.Id);
  }
  
  private void OnRacer()
  {
    ScreenController carSelectScreen = uiManager.ActiveScreen;
    // Once the racer finishes, the car becomes current only if it is no longer the crew racer's
    // active car. Then the captured screen closes.
    crewManager.FinishRacer(() =>
    {
      if (Content.PlayerCar != null && Content.PlayerCar.Id != crewManager.CrewRacerActiveCarId)
      {
        settings.Profile.PlayerCars.CurrentCar = Content.PlayerCar;
      }
      
      carSelectScreen.CloseScreen();
    });
  }

  private void GamepadInputHandler(bool newToggled)
  {
    // The press happens only when the toggle was already on and stays on. The first toggle on just
    // records the state, so focusing a tile never presses its button.
    if (isToggled && newToggled)
    {
      if (GamepadInput.GetUp(GamepadInput.Button.A) ||
          Input.GetKeyUp(KeyCode.Return) ||
          Input.GetKeyUp(KeyCode.KeypadEnter))
      {
        actionButton.SimulatePress();
      }
    }
    
    isToggled = newToggled;
  }
}
