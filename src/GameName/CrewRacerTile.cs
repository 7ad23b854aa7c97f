/*
 * Drives one racer work tile: its lock overlays, timers, price, prize chances and buttons, all
 * built from the crew racer's server data and the work config. Init injects dependencies, links
 * the sibling tile and calls UpdateState, which sorts the work into available, cooldown or in-race
 * and then refreshes the shared visuals. Update counts timeLeft down each frame, shows it on the
 * timer label and, at zero, either re-queries state or claims the reward. Car and rating bonuses
 * feed CalcCarBonusChance and UpdatePrizeChances. The chosen background and race name are kept in
 * cross-session data per work type.
 */
namespace GameName
{
  using System;
  using System.Collections;
  using EVTELIX.Network.Thrift.Model;
  using UnityEngine;
  using UnityEngine.UI;
  using EVTELIX;
  using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

  internal class CrewRacerTile : MonoBehaviour
  {
    [Inject] private Settings settings;
    [Inject] private CrewManager crewManager;
    [Inject] private TeamsManager teamsManager;
    [Inject] private UIAssetManager uiAssetManager;
    [SerializeField] private Text raceName;
    [SerializeField] private Image bgImage;
    [SerializeField] private Image preferredClassIcon;

    [SerializeField] private GameObject cooldownLockGO;
    [SerializeField] private GameObject inRaceLockGO;
    [SerializeField] private GameObject bgLockGO;
    [SerializeField] private Text timerLbl;
    [SerializeField] private string[] bgSpiteNames;
    [SerializeField] private string[] raceNames;

    [SerializeField] private Toggle tileBtn;
    [SerializeField] private Image selectedImage;
    [SerializeField] private GameObject forceBtn;
    [SerializeField] private GameObject startBtn;

    [SerializeField] private Text fundsChanceLbl;
    [SerializeField] private Text boxChanceLbl;

    [SerializeField] private Text forceFinishCostText;
    [SerializeField] private Image radiantBgImage;
    [SerializeField] private Text workDurationText;

    [SerializeField] private GameObject racerIsBusyGO;
    [SerializeField] private GameObject racerHoldCarGO;
    [SerializeField] private GameObject workOneBoxGO;
    [SerializeField] private GameObject workTwoBoxGO;
    [SerializeField] private Text nextLevelBoxChanceText;

    /// <summary>
    /// AVAILABLE is the enum default, so a fresh tile starts in that state.
    /// </summary>
    public enum WorkState
    {
      AVAILABLE,
      COOLDOWN,
      IN_RACE
    }

    public CrewRacerWorkType WorkType { get; set; }

    /// <summary>
    /// Backed by the toggle, so selection follows the toggle group shared with the sibling tile.
    /// </summary>
    public bool IsSelected
    {
      get => this.tileBtn.isOn;
      private set => this.tileBtn.isOn = value;
    }

    /// <summary>
    /// Rounds the remaining time up to whole hours: 5400 seconds gives ceil(1.5) = 2, and 2 times a
    /// per-hour price of 10 gives 20.
    /// </summary>
    public int ForceFinishPremiumAmount => (int) Math.Ceiling(this.timeLeft / 3600f) * this.forceFinishAmountPerHour;

    /// <summary>
    /// Setting the car recalculates the car bonus, which refreshes the shown chances if this tile
    /// is selected.
    /// </summary>
    public PlayerCar SelectedCar
    {
      get => this.selectedCar;
      set
      {
        this.selectedCar = value;
        this.CalcCarBonusChance();
      }
    }

    private PlayerCar selectedCar;
    /// <summary>
    /// Keeps the background from being reloaded on each UpdateState when no new one was rolled.
    /// </summary>
    private bool bgIsSetted;
    private string curRaceName;
    /// <summary>
    /// Seconds left in the current race or cooldown; decreased each frame by Update.
    /// </summary>
    private float timeLeft;
    private float workTime;
    private float cooldownTime;
    private int boxChance;
    private int fundsChance;
    private int carBonusChance;
    /// <summary>
    /// Last whole-second value written to the timer label, used to skip redundant text updates.
    /// </summary>
    private int timeLeftSeconds;
    private int forceFinishAmountPerHour;
    private WorkState state;
    /// <summary>
    /// Sibling tile; its state decides whether start or busy indicators show here, and it takes the
    /// selection when this tile goes into cooldown.
    /// </summary>
    private CrewRacerTile otherWorkTile;
    private Sprite curPrefferedClassIcon;
    private CrossSessionData crossSessionData;
    private CrewRacerWorkConfig workConfig;

    /// <summary>
    /// Saves this work type as last selected so Init can reselect it next time.
    /// </summary>
    private void OnDestroy()
    {
      if (this.IsSelected)
      {
        this.crossSessionData.CrewRacerLastSelectedWork = (int) this.WorkType;
      }
    }

    /// <summary>
    /// Resyncs from server data when the app resumes, since Update did not count down during the
    /// pause.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
      if (!pause)
      {
        this.UpdateState();
      }
    }

    /// <summary>
    /// settings stays null until Init injects dependencies, so an enable before Init skips the
    /// refresh.
    /// </summary>
    private void OnEnable()
    {
      if (this.settings != null)
      {
        this.UpdateState();
      }
    }

    /// <summary>
    /// Counts down only in COOLDOWN and IN_RACE, and rewrites the label only when the ceiling of
    /// timeLeft changes, clamped at 0.
    /// </summary>
    private void Update()
    {
      if (this.state == WorkState.AVAILABLE)
      {
        return;
      }

      this.timeLeft -= Time.deltaTime;

      if (this.timeLeftSeconds != Mathf.CeilToInt(this.timeLeft))
      {
        this.timeLeftSeconds = Mathf.CeilToInt(this.timeLeft);
        this.timerLbl.text =
          DateUtils.FormatTime(
            Math.Max(0,
              this.timeLeftSeconds));
      }

      if (this.state == WorkState.COOLDOWN)
      {
        // At zero, UpdateState is asked again, and it switches to AVAILABLE once the server
        // cooldown end has passed.
        if (this.timeLeft <= 0)
        {
          this.UpdateState();
        }
        else
        {
          this.radiantBgImage.fillAmount = this.timeLeft / this.cooldownTime;
        }
      }
      else
      {
        if (this.timeLeft <= 0)
        {
          // The race finished locally, so the reward is claimed and the tile stops counting.
          this.crewManager.ClaimRacerReward(true);
          this.state = WorkState.AVAILABLE;
        }
        else
        {
          this.radiantBgImage.fillAmount = this.timeLeft / this.workTime;
          this.forceFinishCostText.text = this.ForceFinishPremiumAmount.ToString();
        }
      }
    }

    /// <summary>
    /// Dependencies must be injected before settings is read here. The tile is preselected only
    /// when it was the last selected work, and UpdateState runs last so config, cooldown time and
    /// the sibling link are already set.
    /// </summary>
    public void Init(CrewRacerTile otherWorkTile, CrewRacerWorkType workType)
    {
      DependencyInjector.Inject(this);
      this.otherWorkTile = otherWorkTile;
      this.WorkType = workType;
      this.workConfig = this.settings.Config.CrewRacerConfig.WorksConfig[this.WorkType];
      this.crossSessionData = this.settings.Profile.CrossSessionData;

      this.SetWorkDuration();

      if (this.crossSessionData.CrewRacerLastSelectedWork == (int) this.WorkType &&
          this.state != WorkState.COOLDOWN)
      {
        this.IsSelected = true;
      }

      this.cooldownTime = this.workConfig.CooldownInSeconds;
      this.UpdateState();
    }

    /// <summary>
    /// Shows the work duration cut by a CREW_COOLDOWN team bonus, if one exists: 3600 seconds with
    /// 25 percent becomes round(3600 * 0.75) = 2700. Only the label uses this value.
    /// </summary>
    private void SetWorkDuration()
    {
      var attackDuration = this.workConfig.WorkTimeInSeconds;

      var speedup = this.teamsManager.CurrentProfileActiveTeamBonuses.GetFirstOrNull(b =>
        b.Type == TeamBonusType.CREW_COOLDOWN);
      if (speedup != null)
      {
        var percent = 1f - speedup.Percent / 100f;
        attackDuration = Mathf.RoundToInt(attackDuration * percent);
      }

      this.workDurationText.text = DateUtils.FormatTime(attackDuration);
    }

    /// <summary>
    /// Syncs the highlight with the toggle and, when selected, fills the detail panel.
    /// </summary>
    public void OnSelected()
    {
      this.selectedImage.enabled = this.IsSelected;
      this.StartCoroutine(this.SetAdditionalInfo());
    }

    /// <summary>
    /// Does nothing for an unselected tile; otherwise it waits one frame, then writes the race
    /// name, class icon, box marker, chances and buttons.
    /// </summary>
    private IEnumerator SetAdditionalInfo()
    {
      if (!this.IsSelected)
      {
        yield break;
      }

      yield return null;

      this.raceName.text = this.curRaceName;
      this.preferredClassIcon.sprite = this.curPrefferedClassIcon;
      this.workOneBoxGO.SetActive(this.WorkType == CrewRacerWorkType.RACE_ONE);
      this.workTwoBoxGO.SetActive(this.WorkType == CrewRacerWorkType.RACE_TWO);
      this.UpdatePrizeChances();
      this.UpdateAdditionalButtons();
    }

    /// <summary>
    /// Start and hold-car show only when this work is available and the sibling is not racing;
    /// force shows only while this tile races.
    /// </summary>
    private void UpdateAdditionalButtons()
    {
      var active = this.state == WorkState.AVAILABLE && this.otherWorkTile.state != WorkState.IN_RACE;
      this.startBtn.SetActive(active);
      this.racerHoldCarGO.SetActive(active);
      this.forceBtn.SetActive(this.state == WorkState.IN_RACE);
      this.racerIsBusyGO.SetActive(this.otherWorkTile.state == WorkState.IN_RACE);
    }

    /// <summary>
    /// Returns with no change when there is no racer crew member or no racer details. If the
    /// server's current work is this type, the remaining race time is derived from the time since
    /// last usage; otherwise a future cooldown end means COOLDOWN, and anything else means
    /// AVAILABLE. Visuals, price, icon and chances are then refreshed.
    /// </summary>
    public void UpdateState()
    {
      var crewMember = this.settings.Profile.GetCrewMember(CrewSpeciality.RACER);
      if (crewMember == null)
      {
        return;
      }

      var crewRacer = crewMember.RacerDetails;
      if (crewRacer == null)
      {
        return;
      }

      CrewRacerWork crewRacerWorkCurrent = null;
      CrewRacerWorkType? currentWorkType = null;

      if (crewRacer.__isset.currentWorkType)
      {
        currentWorkType = crewRacer.CurrentWorkType;
        // Works is looked up by the current work type, so a work must exist for that key.
        crewRacerWorkCurrent = crewRacer.Works[crewRacer.CurrentWorkType];
      }

      var crewRacerLastWork = crewRacer.Works[this.WorkType];

      // handle current work, stop right there
      if (crewRacerWorkCurrent != null && currentWorkType == this.WorkType)
      {
        // Example: a 3600-second work used 1000 seconds ago leaves 2600 seconds.
        this.timeLeft = (float) (crewRacerWorkCurrent.WorkTimeInSeconds -
                                 crewMember.GetTimeSinceLastUsage(this.settings.CurrentServerTime).TotalSeconds);

        // if over time, wait for back to game and claim currentWork
        if (this.timeLeft < 0)
        {
          // An overdue work found while the tile was not racing is left for a later refresh; only
          // a tile already in race claims here.
          if (this.state != WorkState.IN_RACE)
          {
            return;
          }

          this.crewManager.ClaimRacerReward(true);
          this.state = WorkState.AVAILABLE;
          return;
        }

        this.workTime = crewRacerWorkCurrent.WorkTimeInSeconds;
        this.state = WorkState.IN_RACE;
        this.bgLockGO.SetActive(true);
        this.tileBtn.enabled = true;
        this.inRaceLockGO.SetActive(true);
        this.cooldownLockGO.SetActive(false);
      }
      // if there is no current work
      else
      {
        if (crewRacerLastWork.WorkCooldownEndTime > this.settings.CurrentServerTimestamp)
        {
          // Cooldown length is the server end timestamp minus the current server timestamp.
          this.timeLeft = crewRacerLastWork.WorkCooldownEndTime - this.settings.CurrentServerTimestamp;
          this.state = WorkState.COOLDOWN;
          this.bgLockGO.SetActive(true);
          this.tileBtn.enabled = false;
          this.inRaceLockGO.SetActive(false);
          this.cooldownLockGO.SetActive(true);
          // A tile in cooldown cannot be chosen, so the selection moves to the sibling.
          this.IsSelected = false;
          this.otherWorkTile.IsSelected = true;
        }
        else
        {
          this.timeLeft = 0;
          this.state = WorkState.AVAILABLE;
          this.bgLockGO.SetActive(false);
          this.tileBtn.enabled = true;
        }
      }

      this.UpdateBgAndName();
      var speedUpPrice = this.settings.GetPrice(this.workConfig.SpeedUpPriceId);
      this.forceFinishAmountPerHour = speedUpPrice.PremiumAmount;
      this.curPrefferedClassIcon =
        this.uiAssetManager.LoadSpriteFromAtlas(crewRacerLastWork.FavoriteClass.GetIconName(), "Main");
      this.boxChance = this.workConfig.PrizeboxProbability;
      // Funds take whatever share the prize box leaves, e.g. a 30 box chance gives 70.
      this.fundsChance = 100 - this.boxChance;
      this.CalcCarBonusChance();
      this.StartCoroutine(this.SetAdditionalInfo());
    }

    /// <summary>
    /// Bonus is the config's favorite-class percent if the car's class tier matches this work's
    /// favorite class, plus the largest rating bonus whose threshold the car's rating reaches. With
    /// thresholds 100 for 5 and 200 for 10, a rating of 150 adds 5.
    /// </summary>
    private void CalcCarBonusChance()
    {
      this.carBonusChance = 0;
      if (this.SelectedCar == null)
      {
        return;
      }

      // add favorite class bonus
      var crewMember = this.settings.Profile.GetCrewMember(CrewSpeciality.RACER);
      var favoriteClass = crewMember.RacerDetails.Works[this.WorkType].FavoriteClass;
      if (this.SelectedCar.CarClassTierCode.Equals(favoriteClass))
      {
        this.carBonusChance += this.workConfig.FavoriteClassBonusPercent;
      }

      // add car rating bonus
      var maxPercentBonus = 0;
      var carRating = this.settings.Profile.GetRating(this.SelectedCar).Rating;
      if (this.workConfig.BonusPercentByCarRating != null)
      {
        foreach (var ratingBonus in this.workConfig.BonusPercentByCarRating)
        {
          if (carRating < ratingBonus.Key)
          {
            continue;
          }

          maxPercentBonus = Math.Max(maxPercentBonus, ratingBonus.Value);
        }
      }

      this.carBonusChance += maxPercentBonus;

      // if tile selected -> refresh chances view
      if (this.IsSelected)
      {
        this.UpdatePrizeChances();
      }
    }

    /// <summary>
    /// Scales funds and box chances down by the car bonus and gives the remainder to the next-level
    /// box. With box 30, funds 70 and bonus 20: multiplier 0.8, funds 56, box (30 + 70 - 56) * 0.8
    /// = 35, next level 100 - 91 = 9.
    /// </summary>
    private void UpdatePrizeChances()
    {
      var carBonusMultiplier = (100 - this.carBonusChance) / 100f;
      var fundsChance = (int) (this.fundsChance * carBonusMultiplier);
      var boxChanceWithFunds = (int) ((this.boxChance + this.fundsChance - fundsChance) * carBonusMultiplier);
      var nextLevelBoxChance = 100 - (fundsChance + boxChanceWithFunds);

      this.boxChanceLbl.text = boxChanceWithFunds + "%";
      this.fundsChanceLbl.text = fundsChance + "%";
      this.nextLevelBoxChanceText.text = nextLevelBoxChance + "%";
    }

    /// <summary>
    /// When the stored state for this work is nonzero and the tile is now available, the stored
    /// state is reset to AVAILABLE and a new background and name are rolled. Each roll avoids its
    /// previous index by stepping to the next index modulo the array length. Otherwise the stored
    /// background and name are applied once.
    /// </summary>
    private void UpdateBgAndName()
    {
      var previousWorksState = this.crossSessionData.CrewRacerLastWorkState;

      if (previousWorksState[(int) this.WorkType] != 0 && this.state == WorkState.AVAILABLE)
      {
        previousWorksState[(int) this.WorkType] = (int) this.state;
        // The array is assigned back so the cross-session setter receives the change.
        this.crossSessionData.CrewRacerLastWorkState = previousWorksState;

        // setup random bg and name
        var previousBgIndex = this.crossSessionData.CrewRacerRaceBg[(int) this.WorkType];
        var curBgIndex = UnityEngine.Random.Range(0, this.bgSpiteNames.Length);
        if (curBgIndex == previousBgIndex)
        {
          curBgIndex = (previousBgIndex + 1) % this.bgSpiteNames.Length;
        }

        this.crossSessionData.CrewRacerRaceBg[(int) this.WorkType] = curBgIndex;

        var previousNameIndex = this.crossSessionData.CrewRacerRaceName[(int) this.WorkType];
        var curNameIndex = UnityEngine.Random.Range(0, this.raceNames.Length);
        if (curNameIndex == previousNameIndex)
        {
          curNameIndex = (previousNameIndex + 1) % this.raceNames.Length;
        }

        this.crossSessionData.CrewRacerRaceName[(int) this.WorkType] = curNameIndex;

        this.SetBgAndName();
      }
      else
      {
        if (!this.bgIsSetted)
        {
          this.bgIsSetted = true;
          this.SetBgAndName();
        }
      }
    }

    /// <summary>
    /// Loads the background sprite from Resources and localizes the race name, using the indices
    /// stored for this work type.
    /// </summary>
    private void SetBgAndName()
    {
      this.bgImage.sprite = Resources.Load<Sprite>("RacerWorkBgs/" +
                                                   this.bgSpiteNames[this.crossSessionData.CrewRacerRaceBg[(int) this.WorkType]]);
      this.curRaceName = this.raceNames[this.crossSessionData.CrewRacerRaceName[(int) this.WorkType]].Localize();
    }
  }
}
