/*
 * Chains the lobby's post-sync popups so that they appear one after another. Each step takes an
 * onClosed callback and fires it either when its screen closes or at once when it has nothing to
 * show, and that callback starts the next step. Most steps read pending rewards or stats from
 * settings.Profile and clear them, or record a shown id in CrossSessionData, so the same popup is
 * not shown again. ShowSingleFromPendingsPopups shows at most one popup from a priority list. The
 * chain ends with the "lobby" interstitial message.
 */
using System;
using System.Linq;
using System.Text;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

public class LobbyManager
{
    [Inject]
    private Settings settings;

    [Inject]
    private UIManager uiManager;

    [Inject]
    private VipManager vipManager;

    [Inject]
    private TeamsManager teamsManager;

    [Inject]
    private PopupsManager popupsManager;

    [Inject]
    private RateUsManager rateUsManager;

    [Inject]
    private SeasonManager seasonManager;

    [Inject]
    private KTPlayManager ktPlayManager;

    [Inject]
    private PrizeBoxManager prizeBoxManager;

    /// <summary>
    /// The nesting sets the order: season rewards, gifted overdrive cars, join clan, VIP progress,
    /// car series reward, drift unlock, one pending popup, then a real prize. Each lambda runs only
    /// once the step before it has closed or skipped.
    /// </summary>
    public void ShowPopups(LobbySyncResponse lobbySyncResponse)
    {
        // When the current screen is still animating, nothing in the chain starts and no callback
        // fires.
        if (uiManager.ActiveScreen != null && uiManager.ActiveScreen.Animating)
        {
            return;
        }

        ShowSeasonRewardPopups(() =>
        {
            ShowOverdriveGiftedCarsPopup(lobbySyncResponse, () =>
            {
                popupsManager.ShowJoinClanPopup(() =>
                {
                    vipManager.ShowVipProgressPopup(() =>
                    {
                        prizeBoxManager.ShowCarSeriesReward(() =>
                        {
                            popupsManager.ShowDriftEventsUnlockedPopup(() =>
                            {
                                ShowSingleFromPendingsPopups(() =>
                                {
                                    ShowRealPrizePopup(() =>
                                    {
                                        ktPlayManager.ShowInterstitialMsg("lobby");
                                    });
                                });
                            });
                        });
                    });
                });
            });
        });
    }

    /// <summary>
    /// Only the first real prize whose id is not yet recorded gets a screen on each call. onClosed
    /// goes to that screen, or fires at once when every prize has been seen or the list is empty.
    /// </summary>
    public void ShowRealPrizePopup(Action onClosed)
    {
        // check all real prizes and show only first not shown
        if (settings.Profile.RealPrizes != null && settings.Profile.RealPrizes.Count > 0)
        {
            foreach (var realPrize in settings.Profile.RealPrizes)
            {
                if (settings.Profile.CrossSessionData.RealPrizePopupShown.Contains(realPrize.Id))
                {
                    continue;
                }

                // The id is recorded before the screen opens, so this prize is not offered again
                // in a later session even if the screen is dismissed early.
                settings.Profile.CrossSessionData.AddToRealPrizePopupShown(realPrize.Id);
                uiManager.Open<RealPrizeScreen>().OnClosed += onClosed;
                return;
            }
        }

        onClosed.Fire();
    }

    /// <summary>
    /// Runs the season reward, then the drag stage reward (isDrift false), then the drift stage
    /// reward (isDrift true), each starting from the previous one's close.
    /// </summary>
    private void ShowSeasonRewardPopups(Action onClosed)
    {
        // Here too an animating screen stops the method before onClosed fires, so the rest of
        // ShowPopups does not run on this call.
        if (uiManager.ActiveScreen != null && uiManager.ActiveScreen.Animating)
        {
            return;
        }

        ShowSeasonRewardPopup(() => { ShowSeasonStageRewardPopup(false, () => { ShowSeasonStageRewardPopup(true, onClosed); }); });
    }

    /// <summary>
    /// If the reward is missing, or a RewardPopupScreen is already active, onClosed fires at once
    /// and SeasonReward stays untouched.
    /// </summary>
    private void ShowSeasonRewardPopup(Action onClosed)
    {
        SeasonStats seasonReward = settings.Profile.SeasonReward;
        if (seasonReward != null && !(uiManager.ActiveScreen is RewardPopupScreen))
        {
            if (seasonReward.__isset.prizeAwardResult)
            {
                // Both prizes get their realPrize flag marked unset before ToRewardPrizes builds
                // the list for this popup. Real prizes have their own screen in
                // ShowRealPrizePopup.
                seasonReward.PrizeAwardResult.FullPrize.__isset.realPrize = false;
                seasonReward.PrizeAwardResult.CollectedPrize.__isset.realPrize = false;

                RewardPopupScreen rewardPopupScreen = uiManager.Open<RewardPopupScreen>();
                rewardPopupScreen.Init("labelSeasonPrizeHeader".Localize(seasonReward.SeasonNumber.ToString()), "labelSeasonPrizeBody".Localize(seasonReward.Rank.ToString()),
                    seasonReward.PrizeAwardResult.ToRewardPrizes());
                rewardPopupScreen.OnClosed += onClosed;
            }
            else
            {
                // Without a prize result, a plain alert reports the season number and rank. If an
                // alert is already up, the chain moves on and the reward is kept for a later call.
                if (!uiManager.Alert.Shown)
                {
                    uiManager.Alert.Message("labelNoSeasonReward".Localize(seasonReward.SeasonNumber.ToString(), seasonReward.Rank.ToString()), "buttonLabelOk");
                    uiManager.Alert.OnClosed += onClosed;
                }
                else
                {
                    onClosed.Fire();
                    return;
                }
            }
            // The reward is cleared only after a popup or alert has been opened for it, so it is
            // shown once.
            settings.Profile.SeasonReward = null;
        }
        else
        {
            onClosed.Fire();
        }
    }

    /// <summary>
    /// Works like ShowSeasonRewardPopup, but reads the drift or drag stage reward chosen by
    /// isDrift. The title is the stage's TitleResourceId localized and then passed into the header
    /// label.
    /// </summary>
    private void ShowSeasonStageRewardPopup(bool isDrift, Action onClosed)
    {
        SeasonStageStats stageReward = isDrift ? settings.Profile.SeasonDriftStageReward : settings.Profile.SeasonDragStageReward;
        if (stageReward != null && !(uiManager.ActiveScreen is RewardPopupScreen))
        {
            if (stageReward.__isset.prizeAwardResult)
            {
                stageReward.PrizeAwardResult.FullPrize.__isset.realPrize = false;
                stageReward.PrizeAwardResult.CollectedPrize.__isset.realPrize = false;

                RewardPopupScreen rewardPopupScreen = uiManager.Open<RewardPopupScreen>();
                rewardPopupScreen.Init("labelSStagePrizeHeader".Localize(stageReward.TitleResourceId.ToString().Localize()), "labelSStagePrizeBody".Localize(stageReward.Rank.ToString()),
                    stageReward.PrizeAwardResult.ToRewardPrizes());
                rewardPopupScreen.OnClosed += onClosed;
            }
            else
            {
                if (!uiManager.Alert.Shown)
                {
                    uiManager.Alert.Message("labelNoStageReward".Localize(stageReward.TitleResourceId.ToString().Localize(), stageReward.Rank.ToString()), "buttonLabelOk");
                    uiManager.Alert.OnClosed += onClosed;
                }
                else
                {
                    onClosed.Fire();
                    return;
                }
            }

            // The field that gets cleared matches the one read at the top, so a drag popup never
            // clears the pending drift reward.
            if (isDrift)
            {
                settings.Profile.SeasonDriftStageReward = null;
            }
            else
            {
                settings.Profile.SeasonDragStageReward = null;
            }
        }
        else
        {
            onClosed.Fire();
        }
    }

    /// <summary>
    /// Runs only when the sync response carries giftedPlayerCars. Otherwise onClosed fires at once.
    /// </summary>
    private void ShowOverdriveGiftedCarsPopup(LobbySyncResponse lobbySyncResponse, Action onClosed)
    {
        if (lobbySyncResponse == null || !lobbySyncResponse.__isset.giftedPlayerCars)
        {
            onClosed.Fire();
            return;
        }

        // Setting this flag stops LobbyRequestsManager.LobbySync from asking for the overdrive
        // gift car again.
        settings.Profile.CrossSessionData.OverdriveGiftCarReceived = true;

        PrizeAwardResult prize = new PrizeAwardResult
        {
            CollectedPrize = new Prize
            {
                PrizeCars = new System.Collections.Generic.List<PrizeCar>()
            }
        };

        // Each gifted player car id is looked up in the profile's cars and turned into its stock
        // car id for the reward list. The lookup expects every gifted id to be present locally.
        foreach (long gifterCarPCarId in lobbySyncResponse.GiftedPlayerCars)
        {
            prize.CollectedPrize.PrizeCars.Add(new PrizeCar { CarId = settings.Profile.PlayerCars.GetCarById(gifterCarPCarId).StockCar.Id});
        }

        RewardPopupScreen rewardPopupScreen = uiManager.Open<RewardPopupScreen>();
        rewardPopupScreen.Init("labelOverdriveCongrat".Localize(), "labelOverdriveWonCar".Localize(), prize.ToRewardPrizes());
        rewardPopupScreen.OnClosed += onClosed;
    }

    /// <summary>
    /// Shows at most one popup per pass. The checks run in priority order, and the first helper
    /// that returns true takes over onClosed. A helper returning false has not used onClosed, so
    /// the next one is tried. If none shows anything, onClosed fires here.
    /// </summary>
    private void ShowSingleFromPendingsPopups(Action onClosed)
    {
        if (ShowJoinTeamPopup(onClosed)) { return; }

        if (rateUsManager.ShowRateUsPopup(onClosed)) { return; }

        if (ShowUndegroundChallengeRewardPopup(onClosed)) { return; }

        if (ShowTeamEventFinalStatsPopup(onClosed)) { return; }

        if (ShowClanRaceFinalStatsPopup(onClosed)) { return; }

        if (ShowCarIntroResultPopup(onClosed)) { return; }

        if (ShowCarIntroTopPrizesPopup(onClosed)) { return; }

        if (popupsManager.ShowShortTermLeaderboardFinalStats(onClosed)) { return; }

        if (popupsManager.ShowLeagueLeaderboardFinalStats(onClosed)) { return; }

        if (ShowServerInfoPopup(onClosed)) { return; }

        onClosed.Fire();
    }

    /// <summary>
    /// Shows the special prize of a finished car intro event once per event id. Wild cards are
    /// checked first, then coupons. If neither kind applies, it returns false without recording the
    /// id.
    /// </summary>
    private bool ShowCarIntroTopPrizesPopup(Action onClosed)
    {
        if (settings.Profile.CarIntroStats == null || settings.Profile.CarIntroStats.SpecialPrize == null ||
            settings.Profile.CrossSessionData.CarIntroFinalStatsTopShownId == settings.Profile.CarIntroStats.EventId)
        {
            return false;
        }

        CarIntroStats stats = settings.Profile.CarIntroStats;
        Prize prize = stats.SpecialPrize;
        string title = "labelCongratulations".Localize();
        if (prize.WildCards != null && prize.WildCards.Count > 0)
        {
            WildCardType type = prize.WildCards.First().Type;
            int count = prize.WildCards.Count;
            string topText = "labelCarIntroYouAreWin".Localize();
            int playerRank = stats.Rank;
            // Rank 1 keeps the winner text. For a higher rank, the first PlacePrize in list order
            // whose Place is at least the rank supplies the "top" text. For example, rank 3 with
            // places 1, 5, 10 gives top 5.
            if (playerRank > 1)
            {
                foreach (PlacePrize placePrize in stats.PlacePrizes)
                {
                    if (playerRank <= placePrize.Place)
                    {
                        topText = "labelCarIntroYouAreTop".Localize(placePrize.Place);
                        break;
                    }
                }
            }

            settings.Profile.CrossSessionData.CarIntroFinalStatsTopShownId = stats.EventId;
            SuperBoxController.ShowWildCardPopup(true, title, type, count, topText, onClosed);
            return true;
        }

        if (prize.Coupons != null && prize.Coupons.Count > 0)
        {
            // Only a coupon with a positive amount is shown. If none has one, the method returns
            // false and the event stays unrecorded.
            PrizeCoupon coupon = prize.Coupons.GetFirstOrNull(c => c.Amount > 0);
            if (coupon == null)
            {
                return false;
            }

            settings.Profile.CrossSessionData.CarIntroFinalStatsTopShownId = stats.EventId;
            // onClosed is passed to the coupon popup, so the chain continues when it closes.
            SuperBoxController.ShowPrizeCouponPopup(true, title, coupon, "labelWonCoupon".Localize(), onClosed, -1);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Opens the car intro result screen while CarIntroFinalStatsShownId differs from the current
    /// event id. This method does not update that id itself.
    /// </summary>
    private bool ShowCarIntroResultPopup(Action onClosed)
    {
        if (settings.Profile.CarIntroStats == null || settings.Profile.CrossSessionData.CarIntroFinalStatsShownId == settings.Profile.CarIntroStats.EventId)
        {
            return false;
        }

        CarIntroResultController carIntroResultController = uiManager.Open<CarIntroResultController>();
        carIntroResultController.OnClosed += onClosed;
        return true;
    }

    /// <summary>
    /// Requires the current car's underground challenge event to be assigned or completed, with at
    /// least one UC prize card pending.
    /// </summary>
    private bool ShowUndegroundChallengeRewardPopup(Action onClosed)
    {
        GameEvent ucGameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.UNDERGROUND_CHALLENGE);
        if (ucGameEvent == null || (ucGameEvent.State != EventState.ASSIGNED && ucGameEvent.State != EventState.COMPLETED) ||
            settings.Profile.UCPrizeCards.Count <= 0)
        {
            return false;
        }

        UndergroundResultsController nextGrandsController = uiManager.Open<UndergroundResultsController>();
        nextGrandsController.OnClosed += onClosed;
        return true;
    }

    /// <summary>
    /// Shows the team tournament final standings only when the last sync flagged a team event state
    /// change and the tournament is not in its intermediate state.
    /// </summary>
    private bool ShowTeamEventFinalStatsPopup(Action onClosed)
    {
        if (settings == null || settings.Profile == null)
        {
            return false;
        }

        GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.TEAM_TOURNAMENT);
        bool isIntermediateState = gameEvent != null && gameEvent.TeamTournamentInIntermediateState;
        if (isIntermediateState || !settings.Profile.Session.TeamEventStateChangedOnLastSync)
        {
            return false;
        }

        // The flag is reset and true is returned before the leaderboard answers. If the entries
        // come back empty or the request fails, no screen opens and onClosed fires at once.
        teamsManager.CheckTeamTournamentLeaderboard(entries =>
        {
            if (entries == null || entries.Count <= 0)
            {
                onClosed.Fire();
                return;
            }

            TeamEventStatsController controller = uiManager.Open<TeamEventStatsController>();
            controller.Init(entries);
            controller.OnClosed += onClosed;
        }, () => { onClosed.Fire(); });
        settings.Profile.Session.TeamEventStateChangedOnLastSync = false;
        return true;
    }

    /// <summary>
    /// The final clan race stats are handed to the standings screen and then cleared from the car,
    /// so they are shown once.
    /// </summary>
    private bool ShowClanRaceFinalStatsPopup(Action onClosed)
    {
        PlayerCar currentCar = settings.Profile.PlayerCars.CurrentCar;
        if (currentCar.FinalClanRaceStats == null)
        {
            return false;
        }

        ClanRaceStandingsController controller = uiManager.Open<ClanRaceStandingsController>();
        controller.SetFinalStats(currentCar.FinalClanRaceStats, currentCar.FinalClanMemberStats);
        controller.OnClosed += onClosed;
        currentCar.FinalClanRaceStats = null;
        currentCar.FinalClanMemberStats = null;
        return true;
    }

    /// <summary>
    /// Walks the config's server notifications and opens the first INFO_POPUP that passes every
    /// time, count and format check. The per-player show count and last show time are stored in
    /// CrossSessionData.
    /// </summary>
    private bool ShowServerInfoPopup(Action onClosed)
    {
        foreach (ServerNotification notification in settings.Config.ServerNotification)
        {
            // If a server info screen already exists, the method returns true at once without
            // checking notifications or attaching onClosed.
            if (uiManager.DoesScreenExist<ServerInfoPopupScreen>())
            {
                return true;
            }

            if (notification.Type != ServerNotificationType.INFO_POPUP)
            {
                continue;
            }

            // The key for the stored count and time is each element of notification.Id appended as
            // text in order.
            StringBuilder idStringBuilder = new StringBuilder();
            for (int i = 0; i < notification.Id.Length; ++i)
            {
                idStringBuilder.Append(notification.Id[i]);
            }

            string id = idStringBuilder.ToString();
            long playerId = settings.Profile.Id;
            var data = settings.Profile.CrossSessionData;
            int showCount = data.GetServerInfoPopupShowingCnt(playerId, id);
            int showTime = data.GetServerInfoPopupShowingTime(playerId, id, settings.CurrentServerTimestamp);
            // The first showing adds no cooldown. For example, with showCount 2, last showing at
            // 1000 and RepeatCooldown 3600, the popup is held back until the server timestamp
            // reaches 4600.
            int cooldownTime = showTime + (showCount == 0 ? 0 : notification.RepeatCooldown);

            bool alreadyShowMaxTimes = showCount >= notification.RepeatCounter;
            bool notCooldownYet = cooldownTime > settings.CurrentServerTimestamp;
            // A StartTime or ExpirationTime of 0 means that bound is not applied. The window runs
            // from StartTime inclusive to ExpirationTime exclusive.
            bool notStartedYet = notification.StartTime != 0 && settings.CurrentServerTimestamp < notification.StartTime;
            bool alreadFinished = notification.ExpirationTime != 0 && settings.CurrentServerTimestamp >= notification.ExpirationTime;
            // The popup text must be exactly one parameter with its string value set.
            bool wrongFormat = notification.Parameters == null || notification.Parameters.Count != 1 || !notification.Parameters[0].__isset.value_string;

            if (notStartedYet || alreadFinished || alreadyShowMaxTimes || notCooldownYet || wrongFormat)
            {
                continue;
            }

            // Exact item that is going to be shown.
            data.SaveServerInfoPopupShowingCnt(playerId, id, showCount + 1);
            // The count and time are saved before the screen opens, so a popup that is dismissed
            // still counts toward RepeatCounter.
            data.SaveServerInfoPopupShowingTime(playerId, id, settings.CurrentServerTimestamp);

            ServerInfoPopupScreen serverInfoPopupScreen = uiManager.Open<ServerInfoPopupScreen>();
            serverInfoPopupScreen.Init(notification.Parameters[0].Value_string);
            serverInfoPopupScreen.OnClosed += onClosed;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Offers the join-team popup to an unlocked player who has no team, each time the total race
    /// count lands on a multiple of JoinTeamPopupPerRaceCount.
    /// </summary>
    private bool ShowJoinTeamPopup(Action onClosed)
    {
        if (!settings.Profile.Locks.IsUnlocked(UnlockableContent.TEAM) || settings.Profile.IsInTeam)
        {
            return false;
        }

        // The total race count sums TotalRaces over every car's win ratio entry. A null map counts
        // as 0, which makes the method return false.
        int overallRaces = settings.Profile.CarWinRatio == null ? 0 : settings.Profile.CarWinRatio.Select(x => x.Value.TotalRaces).Sum();
        // With a per-race count of 10, totals of 10, 20 and 30 qualify. Storing the total stops a
        // repeat while it stays at 20.
        if (overallRaces <= 0 || settings.Profile.CrossSessionData.JoinTeamPopupRacesCount == overallRaces || overallRaces % settings.Config.JoinTeamPopupPerRaceCount != 0)
        {
            return false;
        }
        // The total is recorded before the existing-screen check, so that race count is used up
        // even when the popup is not opened.
        settings.Profile.CrossSessionData.JoinTeamPopupRacesCount = overallRaces;

        if (uiManager.DoesScreenExist<JoinTeamPopupController>())
        {
            return false;
        }

        uiManager.Open<JoinTeamPopupController>().OnClosed += onClosed;
        return true;
    }
}
