/*
 * Runs the crew racer screen, where the player picks a car and starts, or pays to finish, one of
 * two racer works. On start the screen pairs its two work tiles, builds one selectable tile per
 * non-FUN car and picks an initial car. Every car choice goes through OnCarSelected, which pushes
 * the car to both work tiles, updates the hint text and car info, and stores the car id in
 * cross-session data. The selectedFromCode flag is raised around programmatic toggle changes so
 * the toggle listener skips the repair prompt. Starting and force-finishing a race are handed to
 * CrewManager, with a success callback that refreshes the selected work tile.
 */
namespace GameName
{
  using System;
  using System.Collections.Generic;
  using EVTELIX.Network.Thrift.Model;
  using UnityEngine;
  using UnityEngine.UI;
  using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

  public class CrewRacerScreen : ScreenController
  {
    [Inject] private CrewManager crewManager;
    [Inject] private UIAssetManager uiAssetManager;
    [Inject] private GameEventManager gameEventManager;

    [SerializeField] private CrewRacerTile raceOneTile;
    [SerializeField] private CrewRacerTile raceTwoTile;
    [SerializeField] private Text carBrandText;
    [SerializeField] private Text carModelText;
    [SerializeField] private Text carRankText;
    [SerializeField] private Text carRatingText;
    [SerializeField] private Image carClassIcon;
    [SerializeField] private Image carRatingIcon;
    [SerializeField] private GameObject lowMenu;
    [SerializeField] private GameObject changeCarBtn;
    [SerializeField] private CarTile carTilePrefab;
    [SerializeField] private ToggleGroup tileGroup;
    [SerializeField] private SnapList snapList;
    [SerializeField] private GameObject carInfoGO;
    [SerializeField] private Text wrongCarText;
    [SerializeField] private GameObject additionalBtnsContainer;
    /// <summary>
    /// Car the screen is currently working with; passed to both work tiles and to StartRacerRace.
    /// </summary>
    private PlayerCar selectedCar;
    /// <summary>
    /// Car tiles built by LoadCarTiles in profile order, FUN cars excluded; null until OnStart
    /// runs.
    /// </summary>
    private List<CarTile> tiles;
    /// <summary>
    /// True only while OnChangeCar sets a toggle itself, so CheckSelectedCar selects the car
    /// directly.
    /// </summary>
    private bool selectedFromCode;

    /// <summary>
    /// Returns raceTwoTile whenever raceOneTile is not selected, even if neither toggle is on.
    /// </summary>
    private CrewRacerTile SelectedTile =>
      this.raceOneTile.IsSelected ? this.raceOneTile : this.raceTwoTile;

    /// <summary>
    /// While the car list is visible, back closes only the list; otherwise the base controller
    /// handles it.
    /// </summary>
    public override void OnBackPressed()
    {
      if (this.snapList.Scroll.gameObject.activeSelf)
      {
        this.OnCloseCarsList();
      }
      else
      {
        base.OnBackPressed();
      }
    }

    /// <summary>
    /// The work tiles are paired before the car tiles are built, and the car tiles must exist
    /// before the count check and the explicit OnEnable call.
    /// </summary>
    protected override void OnStart()
    {
      this.raceOneTile.Init(this.raceTwoTile, CrewRacerWorkType.RACE_ONE);
      this.raceTwoTile.Init(this.raceOneTile, CrewRacerWorkType.RACE_TWO);

      this.LoadCarTiles();

      // Two cars are needed because ChooseSelectedCar may fall back to tiles[1]; with fewer, the
      // change-car button, car info and extra buttons are hidden.
      if (this.tiles.Count >= 2)
      {
        this.additionalBtnsContainer.SetActive(true);
        this.ChooseSelectedCar();
      }
      else
      {
        this.changeCarBtn.gameObject.SetActive(false);
        this.wrongCarText.text = this.tiles.Count > 1
          ? "labelCrewRacerOneCarHintBr".Localize()
          : "labelCrewRacerOneCarHint".Localize();
        this.carInfoGO.SetActive(false);
        this.additionalBtnsContainer.SetActive(false);
      }

      // mark as read
      this.settings.Profile.CrossSessionData.CrewMemberRacerReadyMark = false;
      // The car list starts hidden, so a first back press leaves the screen.
      this.snapList.Scroll.gameObject.SetActive(false);

      // Called again here because Unity's own OnEnable can run before the tiles exist.
      this.OnEnable();
    }

    /// <summary>
    /// Shows the change-car button only when CrewManager reports no active racer work and at least
    /// two car tiles exist.
    /// </summary>
    private void OnEnable()
    {
      var activeWork = this.crewManager.GetCrewRacerActiveWork() == null;
      var validTiles = this.tiles != null && this.tiles.Count >= 2;
      this.changeCarBtn.gameObject.SetActive(activeWork && validTiles);
    }

    /// <summary>
    /// Priority: the car in active racer work, then the last selected car, then the first tile. A
    /// FUN car or the player's current car is replaced by tiles[0], and if that is still the
    /// current car or has a blown engine, tiles[1] is used.
    /// </summary>
    private void ChooseSelectedCar()
    {
      var selectedCar = this.settings.Profile.PlayerCars.GetCarById(this.crewManager.CrewRacerActiveCarId)
                        ?? this.settings.Profile.PlayerCars.GetCarById(
                          this.settings.Profile.CrossSessionData.CrewRacerLastSelectedCarId);
      // hack fun member opened last
      if (selectedCar != null && selectedCar.Class == CarClass.FUN)
      {
        selectedCar = null;
      }

      // open first car
      if (selectedCar == null || selectedCar.Id.Equals(this.settings.Profile.PlayerCars.CurrentCar.Id))
      {
        // Example: if the stored car is the current car, tiles[0] is taken and then checked again
        // below.
        selectedCar = this.tiles[0].PlayerCar;
      }

      // if selectedCar == open car -> set another car
      if (selectedCar.Id.Equals(this.settings.Profile.PlayerCars.CurrentCar.Id) || selectedCar.EngineBlown)
      {
        // Safe to index because OnStart only calls this method when at least two tiles exist.
        selectedCar = this.tiles[1].PlayerCar;
      }

      this.OnCarSelected(selectedCar);
    }

    /// <summary>
    /// Success callback for StartRacerRace; it refreshes the tile that started the work and reloads
    /// events for the current car.
    /// </summary>
    private void OnStartRaceSuccess()
    {
      this.SelectedTile.UpdateState();

      // if selected current car, try to select another car
      if (this.selectedCar == this.settings.Profile.PlayerCars.CurrentCar)
      {
        // The chosen car is now in the race, so the profile moves away from it when it was the
        // current car.
        this.settings.Profile.PlayerCars.SelectNextCar();
      }

      // force events
      this.gameEventManager.ForceReloadEventsForCurrentCar();

      this.changeCarBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Compares premium funds with the selected tile's hourly-rounded price; if funds are short,
    /// the not-enough-premium screen opens instead.
    /// </summary>
    public void OnForceRace()
    {
      if (this.settings.Profile.PremiumFunds >= this.SelectedTile.ForceFinishPremiumAmount)
      {
        this.crewManager.ForceRacerRace();
      }
      else
      {
        // Not enough premium screen
        this.uiManager.Open<NotEnoughPremiumController>();
      }
    }

    public void OnStartRace()
    {
      // The work type comes from whichever tile SelectedTile returns.
      this.crewManager.StartRacerRace(this.SelectedTile.WorkType, this.selectedCar.Id, this.OnStartRaceSuccess);
    }

    /// <summary>
    /// Snaps the list to the tile of the selected car and turns its toggle on, then shows the list
    /// and hides the lower menu.
    /// </summary>
    public void OnChangeCar()
    {
      // Raised so the toggle callback fired below goes straight to OnCarSelected without the
      // repair prompt; it is lowered before the list is shown.
      this.selectedFromCode = true;

      for (var i = 0; i < this.tiles.Count; i++)
      {
        if (this.selectedCar != this.tiles[i].PlayerCar)
        {
          continue;
        }

        this.snapList.SnapCenter(this.tiles[i].Rect);
        this.tiles[i].Toggle.isOn = true;
        break;
      }

      this.selectedFromCode = false;

      this.snapList.Scroll.gameObject.SetActive(true);
      this.lowMenu.SetActive(false);
    }

    public void OnCloseCarsList()
    {
      this.snapList.Scroll.gameObject.SetActive(false);
      this.lowMenu.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the car list from scratch, skipping FUN cars; k numbers the tile names in creation
    /// order.
    /// </summary>
    private void LoadCarTiles()
    {
      this.snapList.ContentRoot.DestroyChildren();
      this.tiles = new List<CarTile>();
      var k = 0;
      foreach (var pair in this.settings.Profile.PlayerCars)
      {
        if (pair.Class == CarClass.FUN)
        {
          continue;
        }

        var tile = this.carTilePrefab.Instantiate(this.snapList.ContentRoot);
        tile.name = this.carTilePrefab.name + "-" + k++;
        tile.Init(pair);
        tile.Toggle.group = this.tileGroup;
        // Toggles in a group also fire when switched off, so only the switch to on selects the
        // car.
        tile.Toggle.onValueChanged.AddListener(val =>
        {
          if (!val)
          {
            return;
          }

          this.CheckSelectedCar(tile.PlayerCar);
        });
        this.tiles.Add(tile);
      }

      // Called once after all tiles are added.
      this.snapList.Align(false);
    }

    /// <summary>
    /// When a user picks a car with a blown engine, the repair choice screen opens first. Both of
    /// its callbacks select the car, so the choice is the same whatever the player does there.
    /// </summary>
    private void CheckSelectedCar(PlayerCar playerCar)
    {
      if (this.selectedFromCode)
      {
        this.OnCarSelected(playerCar);
        return;
      }

      if (playerCar.EngineBlown)
      {
        this.uiManager.Open<RepairChoiceScreen>().Init(() =>
          {
            this.OnCarSelected(playerCar);
          },
          () =>
          {
            this.OnCarSelected(playerCar);
          }, playerCar.Id);
      }
      else
      {
        this.OnCarSelected(playerCar);
      }
    }

    /// <summary>
    /// Single path for any car choice: it updates both work tiles, the hint text, the stored car id
    /// and the car info panel, then closes the list.
    /// </summary>
    private void OnCarSelected(PlayerCar playerCar)
    {
      this.selectedCar = playerCar;
      this.raceOneTile.SelectedCar = this.selectedCar;
      this.raceTwoTile.SelectedCar = this.selectedCar;

      if (this.selectedCar.EngineBlown)
      {
        this.wrongCarText.text = "labelCrewRacerOneCarHintBr".Localize();
        this.additionalBtnsContainer.SetActive(false);
      }
      else
      {
        // Counts the cars with working engines; extra buttons need more than one, e.g. three cars
        // with one blown gives 2 and shows them.
        var count = 0;
        foreach (var t in this.tiles)
        {
          if (!t.PlayerCar.EngineBlown)
          {
            count++;
          }
        }

        if (count > 1)
        {
          this.additionalBtnsContainer.SetActive(true);
          this.wrongCarText.text = string.Empty;
        }
        else
        {
          this.wrongCarText.text = "labelCrewRacerOneCarHint".Localize();
          this.additionalBtnsContainer.SetActive(false);
        }
      }

      // Read back by ChooseSelectedCar the next time the screen starts.
      this.settings.Profile.CrossSessionData.CrewRacerLastSelectedCarId = this.selectedCar.Id;

      this.carModelText.text = this.selectedCar.ModelName;
      this.carBrandText.text = this.selectedCar.BrandName;
      this.carRankText.text = this.selectedCar.CarRank.ToString();
      var rating = this.settings.Profile.GetRating(this.selectedCar);
      this.carRatingText.text = rating.Rating.ToString();
      this.carClassIcon.sprite =
        this.uiAssetManager.LoadSpriteFromAtlas(this.selectedCar.CarClassTier.GetIconName(), "Main");
      this.carRatingIcon.sprite = this.uiAssetManager.LoadSpriteFromAtlas(rating.IconName, "Main");
      // Every selection ends with the car list hidden and the lower menu shown.
      this.OnCloseCarsList();
    }
  }
}
