/*
 * Presents one race of a series stage. Init stores the stage and index and sets the animated state
 * by comparing the index with the stage's current race. It also colours the state indicator, loads
 * the background and the opponent car thumbnail, and fills in the labels and rewards. Only the
 * current race tile gets a click listener, which starts the race with a suitable car. OnEnable
 * recolours the indicator again, but only after Init has set the stage.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CareerRaceTileSkeleton))]
public class CarSeriesRaceTile : MonoBehaviour {
	[Inject]
	private Settings                 settings;
	[Inject]
	private CarAssetManager          carAssetManager;
	[Inject]
	private UIAssetManager           uiAssetManager;
	[Inject]
	private CarSeriesManager carSeriesManager;
	[Inject]
	private CrewManager     crewManager;

	[Inject]
	private GameEventManager     gameEventManager;
	[Inject]
	private SpriteManager        spriteManager;

	[SerializeField]
	private Button button;
	[SerializeField]
	private RawImage background;
	[SerializeField]
	private RawImage carImg;

	[SerializeField]
	private Text raceNumberTxt;
	[SerializeField]
	private Text opponentNameTxt;

	[Header("rewards")]
	[SerializeField]
	private Text cashReward;
	[SerializeField]
	private GameObject separator;
	[SerializeField]
	private Image   consumable;
	[SerializeField]
	private Image wildCard;
	[SerializeField]
	private Image blueprint;
	
	[Header("Current car can run, there's a suitable car in a garage, no suitable cars")]
	[SerializeField]
	private Image stateIndicatorImg;
	[SerializeField]
	private Text raceStateName;
	[SerializeField]
	private RaceColorSettings stateColorSettings;

	private CarSeries stage;
	private int raceIndex;

	[Serializable]
	public class RaceColorSettings {
		public Color RaceCurrentCar;
		public Color ChangeCar;
		public Color NoSuitableCar;
	}

	/// <summary>
	/// Assigned in Init; null until then.
	/// </summary>
	public CareerRaceTileSkeleton TileSkeleton { get; private set; }

	public void Init(CarSeries stage, EVTELIX.Network.Thrift.Model.CarSeriesRace race, int raceIndex) {
		DependencyInjector.Inject(this);
		this.stage = stage;
		this.raceIndex = raceIndex;

		// This must be set before PlayCurrentState, which calls into the skeleton.
		TileSkeleton = GetComponent<CareerRaceTileSkeleton>();

		PlayCurrentState(stage, raceIndex, race);
		UpdateStateIndicator();

		// Default background used when the stage does not set its own.
		var resourceId = ClientResource.SERIE_ICON_1;
		if (stage.__isset.backgroundResourceId) {
			resourceId = stage.BackgroundResourceId;
		}
		background.texture = uiAssetManager.LoadTexture2D("SeriesTiles/" + resourceId);

		// The opponent car id indexes settings' car table to get the car for the thumbnail.
		var car = settings.Cars[race.Opponent.OpponentCar.CarId];

		carImg.texture = carAssetManager.GetCarThumbnail(car);

		// Race numbers are shown 1-based: index 0 displays as "1".
		raceNumberTxt.text = (raceIndex + 1).ToString();
		opponentNameTxt.text = race.Opponent.Opponent.Name;
		
		InitRewards(race.Award);
	}

	private void InitRewards(Prize prize) {
		// Cash is always shown. Each item icon appears only when its list is set and non-empty,
		// and at most one icon per kind is shown.
		cashReward.ShowSingleCurrency(prize.Funds, CurrencyType.CASH);

		bool hasAnyItemRewards = false;
		
		if (prize.__isset.consumables && prize.Consumables.Count > 0) {
			hasAnyItemRewards = true;
			// Only the first consumable is represented.
			consumable.sprite = spriteManager.GetConsumableIcon(prize.Consumables[0].Consumable);
			consumable.gameObject.SetActive(true);
		}
		
		if (prize.__isset.wildCards && prize.WildCards.Count > 0) {
			hasAnyItemRewards = true;
			// The icon shows the highest wild card type in the prize.
			wildCard.sprite = spriteManager.GetWildCardSprite(prize.WildCards.Max(l => l.Type));
			wildCard.gameObject.SetActive(true);
		}

		if (prize.__isset.blueprints && prize.Blueprints.Count > 0) {
			hasAnyItemRewards = true;
			// The icon reflects the largest PlusPoints among the blueprints.
			blueprint.sprite = spriteManager.GetBlueprintUpgradeIcon(prize.Blueprints.Max(b => b.PlusPoints));
			blueprint.gameObject.SetActive(true);
		}

		// The separator between cash and items is activated only when at least one item icon was
		// shown.
		if (hasAnyItemRewards) {
			separator.gameObject.SetActive(true);
		}
	}

	private void OnEnable() {
		UpdateStateIndicator();
	}

	private void UpdateStateIndicator() {
		// Only the current race tile has an indicator. Calls before Init (stage still null) and
		// calls on other tiles return early.
		if (stage == null || stage.CurrentRaceNr != raceIndex) return;
		EventRestrictions restriction = carSeriesManager.GetStageRestriction(stage);
		if (restriction == null) return;

		Color stateColor;
		string stateStr = string.Empty;
		
		// Cases are taken in order. If the current car qualifies, the label is "race". Otherwise,
		// if the player owns an exactly applicable car, it is "change car". Otherwise it points to
		// the car dealer.
		if (restriction.CurrentCarApplies(settings, crewManager)) {
			stateColor = stateColorSettings.RaceCurrentCar;
			stateStr = "buttonLabelRace".Localize();
		} else if (restriction.ExactApplicablePlayerCarIds.Length > 0) {
			stateColor = stateColorSettings.ChangeCar;
			stateStr = "buttonChangeCar".Localize();
		} else {
			stateColor = stateColorSettings.NoSuitableCar;
			stateStr = "buttonLabelCarDealer".Localize();
		}
		
		stateIndicatorImg.color = stateColor;
		raceStateName.text = stateStr;
	}

	private void PlayCurrentState(CarSeries stage, int raceIndex, EVTELIX.Network.Thrift.Model.CarSeriesRace race) {
		// With CurrentRaceNr 2, tiles 0 and 1 are sampled complete, tile 2 is highlighted and
		// clickable, and tiles 3 and above are disabled.
		if (stage.CurrentRaceNr < raceIndex) {
			TileSkeleton.SampleDisbled();
		}
		else if (stage.CurrentRaceNr == raceIndex) {
			button.onClick.AddListener(() => {
				OnClick(stage, race);
			});
			TileSkeleton.PlayHighlighted();
		}
		else {
			TileSkeleton.SampleComplete();
		}		
	}

	private void OnClick(CarSeries stage, EVTELIX.Network.Thrift.Model.CarSeriesRace race) {
		// The restriction is looked up again at click time rather than reused from Init.
		EventRestrictions restriction = carSeriesManager.GetStageRestriction(stage);
		gameEventManager.RunRaceWithSuitableCar<CarSeriesRace>(restriction, race.RaceTrack, EVTELIX.Network.Thrift.Model.EventType.CAR_SERIES);
	}
}
