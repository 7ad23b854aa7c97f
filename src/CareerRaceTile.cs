/*
 * Shows one career race tile: the stage background, the opponent's car and localized name, the
 * race number, rewards, difficulty, an optional bet cost and a boss portrait. Init compares the
 * race index with the current race index to choose the tile's look. Only the current race gets a
 * click handler and event restrictions. The restrictions come from the current stage's car class
 * tiers. They set the status label and, on click, decide whether the race starts, a car picker
 * opens, or the shop loads filtered by them. Bet races first run a funds check for the bet amount.
 */
using System;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CareerRaceTileSkeleton))]
public class CareerRaceTile : MonoBehaviour
{
  [Inject]
  private UIAssetManager uiAssetManager;

  [Inject]
  private CarAssetManager carAssetManager;
  
  [Inject]
  private EVTELIX.Settings settings;
  
  [Inject]
  private SpriteManager spriteManager;
  
  [Inject]
  private PriceManager priceManager;
  
  [Inject]
  private UIManager uiManager;
  
  [Inject]
  private CareerManager careerManager;
  
  [Inject]
  private ShopFilter shopFilter;
  
  [Inject]
  private CrewManager crewManager;
  
  //top level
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
  
  [SerializeField]
  private Text difficulty;
  
  [SerializeField]
  private DiffucultySettings difficultySettings;
  
  [SerializeField]
  private RawImage bossImage;
  
 //rewards
  [SerializeField]
  [Header("rewards")]
  private Text cashReward;
  
  [SerializeField]
  private GameObject separator;
  
  [SerializeField]
  private Image consumable;
  
  [SerializeField]
  private Image wildCard;
  
  [SerializeField]
  private Image blueprint;
  
  [Header("Bet")]
  [SerializeField]
  private RectTransform betRoot;
  
  [SerializeField]
  private Text betCost;

  [Header("Race state")]
  [SerializeField]
  private Image raceStateImage;
  
  [SerializeField]
  private Text raceStateText;

  [SerializeField]
  private CarSeriesRaceTile.RaceColorSettings colorSettings;

  /// <summary>
  /// This stays null on tiles that are not the current race, so UpdateStatusIndicator leaves their
  /// status alone.
  /// </summary>
  private EventRestrictions eventRestrictions;
  
  public CareerRaceTileSkeleton TileSkeleton { get; private set; }
  
  [Serializable]
  public struct DiffucultySettings 
  {
      public Color Easy;
      public Color Normal;
      public Color Hard;
      public Color Impossible;
  }
  
  
  /// <summary>
  /// The status is re-evaluated each time the tile becomes active, so it follows changes to the
  /// current car.
  /// </summary>
  private void OnEnable()
  {
    UpdateStatusIndicator();
  }

  /// <summary>
  /// This comes from whether betInFunds is marked as set in the race data, not from its amount.
  /// </summary>
  private bool isBetRace;
  public void Init(CareerStageInfo stageInfo, int stageIndex, CareerRaceInfo raceInfo, int raceIndex, int currentRaceIndex)
  {
    DependencyInjector.Inject(this);

    TileSkeleton = GetComponent<CareerRaceTileSkeleton>();

    // This must run after TileSkeleton is assigned, because it drives the skeleton.
    PlayCurrentState(raceIndex, currentRaceIndex);
    
    isBetRace = raceInfo.__isset.betInFunds;
    betRoot.gameObject.SetActive(isBetRace);
    if (isBetRace)
    {
      betCost.ShowSingleCurrency(raceInfo.BetInFunds, CurrencyType.CASH);
    }


    if (raceIndex == currentRaceIndex)
    {
      // Earlier and later races get no click handler and no restrictions.
      button.onClick.AddListener(() => OnClick(raceInfo));
      CheckRestrictions();
    }

    // Stage indices are zero based, so stage 0 loads "Career/StoryRaceBG-1".
    background.texture = uiAssetManager.LoadTexture2D("Career/StoryRaceBG-" + (stageIndex + 1));



    carImg.texture = carAssetManager.GetCarThumbnail(settings.Cars[raceInfo.Opponent.OpponentCar.CarId]);
    // The key uses 1-based numbers. For example, stageIndex 2 and raceIndex 4 give "3-5-opponent".
    opponentNameTxt.text  = ((stageIndex + 1) + "-" + (raceIndex + 1) + "-opponent").Localize();
    raceNumberTxt.text = (raceIndex + 1).ToString();

    InitRewards(stageInfo, raceInfo);
    InitDifficulty(raceInfo.Opponent.OpponentComplexity);
    InitBoss(raceIndex, stageIndex);
  }

  private void CheckRestrictions()
  {
    eventRestrictions = new EventRestrictions();
    // When the config skips the tier check, the restrictions are filled from an empty tier set
    // instead of the stage's tiers.
    if (settings.Config.SkipCarClassTierCheckInCareer())
    {
      eventRestrictions.FillCareerRestrictions(new Thrift.Collections.THashSet<CarClassTier>(), settings);
      UpdateStatusIndicator();
      return;
    }

    eventRestrictions.FillCareerRestrictions(settings.Profile.Career.CurrentStage.Restrictions.CarClassTiers, settings);
    UpdateStatusIndicator();
  }

  private void UpdateStatusIndicator()
  {
    if (eventRestrictions == null)
    {
      return;
    }
    
    Color stateColor;
    string stateMsg;

    // The checks run in order. If the current car qualifies, the tile shows the race label and the
    // bet, if any. If some owned cars qualify, it shows change car and hides the bet. Otherwise it
    // shows the car dealer label.
    if (eventRestrictions.CurrentCarApplies(settings, crewManager))
    {
      stateColor = colorSettings.RaceCurrentCar;
      betRoot.gameObject.SetActive(isBetRace);
      stateMsg = "buttonLabelRace".Localize();
    }
    else if (eventRestrictions.HaveExactApplicablePlayerCars)
    {
      stateColor = colorSettings.ChangeCar;
      betRoot.gameObject.SetActive(false);
      stateMsg = "buttonChangeCar".Localize();
    }
    else
    {
      stateColor = colorSettings.NoSuitableCar;
      betRoot.gameObject.SetActive(false);
      stateMsg = "buttonLabelCarDealer".Localize();
    }

    raceStateImage.color = stateColor;
    raceStateText.text = stateMsg;
  }

  private void PlayCurrentState(int raceIndex, int currentRaceNum)
  {
    // With current race 3, race 5 is disabled, race 3 is highlighted and race 1 is shown as
    // complete.
    if (currentRaceNum < raceIndex)
    {
      TileSkeleton.SampleDisbled();
    }
    else if (raceIndex == currentRaceNum)
    {
      TileSkeleton.PlayHighlighted();
    }
    else
    {
      TileSkeleton.SampleComplete();
    }
  }

  private void InitRewards(CareerStageInfo stageInfo, CareerRaceInfo raceInfo)
  {
    //cash reward
    int cash = raceInfo.Award.Funds;
    // When the race award is larger than the stage award, the stage funds are subtracted. For
    // example, 1500 against 1000 shows 500, while 800 against 1000 shows 800.
    if (raceInfo.Award.Funds > stageInfo.StageAward.Funds)
    {
      cash = raceInfo.Award.Funds - stageInfo.StageAward.Funds;
    }
    cashReward.ShowSingleCurrency(cash, CurrencyType.CASH);
    //rest rewards
    bool showSeparator = false;
    // Each icon appears only when its list is marked set and is non-empty. The consumable shows
    // the first entry, the wild card the highest Type and the blueprint the highest PlusPoints.
    // Any shown icon turns on the separator.
    if (raceInfo.Award.__isset.consumables && raceInfo.Award.Consumables.Count > 0)
    {
      showSeparator = true;
      consumable.sprite = spriteManager.GetConsumableIcon(raceInfo.Award.Consumables[0].Consumable);
      consumable.gameObject.SetActive(true);
    }
    if (raceInfo.Award.__isset.wildCards && raceInfo.Award.WildCards.Count > 0)
    {
      showSeparator = true;
      wildCard.sprite = spriteManager.GetWildCardSprite(raceInfo.Award.WildCards.Max(l => l.Type));
      wildCard.gameObject.SetActive(true);
    }
    if (raceInfo.Award.__isset.blueprints && raceInfo.Award.Blueprints.Count > 0)
    {
      showSeparator = true;
      blueprint.sprite = spriteManager.GetBlueprintUpgradeIcon(raceInfo.Award.Blueprints.Max(b => b.PlusPoints));
      blueprint.gameObject.SetActive(true);
    }
    if (showSeparator) separator.gameObject.SetActive(true);
  }

  private void InitDifficulty(OpponentComplexity complexity)
  {
    switch (complexity)
    {
      case OpponentComplexity.EASY:
        difficulty.text = "labelEasy".Localize();
        difficulty.color = difficultySettings.Easy;
      
        break;
      case OpponentComplexity.NORMAL:
        difficulty.text = "labelNormal".Localize();
        difficulty.color = difficultySettings.Normal;
      
        break;
      case OpponentComplexity.HARD:
        difficulty.text = "labelHard".Localize();
        difficulty.color = difficultySettings.Hard;
      
        break;
      case OpponentComplexity.IMPOSSIBLE:
        difficulty.text = "labelImpossible".Localize();
        difficulty.color = difficultySettings.Impossible;
      
        break;
      // An unlisted complexity hides the difficulty label.
      default:
        difficulty.gameObject.SetActive(false);
        break;
    }
  }

  private void InitBoss(int raceIndex, int stageIndex)
  {
    // The portrait appears only for raceIndex 9. Stage indices outside 0 to 8 keep the default
    // name set before the switch.
    bossImage.gameObject.SetActive(raceIndex == 9);
    if (!bossImage.gameObject.activeSelf)
    {
      return;
    }

    string bossName = "clan-leader";
    switch (stageIndex)
    {
      case 0:
        bossName = "axel_fleetwood";
        break;
      case 1:
        bossName = "brett_parcel";
        break;
      case 2:
        bossName = "character13";
        break;
      case 3:
        bossName = "clan-leader";
        break;
      case 4:
        bossName = "character1";
        break;
      case 5:
        bossName = "yuri_levandovsky";
        break;
      case 6:
        bossName = "big_bertha";
        break;
      case 7:
        bossName = "mister-x";
        break;
      case 8:
        bossName = "warent-trump";
        break;
    }
    bossImage.texture = uiAssetManager.LoadTexture2D("Characters/" + bossName);
  }

  private void OnClick(CareerRaceInfo raceInfo)
  {
    if (isBetRace)
    {
      // A bet race continues only through the CheckFunds callback, while a non-bet race continues
      // at once.
      priceManager.CheckFunds(new EVTELIX.Network.Thrift.Model.Price() { Amount = raceInfo.BetInFunds }, OnEnoughFunds);
    }
    else
    {
      OnEnoughFunds();
    }
  }

  private void OnEnoughFunds()
  {
    if (eventRestrictions.CurrentCarApplies(settings, crewManager))
    {
      // After a repair, the repair screen calls OnEnoughFunds again, so every check is repeated.
      if (settings.Profile.PlayerCars.CurrentCar.EngineBlown)
      {
        uiManager.Open<RepairChoiceScreen>().Init(OnEnoughFunds);
      }
      else
      {
        RunRace();
      }
    }
    else if (eventRestrictions.HaveExactApplicablePlayerCars)
    {
      // After a car is picked, the restrictions are rebuilt. A non-bet race then starts, while a
      // bet race only refreshes its status and does not start from this callback.
      uiManager.Open<CarSelectScreen>().InitCustomFilter(eventRestrictions, () =>
      {
        CheckRestrictions();
        if (!isBetRace)
        {
          RunRace();
        }
      });
    }
    else
    {
      // The filter is reset first so that earlier shop filters do not combine with these
      // restrictions.
      shopFilter.Reset();
      shopFilter.SetEventRestriction(eventRestrictions);
      
      uiManager.LoadScene(SceneName.Shop);
    }
  }
  
  private void RunRace()
  {
    // The race is read from the profile's current stage and race number, not from the tile's
    // raceInfo. Opponents that use a traffic light load the reaction race.
    careerManager.ProcessBeforeRace(() => 
    {
      settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.CAREER;

      var currentRace = settings.Profile.Career.CurrentStage.Races[settings.Profile.Career.CurrentRaceNr];

      if (currentRace.Opponent.WithTrafficLight)
      {
        uiManager.LoadRace<ReactionRaceCareer>(currentRace.RaceTrack);
      }
      else
      {
        uiManager.LoadRace<RaceCareer>(currentRace.RaceTrack);
      }
    });
  }
}
