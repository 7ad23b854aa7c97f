/*
 * Decides whether each one-time presentation or result popup should appear now, opens it through
 * UIManager, and reports the outcome as a bool or a close callback. The checks use profile, config
 * and server time from Settings. Once-only behaviour is held in the profile's CrossSessionData
 * flags and event ids, and server notifications are tracked by NotificationManager. Some paths
 * show a ticker message through TickersManager instead of a popup and still return false.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;

public class PopupsManager
{
    [Inject] private UIManager uiManager;
    [Inject] private Settings settings;
    [Inject] private TickersManager tickersManager;
    [Inject] private NotificationManager notificationManager;
    [Inject] private CareerManager careerManager;
    
    /// <summary>
    /// Guard order: no products, or already presented; no GOLD_PASS subscription products; every
    /// such product licence-locked; an active GOLD_PASS subscription, which also sets the presented
    /// flag; not on the lobby store page; no lobby and no premium screen. After these checks it
    /// returns true whether or not the special tab lets the popup open.
    /// </summary>
    public bool ShowSubscriptionPresentation(List<InAppProductInfo> products)
    {
        if (products == null || products.Count == 0 || settings.Profile.CrossSessionData.SubscriptionPresented)
        {
            return false;
        }
        
        var goldPassSubscriptionProducts = products.Where(product => product.IsSubscription 
                                                                     && product.Product.SubscriptionType == SubscriptionType.GOLD_PASS).ToList();
        if (!goldPassSubscriptionProducts.Any())
        {
            return false;
        }
        // Counts products whose required licence is set and higher than the profile's. Example:
        // two GOLD_PASS products, both requiring licence 3, with profile licence 2, gives a count
        // of 2, which equals the total, so it returns false.
        var goldPassSubscriptionProfileLocked = goldPassSubscriptionProducts.Count(p => p.Product.__isset.requiredLicense && (int)p.Product.RequiredLicense > (int)settings.Profile.License);
        if (goldPassSubscriptionProfileLocked == goldPassSubscriptionProducts.Count)
        {
            return false;
        }
        if (settings.Profile.GetActiveSubscriptionOfType(SubscriptionType.GOLD_PASS) != null)
        { 
            settings.Profile.CrossSessionData.SubscriptionPresented = true;
            return false;
        }
        var lobbyScreen = uiManager.GetScreen<LobbyScreen>();
        if (lobbyScreen != null)
        {
            if (!lobbyScreen.IsActivePage<LobbyPageStore>())
            {
                return false;
            }
        }
        else
        {
            var premiumScreen = uiManager.GetScreen<PremiumScreen>();
            if (premiumScreen == null)
            {
                return false;
            }
        }
        
        // The presented flag is set only when the popup actually opens. If the special tab is
        // disabled, nothing is opened or recorded.
        if (settings.Profile.PurchaseProducts.__isset.specialTabEnabled && settings.Profile.PurchaseProducts.SpecialTabEnabled)
        {
            settings.Profile.CrossSessionData.SubscriptionPresented = true;
            uiManager.Open<SubscriptionPopupScreen>().Init(products);
        }
        return true;
    }

    public bool ShowCarIntroPresentationPopup()
    {
        // Walks the CAR_INTRO_POPUP notifications in config order and opens at most one popup per
        // call, for the first notification that passes every check.
        var notifications = settings.Config.ServerNotification.Where(notif => notif.Type == ServerNotificationType.CAR_INTRO_POPUP);
        foreach (var notif in notifications)
        {
            var showCarPopup = false;

            // The first notification parameter's Value_i32 is used as the key into settings.Cars.
            var car = settings.Cars[notif.Parameters[0].Value_i32];
            if (car != null)
            {
                showCarPopup = settings.Profile.Locks.IsCarUnlocked(car);
            }

            // A StartTime or ExpirationTime of 0 means no bound. Example: StartTime 100 with
            // server time 90 is not active yet; ExpirationTime 100 with server time 100 counts as
            // expired, because the check is strictly less-than.
            var notificationIsNotActiveYet = notif.StartTime != 0 && settings.CurrentServerTimestamp < notif.StartTime;
            var notificationAlreadyShown = notificationManager.ServerNotifAlreadyShown(notif);
            var notificationIsExpired = notif.ExpirationTime != 0 && !(settings.CurrentServerTimestamp < notif.ExpirationTime);
            if (notificationIsNotActiveYet || notificationIsExpired || notificationAlreadyShown || car == null || !showCarPopup)
            {
                continue;
            }
            
            uiManager.Open<CarIntroductionPopupController>().Init(car);
            // The notification is recorded as shown right after the popup opens, so
            // ServerNotifAlreadyShown skips it on later calls.
            notificationManager.ShowServerNotif(notif);
            return true;
        }
        return false;
    }

    public bool ShowShortTermLeaderboardFinalStats(System.Action onClosed)
    {
        // Shows the prize popup only for a top placement that won something, and only if this
        // event id is not already stored as the one whose final stats were shown.
        if (settings.Profile.ShortTermStats == null 
            || !settings.Profile.ShortTermStats.IsInTop() 
            || !settings.Profile.ShortTermStats.WonSomething()
            || settings.Profile.CrossSessionData.ShortTermFinalStatsShownEventId == settings.Profile.ShortTermStats.EventId)
        {
            return false;
        }

        var popup = uiManager.Open<WeeklyEventsPrizesController>();
        popup.InitFinal(settings.Profile.ShortTermStats);
        popup.OnClosed += onClosed;
        return true;            
    }

    /// <summary>
    /// Winners get the prize popup, unless its event id matches the stored shown id. Other players
    /// instead get a ticker once per event id, and that path returns false.
    /// </summary>
    public bool ShowLeagueLeaderboardFinalStats(System.Action onClosed = null)
    {
        if (settings.Profile.LeagueLeaderboardStats == null)
        {
            return false;
        }

        if (settings.Profile.LeagueLeaderboardStats.WonSomething())
        {
            if (settings.Profile.CrossSessionData.LeagueFinalStatsShownEventId == settings.Profile.LeagueLeaderboardStats.EventId)
            {
                return false;
            }
            var popup = uiManager.Open<WeeklyEventsPrizesController>();
            popup.InitFinal(settings.Profile.LeagueLeaderboardStats);
            popup.OnClosed += onClosed;
            return true;
        }
        
        // True when this event id is already in the list, meaning the ticker was shown before and
        // is skipped.
        var eventIdNotShownOnThisSession = settings.Profile.CrossSessionData.LeagueLeaderboardFinalStatsNotInTopTickersShownEventIds.Contains(settings.Profile.LeagueLeaderboardStats.EventId);
        if (eventIdNotShownOnThisSession)
        {
            return false;
        }

        // The id is added before the ticker appears, so the message shows only once for this
        // event.
        settings.Profile.CrossSessionData.AddEventIdToLeagueLeaderboardNotInTopTickersShownEventIds(settings.Profile.LeagueLeaderboardStats.EventId);
        tickersManager.ShowLocalizedMessage("labelStWeeklyFinishedTik".Localize(settings.Profile.LeagueLeaderboardStats.EventLocalizedName.ParseServerLocalization()));
        return false;
    }

    /// <summary>
    /// Uses the current car's short-term leaderboard event, which must exist and have a next
    /// activation time. The first qualifying call opens the presentation popup and sets the shown
    /// flag. Later calls only show a "no car" ticker when no car partly meets the restrictions, and
    /// they return false.
    /// </summary>
    public bool ShowShortTermPresentationPopup()
    {
        if (!settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_SHORT_TERM))
        {
            return false;
        }

        var currentCar = settings.Profile.PlayerCars.CurrentCar;
        var shortTermEvent = currentCar.Events.GetEvent(EventType.SHORT_TERM_LEADERBOARD);
        if (shortTermEvent == null || !shortTermEvent.NextActivationTime.HasValue)
        {
            return false;
        }

        if (!settings.Profile.CrossSessionData.ShortTermPresentationPopupShown)
        {
            settings.Profile.CrossSessionData.ShortTermPresentationPopupShown = true;

                        var presentationArr = new List<string>
                        {
                            "labelWEFeature1".Localize(),
                            "labelWEFeature2".Localize(),
                            "labelWEFeature3".Localize(),
                            "labelWEFeature4".Localize()
                        };
            var title = "labelWEeventReady".Localize(shortTermEvent.LocalizedName.ParseServerLocalization());

            this.ShowGameEventsPopup(shortTermEvent, "ShortTermLeaderBoard_Big", presentationArr, title);
            return true;
        }
        if (shortTermEvent.Restrictions == null)
        {
            return false;
        }
        if (shortTermEvent.Restrictions.GetAllPartialSuitableCars(settings.Profile).Length == 0)
        {
            tickersManager.ShowMessage("labelWENotCar");
        }
        return false;
    }
    
    /// <summary>
    /// Mirrors ShowShortTermPresentationPopup for the league leaderboard. The title also includes
    /// the localized event distance, and the ticker additionally requires the event to have a
    /// leaderboard group.
    /// </summary>
    public bool ShowLeagueLeaderboardPresentationPopup()
    {
        if (!settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD))
        {
            return false;
        }

        var currentCar = settings.Profile.PlayerCars.CurrentCar;
        var leagueLeaderboardEvent = currentCar.Events.GetEvent(EventType.LEAGUE_LEADERBOARD);
        if (leagueLeaderboardEvent == null || !leagueLeaderboardEvent.NextActivationTime.HasValue)
        {
            return false;
        }

        if (!settings.Profile.CrossSessionData.LeagueLeaderboardPresentationPopupShown)
        {
            settings.Profile.CrossSessionData.LeagueLeaderboardPresentationPopupShown = true;

            var presentationArr = new List<string>
                        {
                            "labelStWeeklyFeature1".Localize(),
                            "labelStWeeklyFeature2".Localize(),
                            "labelStWeeklyFeature3".Localize(),
                            "labelStWeeklyFeature4".Localize()
                        };
            var title = "labelStWeeklyIsAvail".Localize(leagueLeaderboardEvent.LocalizedName.ParseServerLocalization(), 
                leagueLeaderboardEvent.Distance.Localize());

            this.ShowGameEventsPopup(leagueLeaderboardEvent, "LeagueLeaderboard_Big", 
                presentationArr, title);
            return true;
        }
        if (leagueLeaderboardEvent.LeagueLeaderboardGroup == null || leagueLeaderboardEvent.Restrictions == null)
        {
            return false;
        }
        if (leagueLeaderboardEvent.Restrictions.GetAllPartialSuitableCars(settings.Profile).Length == 0)
        {
            tickersManager.ShowMessage("labelStWeeklyNotCar");
        }
        return false;
    }

    /// <summary>
    /// From career stage 2 on, a player outside a clan gets the forced clan-join career popup, and
    /// onClosed is handed to it. Otherwise onClosed fires immediately.
    /// </summary>
    public void ShowJoinClanPopup(System.Action onClosed)
    {
        if (settings.Profile.Career.CurrentStageNr >= 2 && !settings.Profile.IsClanMember)
        {
            careerManager.ShowCareerPopup("2-10-forcedClanJoin", onClosed);
            return;
        }
        onClosed.Fire();
    }

    public void ShowDriftEventsUnlockedPopup(System.Action onClose)
    {
        onClose.Fire();
    }
    
    /// <summary>
    /// Builds the shared event popup config with a fixed OK button label. The background name is
    /// prefixed with "EventTiles/", for example "ShortTermLeaderBoard_Big" becomes
    /// "EventTiles/ShortTermLeaderBoard_Big".
    /// </summary>
    private void ShowGameEventsPopup(GameEvent gameEvent, string background, List<string> presentationArr, string title)
    {
        var gameEventsPopupConfig = new EventsPopupConfig
        {
            Title = title,
            ListText = presentationArr,
            ActionButtonText = "buttonLabelOk".Localize(),
            Background = "EventTiles/" + background
        };
        this.uiManager.Open<GameEventsPopupScreen>().Init(gameEventsPopupConfig);
    }
}
