/*
 * Builds the post-race rewards screen: it fills the prize, bonus, consumable, team, maintenance,
 * video-offer and real-time-bet rows from the race statistics, and routes the screen's actions to
 * other screens. Init is the entry point. It stores the race, stats and event type, switches
 * between the real-time-bet and common layouts, then fills prizes from the newer AwardResult or
 * falls back to the legacy Awards data. The fields funds and totalFunds are shared state:
 * SetPrizes seeds them, the bonus and team helpers add to totalFunds, and the video-offer callback
 * animates upward from totalFunds. Restarting a real-time race fades the scene, closes this
 * screen, clears the race scene and then opens the opponent search screen.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// OnContinue, OnRestartRTM and the video-offer handlers read race, eventType or config, so Init
/// has to have run before any of them.
/// </summary>
public class RaceRewardsScreenController : NguiScreenController {
    [Inject]
    private MaintenanceCalculator maintenance;

    [Inject]
    private VideoOffersManager videoOffersManager;

    [Inject]
    private UnlockedContentPopupManager unlockedContent;

    [Inject]
    private TickersManager tickersManager;

    [SerializeField]
    private UILabel moneyRacePrizeLbl;
    [SerializeField]
    private UILabel moneyRacePrize;
    [SerializeField]
    private GameObject skillPrizeGO;
    [SerializeField]
    private UILabel skillPrize;
    [SerializeField]
    private GameObject bonusFundsGO;
    [SerializeField]
    private UILabel bonusFunds;
    [SerializeField]
    private GameObject teamBonusGO;
    [SerializeField]
    private UILabel teamBonus;
    [SerializeField]
    private GameObject wonRCPointsGO;
    [SerializeField]
    private UILabel rcPoints;
    [SerializeField]
    private GameObject consumableGO;
    [SerializeField]
    private UILabel consumableCount;
    [SerializeField]
    private UISprite consumableIcon;
    [SerializeField]
    private UISprite consumableMultiIcon;
    [SerializeField]
    private UILabel moneyTotalCash;
    [SerializeField]
    private RTMBetLabelNgui moneyTotalGold;
    [SerializeField]
    private UILabel moneyMaintenance;
    [SerializeField]
    private GameObject maintenancesGO;
    [SerializeField]
    private UIAnimationLegacy rewardsAnimation;
    [SerializeField]
    private UIAnimationLegacy showAnimation;
    [SerializeField]
    private NguiLayoutFillVertical rewardsGrid;

    [SerializeField]
    private GameObject commonBtns;
    [SerializeField]
    private GameObject rtmBtns;
    [SerializeField]
    private NoBindingButton upgradesBtn;

    [SerializeField]
    private GameObject rtmPrizeGO;
    [SerializeField]
    private RTMBetLabelNgui rtmBetPrizeCash;
    [SerializeField]
    private RTMBetLabelNgui rtmBetPrizeGold;
    [SerializeField]
    private UILabel rtmBetPrizeLbl;
    [SerializeField]
    private RTMBetLabelNgui rtmBetNewSearchCost;
    [SerializeField]
    private NoBindingButton rtmNewSearchBtn;
    [SerializeField]
    private NoBindingButton rtmBriefingBtn;
    [SerializeField]
    private RTMBetLabelNgui rtmBankFee;
    [SerializeField]
    private GameObject rtmBankFeeGO;

    [SerializeField]
    private UILabel moneyVideoAdBonus;
    [SerializeField]
    private GameObject videoAdGo;
    [SerializeField]
    private AutoCount totalFundsIncrease;
    [SerializeField]
    private GameObject videoWatchedImage;
    [SerializeField]
    private GameObject repairBtn;

    /// <summary>
    /// funds holds the base collected cash prize. totalFunds accumulates the displayed total and is
    /// later the start value of the video-offer count-up.
    /// </summary>
    int funds;
    int totalFunds;

    private Race race;
    private EventType eventType;
    /// <summary>
    /// Stays null when the config has no video-offer section or no FREE_MANAGER_USE entry, because
    /// TryGetValue then writes the default value.
    /// </summary>
    private VideoOfferTypeConfig config;

    /// <summary>
    /// Kept in a field because UpdateRtmButtons runs again later as a repair callback.
    /// </summary>
    private FullPlayerStatistics stats;

    /// <summary>
    /// The layout switch must run before InitRacePrizes, because the legacy prize path rewrites
    /// bonusFundsGO and rtmPrizeGO after InitRtmInfo has set them, so the legacy path has the final
    /// say.
    /// </summary>
    public void Init(Race race, FullPlayerStatistics stats, EventType eventType, bool finished) {
        this.race = race;
        this.eventType = eventType;
        this.stats = stats;

        if (settings.Config.VideoOfferConfig != null) {
            settings.Config.VideoOfferConfig.TypeConfigs.TryGetValue(VideoOfferType.FREE_MANAGER_USE, out config);
        }

        // Both real-time event types share the bet layout; every other event type gets the common
        // buttons.
        if (eventType == EventType.REALTIME_BET || eventType == EventType.DRIFT_REALTIME) {
            InitRtmInfo(stats);
        } else {
            DisableRtmData();
        }

        InitRacePrizes(stats, finished);

        // True if any of the three upgrade categories is still locked or appears in the recently
        // unlocked set.
        bool upgradesLockedOrNew = !settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE_FORCED_INDUCTION) ||
                                  !settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE_TIRES) ||
                                  !settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE_NITRO) ||
                                  unlockedContent.recentlyUnlocked.Contains(UnlockableContent.UPGRADE_FORCED_INDUCTION) ||
                                  unlockedContent.recentlyUnlocked.Contains(UnlockableContent.UPGRADE_TIRES) ||
                                  unlockedContent.recentlyUnlocked.Contains(UnlockableContent.UPGRADE_NITRO);
        // The upgrades button is hidden for drivers battles, locked or newly unlocked upgrades, a
        // finished league event, or a blown engine.
        if (eventType == EventType.DRIVERS_BATTLE ||
            upgradesLockedOrNew ||
            eventType == EventType.LEAGUE && finished ||
            stats.EngineBlown) {
            upgradesBtn.gameObject.SetActive(false);
        } else if (stats.EngineBlown) {
            upgradesBtn.SetEnabled(false, "errorEngineBlownUpgrade");
        }

        // Starts hidden; OnVideoOfferSuccess shows it once a watched offer returns an award.
        videoWatchedImage.SetActive(false);
    }

    /// <summary>
    /// Awards may be null for real-time races, so each read of it is guarded. The bank fee row
    /// appears only when the fee's cash part is nonzero. Example: profile funds 900 against an
    /// entry fee of 1000 cash disables new search with the not-enough-funds label and lock ticker.
    /// </summary>
    private void InitRtmInfo(FullPlayerStatistics stats) {
        moneyTotalGold.gameObject.SetActive(true);
        bonusFundsGO.SetActive(stats.Awards != null && stats.Awards.BonusFunds > 0);
        bonusFunds.text = stats.Awards != null ? stats.Awards.BonusFunds.ToString("0") : string.Empty;
        rtmBankFee.ParseBet(stats.Awards != null ? stats.Awards.BetBankFee : null);
        rtmBankFeeGO.SetActive(stats.Awards != null && stats.Awards.BetBankFee != null && stats.Awards.BetBankFee.Cash != 0);
        rtmBetNewSearchCost.ParseBet(stats.RtmBetEntryFee);
        rtmPrizeGO.SetActive(true);
        commonBtns.SetActive(false);
        rtmBtns.SetActive(true);

        UpdateRtmButtons();
        if (settings.Profile.Funds >= stats.RtmBetEntryFee.Cash) {
            rtmNewSearchBtn.SetEnabled(true);
        } else {
            rtmNewSearchBtn.SetEnabled(false, true, "labelNotEnoughFunds");
            rtmNewSearchBtn.SetLockMessageTicker(true);
        }
    }

    /// <summary>
    /// Exactly one of the three buttons is visible. A completed league shows briefing; otherwise a
    /// blown engine shows repair; otherwise new search shows. The engine state is read from the
    /// profile's current car rather than stats, so a rerun after repair reflects the repaired car.
    /// </summary>
    private void UpdateRtmButtons() {
        bool showRepairBtn = settings.Profile.PlayerCars.CurrentCar.EngineBlown;
        rtmNewSearchBtn.gameObject.SetActive(!showRepairBtn && !stats.HasCompletedRTMLeague);
        rtmBriefingBtn.gameObject.SetActive(stats.HasCompletedRTMLeague);
        repairBtn.SetActive(showRepairBtn && !stats.HasCompletedRTMLeague);
    }

    /// <summary>
    /// Hides every bet widget and clears both bet labels with null, leaving the new-search button
    /// locked in case it is reached.
    /// </summary>
    private void DisableRtmData() {
        commonBtns.SetActive(true);
        moneyTotalGold.gameObject.SetActive(false);
        rtmBtns.SetActive(false);
        rtmPrizeGO.SetActive(false);
        rtmBankFeeGO.SetActive(false);
        bonusFundsGO.SetActive(false);
        rtmBankFee.ParseBet(null);
        rtmBetNewSearchCost.ParseBet(null);
        rtmNewSearchBtn.SetEnabled(false, true, "labelNotEnoughFunds");
        rtmNewSearchBtn.SetLockMessageTicker(true);
    }

    /// <summary>
    /// Maintenance cost comes from the "maintenance8" entry and is shown only when positive. That
    /// same amount is subtracted from the totals. If neither AwardResult nor Awards is present, the
    /// prize labels keep their scene values.
    /// </summary>
    private void InitRacePrizes(FullPlayerStatistics stats, bool finished) {
        int totalMaintenance = 0;
        Dictionary<string, int> maintenances = maintenance.Maintenances;
        bool showMaintenances = maintenances != null && maintenances["maintenance8"] > 0;
        maintenancesGO.SetActive(showMaintenances);
        if (showMaintenances) {
            totalMaintenance = maintenances["maintenance8"];
            moneyMaintenance.text = maintenances["maintenance8"].ToString("0");
        }

        // The newer AwardResult wins whenever it is present; Awards is used only as a fallback.
        if (stats.AwardResult != null) {
            SetPrizes(stats, finished, totalMaintenance);
        } else if (stats.Awards != null) {
#pragma warning disable 618
            SetDeprecatedPrizes(stats, finished, totalMaintenance);
#pragma warning restore 618

            // Counts as overflow only if at least one consumable type has a positive overflow
            // amount; this check runs only on the legacy path.
            bool hasOverflownConsumables = stats.Awards.ConsumablesOverflow != null &&
                                       stats.Awards.ConsumablesOverflow.Count > 0 &&
                                       stats.Awards.ConsumablesOverflow.Any(kvp => kvp.Value > 0);

            if (hasOverflownConsumables) {
                tickersManager.ShowMessage("errorAwardsConsumablesOverflow");
            }
        }

        // Runs after all rows have been toggled so the vertical layout closes the gaps left by
        // hidden rows.
        rewardsGrid.ForceExecute();
    }

    /// <summary>
    /// funds is the collected prize funds when both isset flags hold, else 0. Example: funds 1000,
    /// manager 150% adds 500, skill 200 gives 1700, team 300 gives 2000, and maintenance 250 leaves
    /// "~1750". A total of -50 renders as "-~50".
    /// </summary>
    private void SetPrizes(FullPlayerStatistics stats, bool finished, int totalMaintenance) {
        // The RC points row is never shown on this path.
        wonRCPointsGO.SetActive(false);
        RaceAwardResult awardResult = stats.AwardResult;
        int tF;
        funds = tF = awardResult.__isset.raceAwardIncludingBonusResult && awardResult.RaceAwardIncludingBonusResult.__isset.collectedPrize
            ? awardResult.RaceAwardIncludingBonusResult.CollectedPrize.Funds
            : 0;
        totalFunds = tF = funds;

        moneyRacePrize.text = Mathf.RoundToInt(funds).ToString("0");
        moneyRacePrizeLbl.text = "labelResultsRacePrize".Localize();

        // Must run before the team and video helpers because it appends the multiplier suffix to
        // the race-prize label that they leave alone.
        SetBonusPrizes(awardResult);

        SetConsumables(awardResult);
        // Team bonus and video offer apply only to winners.
        if (!stats.Winner) {
            teamBonusGO.SetActive(false);
            videoAdGo.SetActive(false);
        } else {
            SetTeamBonuses(awardResult, finished);
            SetVideoAdPrize(awardResult);
        }

        totalFunds -= totalMaintenance;
        moneyTotalCash.text = totalFunds < 0 ? "-" : string.Empty;
        moneyTotalCash.text += "~" + Mathf.Abs(totalFunds).ToString("0");
    }

    /// <summary>
    /// The multiplier is the percent divided by 100. The label gets " x1.5" and the prize shows
    /// round(1.5 × funds). Only the part above 1 is added to the total: (int)(1000 × 1.5 − 1000) =
    /// 500. A multiplier of 1 or less still rescales the label but adds nothing.
    /// </summary>
    private void SetBonusPrizes(RaceAwardResult awardResult) {
        if (!awardResult.__isset.raceBonusAward) {
            skillPrizeGO.SetActive(false);
            return;
        }

        if (awardResult.RaceBonusAward.__isset.managerFundsInPercent) {
            float raceBonusAwardMultiplier = awardResult.RaceBonusAward.ManagerFundsInPercent / 100f;

            moneyRacePrizeLbl.text += " x" + raceBonusAwardMultiplier.ToString("0.##");
            moneyRacePrize.text = Mathf.RoundToInt(raceBonusAwardMultiplier * funds).ToString("0");

            if (raceBonusAwardMultiplier > 1) {
                totalFunds += (int)(funds * raceBonusAwardMultiplier - funds);
            }
        }

        // The skill row appears only when skill funds are set and positive; the amount also goes
        // into the total.
        if (awardResult.RaceBonusAward.__isset.skillFunds && awardResult.RaceBonusAward.SkillFunds > 0) {
            skillPrizeGO.SetActive(true);
            skillPrize.text = awardResult.RaceBonusAward.SkillFunds.ToString("0");
            totalFunds += awardResult.RaceBonusAward.SkillFunds;
        } else {
            skillPrizeGO.SetActive(false);
        }
    }

    /// <summary>
    /// The show animation is sampled and started even without consumables, so this call cannot be
    /// skipped. Several consumable types show their summed amount with the multi icon. A single
    /// type shows its own sprite, named "Consumable-" plus the enum name.
    /// </summary>
    private void SetConsumables(RaceAwardResult awardResult) {
        bool hasConsumables = awardResult.__isset.raceAwardIncludingBonusResult && awardResult.RaceAwardIncludingBonusResult.__isset.collectedPrize && awardResult.RaceAwardIncludingBonusResult.CollectedPrize.__isset.consumables && ExtractConsumables(awardResult).Count > 0;
        consumableGO.SetActive(hasConsumables);

        showAnimation.SampleStart();
        StartCoroutine(PlayAnimation(hasConsumables));

        if (!hasConsumables) {
            return;
        }

        // Rebuilds the same list that the hasConsumables check already produced.
        List<PrizeConsumable> extractedConsumables = ExtractConsumables(awardResult);

        if (extractedConsumables.Count > 1) {
            int totalAmountOfConsumables = 0;
            extractedConsumables.ForEach(delegate(PrizeConsumable consumable) { totalAmountOfConsumables += consumable.Amount; });
            consumableCount.text = "+" + totalAmountOfConsumables;
            consumableIcon.gameObject.SetActive(false);
            consumableMultiIcon.gameObject.SetActive(true);
        } else {
            // Safe to index: hasConsumables is true only when at least one type has a positive
            // amount.
            PrizeConsumable entry = extractedConsumables[0];
            consumableCount.text = "+" + entry.Amount;
            consumableIcon.gameObject.SetActive(true);
            consumableMultiIcon.gameObject.SetActive(false);
            consumableIcon.spriteName = "Consumable-" + entry.Consumable;
        }
    }

    /// <summary>
    /// Sums the collected entries per Consumable enum value, drops types whose sum is 0 or less,
    /// and returns them in enum declaration order. Example: two entries of one type with amounts 2
    /// and 3 become a single entry of 5. The caller must have checked the isset chain, since the
    /// nested prize is read without checks.
    /// </summary>
    private List<PrizeConsumable> ExtractConsumables(RaceAwardResult awardResult) {
        List<PrizeConsumable> result = new List<PrizeConsumable>();

        foreach (Consumable consumable in System.Enum.GetValues(typeof(Consumable))) {
            int collected = 0;
            for (int i = 0; i < awardResult.RaceAwardIncludingBonusResult.CollectedPrize.Consumables.Count; ++i) {
                if (awardResult.RaceAwardIncludingBonusResult.CollectedPrize.Consumables[i].Consumable == consumable) {
                    collected += awardResult.RaceAwardIncludingBonusResult.CollectedPrize.Consumables[i].Amount;
                }
            }

            if (collected <= 0) {
                continue;
            }

            PrizeConsumable entry = new PrizeConsumable();
            entry.Consumable = consumable;
            entry.Amount = collected;
            result.Add(entry);
        }
        return result;
    }

    /// <summary>
    /// A finished league hides the row. Otherwise visibility follows the TEAM unlock, but the text
    /// and total are computed either way. A server-sent teamFunds is shown and added. Without it, a
    /// red "0/X" hint uses X = ceil(funds × bronze level-one passive percent / 100); for example,
    /// 1000 at 20% gives "0/200".
    /// </summary>
    private void SetTeamBonuses(RaceAwardResult awardResult, bool finished) {
        if (eventType == EventType.LEAGUE && finished) {
            teamBonusGO.SetActive(false);
            return;
        }

        teamBonusGO.SetActive(settings.Profile.Locks.IsUnlocked(UnlockableContent.TEAM));

        if (awardResult.__isset.raceBonusAward && awardResult.RaceBonusAward.__isset.teamFunds) {
            teamBonus.text = awardResult.RaceBonusAward.TeamFunds.ToString("0");
            totalFunds += awardResult.RaceBonusAward.TeamFunds;
        } else if (settings.Config.TeamConfig != null) {
            TeamConfig config = settings.Config.TeamConfig;
            if (config.Entries == null) {
                // Returning here leaves the team text at its scene value.
                return;
            }

            float passiveTeamBonus = 0f;
            if (config.Entries.ContainsKey(TeamLeague.BRONZE) &&
                config.Entries[TeamLeague.BRONZE].ContainsKey(TeamLeagueLevel.ONE) &&
                config.Entries[TeamLeague.BRONZE][TeamLeagueLevel.ONE] != null) {
                passiveTeamBonus = config.Entries[TeamLeague.BRONZE][TeamLeagueLevel.ONE].__isset.passiveBonusInPercent ? config.Entries[TeamLeague.BRONZE][TeamLeagueLevel.ONE].PassiveBonusInPercent : 0;
                passiveTeamBonus /= 100f;
            }

            // "[FF0000]" and "[-]" are NGUI colour markup that render the text in red.
            teamBonus.text = "[FF0000]" + "labelMoneyFormat".Localize().Replace("{money}", "0/" + Mathf.CeilToInt(funds * passiveTeamBonus)) + "[-]";

            // Only a passive percent above 100 changes the total, and then only by the excess over
            // the base funds.
            if (passiveTeamBonus > 1f) {
                totalFunds += (int)(funds * passiveTeamBonus - funds);
            }
        }
    }

    /// <summary>
    /// The offer appears only when a bonus award exists, no manager funds were granted, and the
    /// offer is active. Integer division truncates: 333 × 10 / 100 gives 33. This method never
    /// activates videoAdGo, so the row otherwise keeps its scene state.
    /// </summary>
    private void SetVideoAdPrize(RaceAwardResult awardResult) {
        if (!awardResult.__isset.raceBonusAward || awardResult.RaceBonusAward.__isset.managerFunds ||
           !videoOffersManager.IsActive(VideoOfferType.FREE_MANAGER_USE, eventType)) {
            videoAdGo.SetActive(false);
            return;
        }

        int raceReward = (funds * config.RaceAwardInPercent) / 100;
        moneyVideoAdBonus.text = "~" + raceReward;
    }

#pragma warning disable 618
    /// <summary>
    /// The legacy order matches the newer path, with bet prizes filled last.
    /// </summary>
    private void SetDeprecatedPrizes(FullPlayerStatistics stats, bool finished, int totalMaintenance) {
        SetDeprecatedMainPrizes(stats, totalMaintenance);
        SetDeprecatedConsumables(stats);
        SetDeprecatedTeamBonuses(stats, finished);
        SetDeprecatedVideoAdPrize(stats);
        SetDeprecatedRtmPrizes(stats);
    }

    /// <summary>
    /// The legacy total comes precomputed from the server's TotalFunds, so only maintenance is
    /// subtracted here; the bonus helpers add nothing to it.
    /// </summary>
    private void SetDeprecatedMainPrizes(FullPlayerStatistics stats, int totalMaintenance) {
        totalFunds = totalMaintenance > 0 ? stats.Awards.TotalFunds - totalMaintenance : stats.Awards.TotalFunds;
        moneyTotalCash.text = totalFunds < 0 ? "-" : string.Empty;
        moneyTotalCash.text += "~" + Mathf.Abs(totalFunds).ToString("0");

        // An unset manager percent defaults to 1, which drops the " x" suffix from the label.
        float bonusFundsManagerInPercent = stats.Awards.__isset.bonusFundsManagerInPercent
            ? stats.Awards.BonusFundsManagerInPercent / 100f
            : 1f;

        moneyRacePrizeLbl.text = "labelResultsRacePrize".Localize() +
                                 (bonusFundsManagerInPercent.Equals(1f) ? string.Empty : " x" + bonusFundsManagerInPercent.ToString("0.##"));
        moneyRacePrize.text = Mathf.RoundToInt(bonusFundsManagerInPercent * stats.Awards.OriginalFunds).ToString("0");

        skillPrizeGO.SetActive(stats.Awards.BonusFundsSkills > 0);
        skillPrize.text = stats.Awards.BonusFundsSkills.ToString("0");

        bonusFundsGO.SetActive(stats.Awards.BonusFunds > 0);
        bonusFunds.text = stats.Awards.BonusFunds.ToString("0");

        wonRCPointsGO.SetActive(stats.Awards.ClanPoints > 0);
        rcPoints.text = stats.Awards.ClanPoints.ToString("0");
    }

    /// <summary>
    /// Legacy consumables are a dictionary keyed by type: several keys show the summed values, and
    /// one key uses its own icon.
    /// </summary>
    private void SetDeprecatedConsumables(FullPlayerStatistics stats) {
        bool hasConsumables = stats.Awards.__isset.consumables && stats.Awards.Consumables.Count > 0;
        consumableGO.SetActive(hasConsumables);

        showAnimation.SampleStart();
        StartCoroutine(PlayAnimation(hasConsumables));

        if (!hasConsumables) {
            return;
        }

        if (stats.Awards.Consumables.Count > 1) {
            consumableCount.text = "+" + stats.Awards.Consumables.Values.Sum();
            consumableIcon.gameObject.SetActive(false);
            consumableMultiIcon.gameObject.SetActive(true);
        } else {
            KeyValuePair<Consumable, int> consumable = stats.Awards.Consumables.First();
            consumableCount.text = "+" + consumable.Value;
            consumableIcon.gameObject.SetActive(true);
            consumableMultiIcon.gameObject.SetActive(false);
            consumableIcon.spriteName = "Consumable-" + consumable.Key;
        }
    }

    /// <summary>
    /// Precedence runs server team value, then "0" for players already in a team, then the red hint
    /// based on OriginalFunds. The total is not touched here.
    /// </summary>
    private void SetDeprecatedTeamBonuses(FullPlayerStatistics stats, bool finished) {
        if (!stats.Winner || (eventType == EventType.LEAGUE && finished)) {
            teamBonusGO.SetActive(false);
            teamBonus.text = string.Empty;
            return;
        }

        teamBonusGO.SetActive(settings.Profile.Locks.IsUnlocked(UnlockableContent.TEAM));

        if (stats.Awards.__isset.bonusFundsTeam) {
            teamBonus.text = stats.Awards.BonusFundsTeam.ToString("0");
        } else if (settings.Profile.IsInTeam) {
            teamBonus.text = "0";
        } else if (settings.Config.TeamConfig != null) {
            TeamConfig config = settings.Config.TeamConfig;
            if (config.Entries == null) {
                return;
            }

            float passiveTeamBonus = 0f;
            if (config.Entries.ContainsKey(TeamLeague.BRONZE) &&
                config.Entries[TeamLeague.BRONZE].ContainsKey(TeamLeagueLevel.ONE) &&
                config.Entries[TeamLeague.BRONZE][TeamLeagueLevel.ONE] != null) {
                passiveTeamBonus = config.Entries[TeamLeague.BRONZE][TeamLeagueLevel.ONE].__isset.passiveBonusInPercent ? config.Entries[TeamLeague.BRONZE][TeamLeagueLevel.ONE].PassiveBonusInPercent : 0;
                passiveTeamBonus /= 100f;
            }

            teamBonus.text = "[FF0000]" + "labelMoneyFormat".Localize().Replace("{money}", "0/" + Mathf.CeilToInt(stats.Awards.OriginalFunds * passiveTeamBonus)) + "[-]";
        }
    }

    /// <summary>
    /// Needs a winner, no manager bonus funds and an active offer; it uses the same truncating
    /// percent formula on OriginalFunds.
    /// </summary>
    private void SetDeprecatedVideoAdPrize(FullPlayerStatistics stats) {
        if (stats.Winner && stats.Awards.BonusFundsManager == 0 &&
            videoOffersManager.IsActive(VideoOfferType.FREE_MANAGER_USE, eventType)) {
            int raceReward = (stats.Awards.OriginalFunds * config.RaceAwardInPercent) / 100;
            moneyVideoAdBonus.text = "~" + raceReward;
        } else {
            videoAdGo.SetActive(false);
        }
    }

    /// <summary>
    /// Gold total is the bet gold plus any bank fee gold. The stake label checks Winner before
    /// Draw.
    /// </summary>
    private void SetDeprecatedRtmPrizes(FullPlayerStatistics stats) {
        if (stats.Awards.Bet == null) {
            rtmPrizeGO.SetActive(false);
            return;
        }

        int goldTotal = stats.Awards.Bet.Gold;
        if (stats.Awards.BetBankFee != null) {
            goldTotal += stats.Awards.BetBankFee.Gold;
        }

        // moneyTotalGold is visible only on the real-time layout, because DisableRtmData hides it.
        moneyTotalGold.SetGold(goldTotal);

        rtmPrizeGO.SetActive(true);
        if (stats.Winner) {
            rtmBetPrizeLbl.text = "labelProRtmRRStakeWin".Localize();
        } else if (stats.Draw) {
            rtmBetPrizeLbl.text = "labelProRtmRRStakeDeadHeat".Localize();
        } else {
            rtmBetPrizeLbl.text = "labelProRtmRRStakeLose".Localize();
        }

        rtmBetPrizeCash.SetCash(stats.Awards.Bet.Cash);
        rtmBetPrizeGold.SetGold(stats.Awards.Bet.Gold);
    }
#pragma warning restore 618

    /// <summary>
    /// StartCoroutine runs this body only up to the first yield, so the animation plays on the next
    /// frame, after InitRacePrizes has forced the layout. With rewards, the rewards animation is
    /// chained after the show animation completes.
    /// </summary>
    private IEnumerator PlayAnimation(bool needRewardAnimation) {
        yield return null;

        if (needRewardAnimation) {
            showAnimation.Play(() => { rewardsAnimation.Play(); });
        } else {
            showAnimation.Play();
        }
    }

    /// <summary>
    /// Back behaves exactly like Continue.
    /// </summary>
    public override void OnBackPressed() {
        OnContinue();
    }

    public void OnContinue() {
        CloseScreen(race.ProcessAfterRace);
    }

    public void OnMaintenanceBtn() {
        uiManager.Open<ResultScreenMaintenanceController>();
    }

    public void OnUpgradesBtn() {
        uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage);
    }

    /// <summary>
    /// Fades to near-opaque black over 0.5 s and waits the same 0.5 s, so the screen closes behind
    /// a fully faded view.
    /// </summary>
    public void OnRestartRTM() {
        race.ShowFadeScreen(Color.black * 0.99f, 0.5f);
        this.WaitDelay(0.5f, WaitForFade);
    }

    public void OnBriefingRTM() {
        uiManager.Open<RTMSelectScreen>();
    }

    private void WaitForFade() {
        CloseScreen(PrepareForRestartRace);
    }

    private void PrepareForRestartRace() {
        // Copies the current uiManager and race references into a local object, so the cleanup
        // delegate reads those values instead of this controller's fields.
        var onCleanupHandlerArgs = new { UiManager = uiManager, Race = race };
        race.ClearRaceScene(delegate {
            SearchOpponentScreen screen = onCleanupHandlerArgs.UiManager.Open<SearchOpponentScreen>();
            // The search screen is told whether this was a drift real-time event, and the fade is
            // removed once that screen reports it is shown.
            screen.Init(eventType == EventType.DRIFT_REALTIME);
            screen.OnShown += onCleanupHandlerArgs.Race.CloseFadeScreen;
        });
    }

    public void OnShowVideoAd() {
        // Passes the current car id and event type; OnVideoOfferSuccess receives the server's
        // confirmation.
        videoOffersManager.Activate(VideoOfferType.FREE_MANAGER_USE, OnVideoOfferSuccess, settings.Profile.PlayerCars.CurrentCar.Id, eventType);
    }

    /// <summary>
    /// With an award, the total counts up from totalFunds by the awarded cash, for example 1750 to
    /// 1900 for 150; totalFunds itself stays unchanged. The offer row is hidden whether or not an
    /// award came back.
    /// </summary>
    private void OnVideoOfferSuccess(VideoOfferOrderConfirmResponse response) {
        if (response.__isset.award) {
            videoWatchedImage.SetActive(true);
            totalFundsIncrease.Init(totalFunds, totalFunds + response.Award.CollectedPrize.Funds, CurrencyType.CASH);
            totalFundsIncrease.Play();
        }

        videoAdGo.SetActive(false);
    }

    public void OnRepairBtn() {
        // Passes UpdateRtmButtons as both callbacks, so the bet buttons are refreshed however the
        // repair choice ends.
        uiManager.Open<RepairChoiceScreen>().Init(UpdateRtmButtons, UpdateRtmButtons);
    }
}
