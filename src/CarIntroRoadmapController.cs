/*
 * Drives the car-introduction event roadmap screen: it shows the current stage, its countdown, its
 * prize, and the opponents for the stage's races, and it launches the next race. Init must run
 * before the screen is shown, because OnShow, Update and the coroutines all read the config and
 * stage counters it stores. Init converts the event's absolute race number into a position within
 * the current stage, using EventStageNumbers as the last race index of each stage. It then picks
 * the stage prize and fills the opponents list. OnShow plays the cross-out animation for beaten
 * opponents, and OnRace prepares and loads the race scene.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Model = EVTELIX.Network.Thrift.Model;

public class CarIntroRoadmapController : NguiScreenController {

    [Inject]
    private GameEventManager gameEventManager;

    [Inject]
    private CarAssetManager carAssetManager;

    [Inject]
    private TickersManager tickersManager;

    [Inject]
    private CrewManager crewManager;


    [SerializeField]
    private UILabel worldPositionLbl;
    [SerializeField]
    private UILabel racersFinishedLbl;
    [SerializeField]
    private UILabel stageRewardLbl;
    [SerializeField]
    private UILabel timeLeftLbl;
    [SerializeField]
    private UILabel stageNumberLbl;
    [SerializeField]
    private UILabel titleLbl;
    [SerializeField]
    private UILabel raceLabel;
    [SerializeField]
    private UILabel opponetNameLabel;

    [SerializeField]
    private GameObject raceStagesGO;

    [SerializeField]
    private RaceStage[] raceStages;

    [SerializeField]
    private GameObject stagePrizeBlueprintParentGO;
    [SerializeField]
    private GameObject stagePrizeWildCardParentGO;
    [SerializeField]
    private GameObject stagePrizeCouponParentGO;

    [SerializeField]
    private CarIntroRoadmapOpponentsList opponentsList;
    [SerializeField]
    private RewardsView raceAwards;


    /// <summary>
    /// Set by Init and read by every later step; the stage counters below are derived from it once
    /// per Init.
    /// </summary>
    private RaceCarIntroPopupConfig config;
    /// <summary>
    /// Zero-based stage index taken from CarIntroInfo.CurrentEventStage.
    /// </summary>
    private int currentStage;
    /// <summary>
    /// Zero-based race index within the current stage, not the absolute race number.
    /// </summary>
    private int currentStageRace;
    /// <summary>
    /// Number of races in the current stage, so currentStageRace ranges from 0 to totalStageRaces -
    /// 1 while the stage is running.
    /// </summary>
    private int totalStageRaces;

    protected override void OnAwake() {
        
    }
    
    /// <summary>
    /// Shows nothing extra once the event has expired. The first show ever opens the wild card help
    /// instead of the opponent animation, and the flag is saved so later shows go straight to the
    /// animation coroutine.
    /// </summary>
    protected override void OnShow() {
        if (GetTimeLeft().TotalMilliseconds <= 0) {
            return;
        }

        if (!settings.Profile.CrossSessionData.CarIntroFirstWildCardHelpShown) {
            settings.Profile.CrossSessionData.CarIntroFirstWildCardHelpShown = true;
            uiManager.Open<WildCardHelpController>();
        }
        else {
            StartCoroutine(CheckAndPlayOpponentsAnimation());
        }
    }
    
    /// <summary>
    /// Refreshes the countdown each frame. When time runs out it closes back to an existing lobby,
    /// or loads the lobby scene if the screen was opened without one.
    /// </summary>
    void Update() {
        if (!Shown || config == null || config.EventModel == null || !config.EventModel.NextActivationTime.HasValue) {
            return;
        }
        timeLeftLbl.text = "labelTimeLeft".Localize() + " " + DateUtils.LocalizedTimeLeft(config.EventModel.NextActivationTime.Value, settings.CurrentServerTime);

        if (GetTimeLeft().TotalMilliseconds <= 0) {
            if (uiManager.DoesScreenExist<LobbyScreen>()) {
                CloseScreen();
            } else {
                uiManager.LoadScene(SceneName.Lobby);
            }
        }
    }

    /// <summary>
    /// Derives the stage-relative counters, fills all labels and stage markers, selects the prize
    /// to show, and positions the opponents list. With EventStageNumbers [4, 9, 14], stage 1 and
    /// CurrentRace 7, the stage race is 7 - (4 + 1) = 2 and the stage has 10 - 5 = 5 races.
    /// </summary>
    public void Init(RaceCarIntroPopupConfig cfg) {
        config = cfg;

        // Without car intro info the labels and opponents stay as they were, and the stage
        // counters keep their earlier values.
        if (config.EventModel.CarIntroInfo == null) {
            return;
        }

        currentStage = config.EventModel.CarIntroInfo.CurrentEventStage;
        currentStageRace = config.EventModel.CurrentRace;

        if (currentStage > 0) {
            currentStageRace -= config.EventModel.EventStageNumbers[currentStage - 1] + 1;
        }

        // At the first race of a stage there is no previous opponent to cross out, so the
        // animation request is dropped here before OnShow can act on it.
        if (config.PlayOpponentsAnimation && currentStageRace == 0) {
            config.PlayOpponentsAnimation = false; // this means that until next car intro even roadmap animation won't be played and play_animation flag won't be set
        }

        totalStageRaces = config.EventModel.EventStageNumbers[currentStage] + 1;

        if (currentStage > 0) {
            totalStageRaces -= config.EventModel.EventStageNumbers[currentStage - 1] + 1;
        }

        var playersFinishedThisStage = config.EventModel.CarIntroInfo.PlayersFinishedStageCount;
        racersFinishedLbl.text = "labelCarIntroRacerFinished".Localize(playersFinishedThisStage);

        var rank = config.EventModel.CarIntroInfo.Rank;
        // A rank of zero or below means no rank yet and shows a placeholder.
        worldPositionLbl.text = rank <= 0 ? "--/--" : rank.ToString();

        stageNumberLbl.text = string.Format("{0} {1}", "labelStage".Localize().ToUpper(), currentStage + 1);
        raceLabel.text = "labelRaceNumber".Localize() + ": " + config.EventModel.NumRacesLeft;
        titleLbl.text = config.EventModel.EventName.ToUpper().Replace(" ", "  ");
        stageRewardLbl.text = "labelStageReward".Localize(currentStage + 1);

        // Stages before the current one are marked done, the current one is highlighted, and later
        // ones only show their number.
        for (int i = 0; i < raceStages.Length; i++) {
            RaceStage stage = raceStages[i];
            if (i < currentStage) {
                stage.SetDone();
            } else if (i == currentStage) {
                stage.SetCurrent();
            } else {
                stage.SetNumber();
            }
        }

        Model.WildCard roundWildCardPrize = null;
        Model.UpgradeBlueprint roundBlueprintPrize = null;
        Model.PrizeCoupon roundCouponPrize = null;
        // Receives the stage index from each FindStageByRaceNumber call; the value from the last
        // call is read again at the winner ticker below.
        int realStage = 0;

        // Award maps are keyed by absolute race number. Only keys equal to a stage's last race
        // survive, re-keyed by stage index, so the current stage's prize is the award for its
        // final race.
        if (config.EventModel.WildCardAwardsForRaces != null) {
            Dictionary<int, Model.WildCard> wcPrizesForRaces = new Dictionary<int, Model.WildCard>(config.EventModel.WildCardAwardsForRaces.Count);
            foreach (var pair in config.EventModel.WildCardAwardsForRaces) {
                if (FindStageByRaceNumber(config.EventModel.EventStageNumbers, pair.Key, out realStage)) {
                    wcPrizesForRaces.Add(realStage, pair.Value);
                }
            }
            wcPrizesForRaces.TryGetValue(currentStage, out roundWildCardPrize);
        }

        if (config.EventModel.BlueprintAwardsForRaces != null) {
            Dictionary<int, Model.UpgradeBlueprint> bpPrizesForRaces = new Dictionary<int, Model.UpgradeBlueprint>(config.EventModel.BlueprintAwardsForRaces.Count);
            foreach (var pair in config.EventModel.BlueprintAwardsForRaces) {
                if (FindStageByRaceNumber(config.EventModel.EventStageNumbers, pair.Key, out realStage)) {
                    bpPrizesForRaces.Add(realStage, pair.Value);
                }
            }
            bpPrizesForRaces.TryGetValue(currentStage, out roundBlueprintPrize);
        }

        if (config.EventModel.CouponAwardsForRaces != null) {
            Dictionary<int, Model.PrizeCoupon> couponPrizesForRaces = new Dictionary<int, Model.PrizeCoupon>(config.EventModel.CouponAwardsForRaces.Count);
            foreach (KeyValuePair<int, Dictionary<Model.Coupon, int>> pair in config.EventModel.CouponAwardsForRaces) {
                // Only customization coupons with a positive amount count as a stage prize; other
                // coupon types in the same award are ignored.
                if (pair.Value.ContainsKey(Model.Coupon.CUSTOMIZATION) && pair.Value[Model.Coupon.CUSTOMIZATION] > 0 && FindStageByRaceNumber(config.EventModel.EventStageNumbers, pair.Key, out realStage)) {
                    couponPrizesForRaces.Add(realStage, new Model.PrizeCoupon{Coupon = Model.Coupon.CUSTOMIZATION, Amount = pair.Value[Model.Coupon.CUSTOMIZATION]});
                }
            }
            couponPrizesForRaces.TryGetValue(currentStage, out roundCouponPrize);
        }

        // When several prize kinds exist for the stage, a wild card wins over a blueprint, and a
        // blueprint wins over a coupon. Only the matching parent object stays active.
        if (roundWildCardPrize != null) {
            stagePrizeBlueprintParentGO.SetActive(false);
            stagePrizeWildCardParentGO.SetActive(true);
            stagePrizeCouponParentGO.SetActive(false);
            AbstractItemSubcontroller.Create<ItemSmallWildCardSubcontroller>(stagePrizeWildCardParentGO).Init(roundWildCardPrize);
        } else if (roundBlueprintPrize != null) {
            stagePrizeWildCardParentGO.SetActive(false);
            stagePrizeCouponParentGO.SetActive(false);
            stagePrizeBlueprintParentGO.SetActive(true);
            // The blueprint prize is shown for the player's current stock car, so its CarId is
            // overwritten on the event model itself.
            roundBlueprintPrize.CarId = settings.Profile.PlayerCars.CurrentCar.StockCar.Id;
            ItemSmallBlueprintSubcontroller itemSubcontroller = AbstractItemSubcontroller.Create<ItemSmallBlueprintSubcontroller>(stagePrizeBlueprintParentGO, false);
            itemSubcontroller.Init(roundBlueprintPrize, false, false);
            itemSubcontroller.SwitchCleanView(true, true);
        } else if (roundCouponPrize != null) {
            stagePrizeBlueprintParentGO.SetActive(false);
            stagePrizeWildCardParentGO.SetActive(false);
            stagePrizeCouponParentGO.SetActive(true);
            AbstractItemSubcontroller.Create<ItemSmallCouponSubcontroller>(stagePrizeCouponParentGO).Init(roundCouponPrize);
        } else {
            stagePrizeBlueprintParentGO.SetActive(false);
            stagePrizeWildCardParentGO.SetActive(false);
            stagePrizeCouponParentGO.SetActive(false);
        }

        if (config.EventModel.Opponents != null) {
            // Slices out the current stage's opponents. Using the example above, startIndex is 5
            // and range is min(5, Count - 5), so a shorter opponents list yields fewer entries.
            int startIndex = currentStage == 0 ? 0 : config.EventModel.EventStageNumbers[currentStage - 1] + 1;
            int range = Mathf.Min(totalStageRaces, config.EventModel.Opponents.Count - startIndex);
            opponentsList.Init(config.EventModel.Opponents.GetRange(startIndex, range));
            // When animating, the list first selects the previously beaten opponent, so that
            // OnShow can later cross it out and move on. A skipped sequence starts from
            // PreviousRaceNum, converted to a stage-relative index.
            if (config.PlayOpponentsAnimation) {
                int index = currentStageRace - 1;
                if (config.PreviousRaceNum >= 0 && config.PreviousRaceNum != config.EventModel.CurrentRace - 1) {
                    index = config.PreviousRaceNum;

                    if (currentStage > 0) {
                        index -= config.EventModel.EventStageNumbers[currentStage - 1] + 1;
                    }
                }

                // Clamped at zero so a previous race in an earlier stage does not give a negative
                // selection.
                if (index < 0) {
                    index = 0;
                }
                
                opponentsList.SelectIndex(index);
            } else {
                opponentsList.SelectIndex(currentStageRace);
            }

            opponetNameLabel.text = opponentsList.SelectedOpponentModel.Name;
            raceAwards.ApplyAwards(opponentsList.SelectedOpponentModel.Awards);
        } else {
            opponetNameLabel.text = string.Empty;
        }

        // A win announces a stage completion only when the race just finished (CurrentRace - 1) is
        // the last race of a stage; realStage is that stage's index.
        if (config.Winner && FindStageByRaceNumber(config.EventModel.EventStageNumbers, config.EventModel.CurrentRace - 1, out realStage)) {
            tickersManager.ShowLocalizedMessage("labelCarIntroStageFinished".Localize(realStage + 1));
        }
    }

    /// <summary>
    /// Returns to the event briefing when a lobby screen exists underneath, otherwise reloads the
    /// lobby scene.
    /// </summary>
    public override void OnBackPressed() {
        if (uiManager.DoesScreenExist<LobbyScreen>()) {
            CloseScreen(() => uiManager.Open<EventBriefingCarIntroductionController>());
        } else {
            uiManager.LoadScene(SceneName.Lobby);
        }
    }

    /// <summary>
    /// A blown engine opens the repair choice instead of racing. The race also does not start if
    /// the car's car-introduction event is missing or differs from the event this screen shows.
    /// </summary>
    public void OnRace() {
        if (settings.Profile.PlayerCars.CurrentCar.EngineBlown) {
            uiManager.Open<RepairChoiceScreen>().Init();
            return;
        }

        GameEvent carIntroEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(Model.EventType.CAR_INTRODUCTION);
        if (carIntroEvent == null || config == null || config.EventModel == null || carIntroEvent.Id != config.EventModel.EventId) {
            return;
        }

        // Compares Unix timestamps, so an event whose activation time has passed is treated as
        // finished and the screen backs out.
        bool isEventFinished = carIntroEvent.NextActivationTime != null && DateUtils.ToUnixTimestamp(carIntroEvent.NextActivationTime.Value) < settings.CurrentServerTimestamp;
        if (isEventFinished) {
            OnBackPressed();
            return;
        }

        // A race is prepared on the server only when the cached prepare response is not valid. A
        // failed prepare backs out the same way an expired event does.
        if (!carIntroEvent.IsRacePrepareResponseValid()) {
            gameEventManager.PrepareRace(carIntroEvent,
                (() => StartRace(carIntroEvent)),
                ((e) => OnBackPressed()));
        } else {
            StartRace(carIntroEvent);
        }
    }

    /// <summary>
    /// Records the event type for the next session, then loads the traffic-light reaction race or
    /// the regular event race on the event's track.
    /// </summary>
    private void StartRace(GameEvent gameEvent) {
        settings.Profile.CrossSessionData.LastPlayedEventType = (int)Model.EventType.CAR_INTRODUCTION;

        if (gameEvent.WithTrafficLight) {
            uiManager.LoadRace<ReactionRace>(gameEvent.RaceTrack);
        } else {
            uiManager.LoadRace<GameEventRace>(gameEvent.RaceTrack);
        }
    }

    /// <summary>
    /// Hides the stage markers while the leaderboard is open and shows them again when the
    /// leaderboard hides. The leaderboard gets a fresh config that closes itself if the event
    /// expires.
    /// </summary>
    public void OnLeaderboard() {
        raceStagesGO.SetActive(false);
        CarIntroLeaderboardController leaderboard = uiManager.Open<CarIntroLeaderboardController>();
        RaceCarIntroPopupConfig leaderboardConfig = new RaceCarIntroPopupConfig {EventModel = config.EventModel, ModelName = config.EventModel.CarName, ForceCloseIfEventExpired = true};
        leaderboard.Init(leaderboardConfig);
        leaderboard.OnHidden += () => raceStagesGO.SetActive(true);
    }

    public void OnWildCardHelpPressed() {
        uiManager.Open<WildCardHelpController>();
    }

    /// <summary>
    /// Input stays locked for the whole sequence and is released after one more frame. The first
    /// yield waits a frame so the list's Update can lay out the opponents before any animation.
    /// </summary>
    private IEnumerator CheckAndPlayOpponentsAnimation() {
        UIManager.InputLock inputLock = uiManager.LockInput();
        
        yield return null;
        
        if (config.PlayOpponentsAnimation) {
            config.PlayOpponentsAnimation = false;

            // When races were skipped, this show only opens the skip popup and sets
            // PlaySkippedCrossAnimation. The crossing of skipped opponents then runs on a later
            // OnShow through the other branch.
            if (config.PreviousRaceNum >= 0 && config.PreviousRaceNum != config.EventModel.CurrentRace - 1) {
                config.PlaySkippedCrossAnimation = true;

                uiManager.Open<AwesomePlayerController>().Init("labelCarIntroSkipText1".Localize(config.WinTimeDifference.ToLocalizedSec(3, false)),
                    "labelCarIntroSkipText2".Localize(),
                    "labelCarIntroSkipText3".Localize(currentStage + 1));
            } else {
                yield return new WaitForSeconds(1); // wait for opponents list to be positioned correctly
                // Crosses out the previously selected opponent, then moves the selection to the
                // current race, which also shifts the panel.
                yield return StartCoroutine(opponentsList.SelectedOpponent.PlayCrossAnimation());
                UpdateOpponentsListSelection();
            }
        } else if (config.PlaySkippedCrossAnimation) {
            config.PlaySkippedCrossAnimation = false;
            
            yield return StartCoroutine(CrossSkippedOpponents());
        }
        
        yield return null;
        
        inputLock.Unlock();
    }

    /// <summary>
    /// Steps the selection forward one opponent at a time, crossing each one out until the opponent
    /// just before the current race is reached. Each step is 0.05 s faster, starting at 0.4 s,
    /// until the duration is no longer above 0.1 s.
    /// </summary>
    private IEnumerator CrossSkippedOpponents() {
        // wait for opponents list to be positioned correctly
        yield return new WaitForSeconds(1);
        
        float duration = 0.4f;
        // Scaling is paused so widths stay fixed while the panel scrolls in step with each cross
        // animation.
        opponentsList.ScaleSelectedOpponent = false;

        while (opponentsList.SelectedOpponentIndex != currentStageRace - 1) {
            opponentsList.PanelShiftDuration = duration;
            opponentsList.SelectIndex(opponentsList.SelectedOpponentIndex + 1);
            opponetNameLabel.text = opponentsList.SelectedOpponentModel.Name;
            raceAwards.ApplyAwards(opponentsList.SelectedOpponentModel.Awards);
            
            yield return StartCoroutine(opponentsList.SelectedOpponent.PlayCrossAnimation(duration));

            if (duration > 0.1f) {
                duration -= 0.05f;
            }
        }

        opponentsList.ScaleSelectedOpponent = true;
        UpdateOpponentsListSelection();
        // A zero duration makes the list fall back to its default shift duration on the next
        // shift.
        opponentsList.PanelShiftDuration = 0;
    }

    /// <summary>
    /// Selecting the current race makes the list play the cross animation on the previously
    /// selected opponent, and the name and awards labels follow the new selection.
    /// </summary>
    private void UpdateOpponentsListSelection() {
        opponentsList.SelectIndex(currentStageRace);
        opponetNameLabel.text = opponentsList.SelectedOpponentModel.Name;
        raceAwards.ApplyAwards(opponentsList.SelectedOpponentModel.Awards);
    }

    /// <summary>
    /// Returns zero when the event has no activation time, which OnShow treats the same as an
    /// expired event.
    /// </summary>
    private TimeSpan GetTimeLeft() {
        var activationTime = config.EventModel.NextActivationTime.HasValue ? config.EventModel.NextActivationTime.Value : settings.CurrentServerTime;
        return activationTime - settings.CurrentServerTime;
    }

    /// <summary>
    /// Returns the position of raceNumber among the stages' last race numbers. With [4, 9, 14],
    /// race 9 gives stage 1 and race 7 returns false. On a miss, stage is left equal to the list
    /// count.
    /// </summary>
    private bool FindStageByRaceNumber(List<int> raceStageNumbers, int raceNumber, out int stage) {
        stage = 0;
        for (int i = 0; i < raceStageNumbers.Count; i++) {
            if (raceNumber == raceStageNumbers[i]) {
                return true;
            }
            stage++;
        }
        
        return false;
    }
}
