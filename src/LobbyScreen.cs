/*
 * Runs the main lobby screen, whose pages sit in a snapping scroll view. On awake it removes the
 * hardcore page and its button and restores the last page index, but snapping stays disabled. On
 * start it checks the profile's cars, re-syncing the player first if they are missing. It then
 * runs the lobby sync and the event load in parallel, and InitLobby proceeds only after both
 * callbacks have set their flags. InitLobby initializes every page, updates the active one and
 * enables snapping. Each later show re-syncs, reloading events first if the car changed in the
 * meantime.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// The main screen of the game which contains multiple pages.
/// </summary>
public class LobbyScreen : ScreenController {
    /// <summary>
    /// Position of the home page in the pages list and the scroll view, used by both back handlers.
    /// </summary>
    const int HOME_PAGE_INDEX = 2;

    [Inject] Analytics analytics;
    [Inject] TeamsManager teamsManager;
    [Inject] LobbyManager lobbyManager;
    [Inject] TapJoyManager tapJoyManager;
    [Inject] PlayerManager playerManager;
    [Inject] TickersManager tickersManager;
    [Inject] HolidayManager holidayManager;
    [Inject] GameEventManager gameEventManager;
    [Inject] NotificationManager notificationManager;
    [Inject] LobbyRequestsManager lobbyRequestsManager;
    [Inject] InAppPurchaseManager inAppPurchaseManager;
    [Inject] ApplicationEventDispatcher eventDispatcher;
    [Inject] SuspensionManager suspensionManager;

    [SerializeField]
    Sprite backButtonIcon;
    [SerializeField]
    List<LobbyPage> pages;
    [SerializeField]
    ScrollSnapRect scrollSnapRect;
    [SerializeField]
    GameObject storePageButton;
    [Header("Destroyed in prod")]
    [SerializeField]
    LobbyPage hardcorePage;
    [SerializeField]
    Button hardcoreBtn;

    /// <summary>
    /// The top panel custom button is shown only for team members, and its badge shows the number
    /// of unread team chat messages.
    /// </summary>
    public override bool HasTopPanelCustomButton {
        get { return settings.Profile.IsInTeam; }
    }

    public override int TopPanelCustomButtonNotificationCount {
        get { return settings.Profile.TeamChat.NewMessagesCount; }
    }

    int activePage;
    bool carSwitched;
    bool initCompleted;
    bool wasAlreadyShown;
    Sprite originalBackButtonIcon;

    /// <summary>
    /// Polls every frame, but only while the screen is shown and the player is in a team, and
    /// updates the top panel after a chat refresh.
    /// </summary>
    void Update() {
        if (!Shown || !settings.Profile.IsInTeam)
            return;

        TeamChat chat = settings.Profile.TeamChat;
        if (chat.ShouldRefreshNotOnChatScreen())
            chat.TryRefreshChat(teamsManager, (unused) => {
                uiManager.TopPanel.UpdatePanel(this);
            });
    }

    protected override void OnAwake() {
        // The hardcore page is removed from the list before it is destroyed, so page indices and
        // InitLobby's loop never include it.
        pages.Remove(hardcorePage);

        DestroyImmediate(hardcorePage.gameObject);
        hardcorePage = null;

        DestroyImmediate(hardcoreBtn.gameObject);
        hardcoreBtn = null;

        holidayManager.Init();

        // Snapping stays off until InitLobby enables it, so OnSnap cannot fire before the pages
        // are initialized.
        scrollSnapRect.enabled = false;
        scrollSnapRect.startingPage = settings.LastLobbyPageIndex;
        // The first UpdateLobby updates the page that was saved last, not always the home page.
        activePage = settings.LastLobbyPageIndex;
    }

    protected override void OnStart() {
        base.OnStart();

        // With valid cars, the lobby syncs at once; otherwise CheckValidProfileCars logs the
        // problem and passes SyncLobby as the player sync callback.
        if (CheckValidProfileCars()) {
            SyncLobby();
        }
        eventDispatcher.OnCarSwitched += OnCarSwitched;
    }

    void OnDestroy() {
        eventDispatcher.OnCarSwitched -= OnCarSwitched;
    }

    bool CheckValidProfileCars() {
        if (settings.Profile.PlayerCars != null && settings.Profile.PlayerCars.CurrentCar != null) {
            return true;
        }

        // The logged message records whether the car list is null, its count (0 when null) and
        // whether the current car is missing.
        StringBuilder sb = new StringBuilder();
        sb.Append("Bad profile in lobby screen. Player Cars == null ");
        sb.Append(settings.Profile.PlayerCars == null);
        sb.Append(", player cars count ");
        sb.Append(settings.Profile.PlayerCars == null ? 0 : settings.Profile.PlayerCars.Count);
        sb.Append(". Current car == null ");
        sb.Append(settings.Profile.PlayerCars == null || settings.Profile.PlayerCars.CurrentCar == null);
        analytics.LogError(sb.ToString());

        playerManager.Sync(SyncLobby);
        return false;
    }

    /// <summary>
    /// Both flags must be true before InitLobby does any work.
    /// </summary>
    bool lobbySyncCompleted;
    bool eventSyncCompleted;

    void SyncLobby() {
        // Both requests start together and each callback calls InitLobby, so whichever finishes
        // second passes InitLobby's guard.
        lobbyRequestsManager.LobbySync((response) => {
            lobbySyncCompleted = true;
            InitLobby();
        });

        gameEventManager.LoadEventsForCurrentCar(() => {
            gameEventManager.CheckAndResetPrepares();
            eventSyncCompleted = true;
            InitLobby();
        });
    }

    protected override void OnShow() {
        if (settings.Profile.CrossSessionData.TapjoyInProgress) {
            tapJoyManager.TryGetTapjoyReward();
        }

        // The current icon is saved here and restored in OnHide.
        originalBackButtonIcon = uiManager.TopPanel.BackButtonIcon;
        uiManager.TopPanel.BackButtonIcon = backButtonIcon;

        // Skipped on the first show, because OnStart's SyncLobby handles that case; later shows
        // re-sync, and when the car changed, events are force-reloaded before the update.
        if (wasAlreadyShown) {
            lobbyRequestsManager.LobbySync((response) => {
                if (carSwitched) {
                    gameEventManager.ForceReloadEventsForCurrentCar(() => {
                        UpdateLobby(response);
                    });
                }
                else {
                    UpdateLobby(response);
                }
                // Cleared as soon as the sync callback runs, even while the forced event reload is
                // still pending.
                carSwitched = false;
            });
        }

        wasAlreadyShown = true;
    }

    protected override void OnHide() {
        uiManager.TopPanel.BackButtonIcon = originalBackButtonIcon;
    }

    public override void OnBackPressed() {
        scrollSnapRect.GoToPage(HOME_PAGE_INDEX);
    }

    public override void OnHardwareBackPressed() {
        // Hardware back is ignored until InitLobby has finished.
        if (!initCompleted)
            return;

        // On the home page, back asks for confirmation and then quits the app; on any other page
        // it scrolls back home.
        if (scrollSnapRect.CurrentPage == HOME_PAGE_INDEX)
            uiManager.Alert.Confirm("labelConfirmExit", "labelExit", Application.Quit, "cancel");
        else
            OnBackPressed();
    }

    void OnSnap() {
        // Stores the snapped page both in settings, so the next launch starts there, and in
        // activePage, then refreshes that page.
        settings.LastLobbyPageIndex = activePage = scrollSnapRect.CurrentPage;
        pages[activePage].UpdatePage();
    }

    void InitLobby() {
        // The Unity null check stops work when the screen was destroyed before the sync callbacks
        // arrived.
        if (this == null || !lobbySyncCompleted || !eventSyncCompleted)
            return;

        // init pages
        for (int i = 0; i < pages.Count; i++) {
            pages[i].InitPage();
        }

        // update the lobby
        UpdateLobby();

        // finish
        initCompleted = true;
        scrollSnapRect.enabled = true;
        scrollSnapRect.OnSnap += OnSnap;
        // The store page button is visible only when the store has been initialized.
        storePageButton.SetActive(inAppPurchaseManager.StoreInitialized);
        suspensionManager.UpdateInventory();
        notificationManager.ResetBadgeCounter();
    }

    void UpdateLobby(LobbySyncResponse response = null) {
        if (this.IsNullOrInactive())
            return;

        // update the active page
        pages[activePage].UpdatePage();

        tickersManager.CheckAndShowNextTicker();

        // first sync - loading animation is still on
        if (uiManager.IsLoadingShown()) {
            // During the first sync, the loading overlay is still up, so popups wait for the frame
            // rate to settle and the overlay to hide; otherwise they show at once, and the
            // response is null after InitLobby.
            this.WaitFrameRateStabilized(() => {
                uiManager.Loading.Hide(() => {
                    lobbyManager.ShowPopups(response);
                });
            }, true);
        }
        else {
            lobbyManager.ShowPopups(response);
        }
    }

    void OnCarSwitched(PlayerCar car) {
        carSwitched = true;
    }

    public void GoToPage(int pageNumber) {
        scrollSnapRect.GoToPage(pageNumber);
    }

    public LobbyPage GetPage<T>() where T : LobbyPage {
        // Returns the first page of type T, or null when none exists.
        return pages.OfType<T>().FirstOrDefault();
    }

    public bool IsActivePage<T>() where T : LobbyPage {
        LobbyPage page = GetPage<T>();
        // True only when such a page exists and is active and enabled.
        return page != null && page.isActiveAndEnabled;
    }

    // top panel callbacks

    public void Chat() {
        uiManager.Open<TeamChatScreen>();
    }
}
