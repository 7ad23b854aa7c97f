/*
 * Lobby tile for the season standing leaderboard, showing season names, a countdown and up to five
 * top entries in a running line. Init locks the tile, and after that UpdateTile loads it while the
 * league leaderboard content is unlocked and locks it otherwise. Loading takes the current
 * season's id, or the previous season's, and requests the leaderboard. Success redraws the tile,
 * failure locks it, and when the countdown expires the cache is cleared and the tile reloads.
 * Hidden text and entry templates are cloned once and then reused as sources for every redraw.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class LobbySeasonLeaderboardTile : LobbyTile {
    /// <summary>
    /// Caps how many leaderboard entries appear in the running line.
    /// </summary>
    const int TOP_ENTRIES_COUNT = 5;
    const UnlockableContent UNLOCKABLE_CONTENT = UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD;

    [Inject] EVTELIX.Settings settings;
    [Inject] UIManager uiManager;
    [Inject] TickersManager tickersManager;
    [Inject] SeasonManager seasonManager;
    [Inject] LeaderboardManager leaderboardManager;

    [SerializeField]
    Text nameNumberText;
    [SerializeField]
    Text nameYearText;
    [SerializeField]
    GameObject timeLeftRoot;
    [SerializeField]
    Text timeLeftText;
    [SerializeField]
    Timer timeLeftTimer;
    [SerializeField]
    GameObject prefixTimeLeftRoot;
    [SerializeField]
    Text topText;
    [SerializeField]
    SeasonTileLeaderboardEntryController topEntryController;
    [SerializeField]
    RunningLine topRunningLine;

    GameObject topTextGameObject;
    GameObject topEntryGameObject;

    [NonSerialized]
    SeasonLeaderboardResponse leaderboardResponse;

    public void Init() {
        DependencyInjector.Inject(this);
        // Every tile starts locked and not new; the first UpdateTile decides whether it loads.
        IsNew = false;
        LockTile();
    }

    public void UpdateTile() {
        // While the content is unlocked, every update reloads; when it is locked, only an unlocked
        // tile is re-locked, and an already locked tile is left as it is.
        if (settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD))
            LoadTile();
        else if (!IsLocked)
            LockTile();
    }

    void ClearTile() {
        SetTileName(String.Empty);
        nameNumberText.text = String.Empty;
        nameYearText.text = String.Empty;
        timeLeftRoot.SetActive(false);
        timeLeftText.text = String.Empty;
        timeLeftTimer.StopAndClear();
        prefixTimeLeftRoot.SetActive(false);
        // Templates are cloned once under the running line's parent and kept inactive, and every
        // later entry is cloned from them.
        if (topTextGameObject == null) {
            topTextGameObject = Instantiate(topText.gameObject, topRunningLine.transform.parent);
            topTextGameObject.SetActive(false);
        }
        if (topEntryGameObject == null) {
            topEntryGameObject = Instantiate(topEntryController.gameObject, topRunningLine.transform.parent);
            topEntryGameObject.SetActive(false);
        }
        topRunningLine.RemoveContent();
        leaderboardResponse = null;
    }

    void LockTile() {
        IsLocked = true;
        IsLoading = false;

        OnEnabledTileClick = null;
        // A tap on the locked tile shows the unlock requirement if the content is still locked;
        // otherwise, for example when no season id exists or the request failed, it shows the
        // event-not-available message.
        OnDisabledTileClick = () => {
            if (!settings.Profile.Locks.IsUnlocked(UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD)) {
                tickersManager.ShowLocalizedMessage(settings.LocalizeUnlockMessage("labelUnlockNotifEventLobby",
                    UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD));
            }
            else {
                tickersManager.ShowMessage("labelEventNA");
            }
        };

        ClearTile();
    }

    void LoadTile() {
        // Falls back to the previous season's id when there is no current season; a null id keeps
        // the tile locked.
        int? seasonId = seasonManager.HasSeason ? seasonManager.Season.SeasonId : seasonManager.GetPreviousSeasonId();
        if (seasonId == null) {
            LockTile();
            return;
        }

        // The loading state appears only on the first load after being locked; an already unlocked
        // tile refreshes quietly and keeps its tap action.
        IsLoading = IsLocked;
        IsLocked = false;

        // While loading, taps do nothing until the success handler sets the action.
        OnEnabledTileClick =
            IsLoading ? (Action) null : () => { uiManager.Open<SeasonStandingLeaderboardScreen>(); };
        OnDisabledTileClick = null;

        timeLeftTimer.enabled = false; // avoid deadlock error on loading cache
        // Both the success and the failure handler turn the timer back on.
        leaderboardManager.GetSeasonStandingLeaderboard(seasonId.Value, OnGetLeaderboardSuccess,
            OnGetLeaderboardFailure, false);
    }

    void OnGetLeaderboardSuccess(SeasonLeaderboardResponse response, bool cached) {
        timeLeftTimer.enabled = true;

        IsLocked = false;
        IsLoading = false;
        OnEnabledTileClick = () => { uiManager.Open<SeasonStandingLeaderboardScreen>(); };
        OnDisabledTileClick = null;

        // Redraws unless the same response object is already drawn and this callback reports
        // cached data; a fresh response always redraws.
        if (leaderboardResponse == null || !ReferenceEquals(leaderboardResponse, response) || !cached)
            SetTile(response);
    }

    void OnGetLeaderboardFailure() {
        timeLeftTimer.enabled = true;
        LockTile();
    }

    void SetTile(SeasonLeaderboardResponse response) {
        // Builds a Season holding only the response fields that are set, so the name and timer
        // helpers can work from it.
        Season season = new Season();
        if (response.__isset.seasonNumber)
            season.SeasonNumber = response.SeasonNumber;
        if (response.ActiveInterval != null)
            season.ActiveInterval = response.ActiveInterval;

        // ClearTile nulls leaderboardResponse, so the new response is stored only after drawing.
        ClearTile();

        SetSeasonNames(season);
        SetSeasonTimer(season);
        SetTopEntries(response.Leaderboard);

        leaderboardResponse = response;
    }

    void SetSeasonNames(Season season) {
        string name, networkName, year;
        seasonManager.GetSeasonNames(season, out name, out networkName, out year);
        SetTileName(networkName.ToUpper());
        nameNumberText.text = name.ToUpper();
        nameYearText.text = year.ToUpper();
    }

    void SetSeasonTimer(Season season) {
        timeLeftRoot.SetActive(true);
        // With 3600 seconds left and a server time of 1000, the timer counts to 4600 and then
        // clears the cache and reloads; with zero or less, it shows the static season-over text
        // and no prefix.
        int seconds = seasonManager.GetSeasonTimeLeftInSeconds(season);
        prefixTimeLeftRoot.SetActive(seconds > 0);
        if (seconds > 0) {
            Action callback = () => {
                seasonManager.ClearLeaderboardsCache();
                LoadTile();
            };
            string noTimeMessage = "labelSeasonOver".Localize();
            timeLeftTimer.Init(seconds + settings.CurrentServerTimestamp, callback, noTimeMessage, noTimeMessage);
        }
        else
            timeLeftText.text = "labelSeasonOver".Localize();
    }

    void SetTopEntries(SeasonLeaderboard leaderboard) {
        List<LeaderboardEntry> entries = leaderboard.Leaderboard;
        // For example, 12 entries show 5 and 3 show 3, while 0 hides the running line and returns
        // early.
        int entryCount = Math.Min(entries.Count, TOP_ENTRIES_COUNT);

        topRunningLine.RemoveContent();
        topRunningLine.gameObject.SetActive(entryCount > 0);
        if (entryCount <= 0) {
            return;
        }

        GameObject textGameObject = Instantiate(topTextGameObject, topRunningLine.ContentRoot);
        textGameObject.SetActive(true);
        // The header text is localized with the number of entries actually shown.
        textGameObject.GetComponent<Text>().text = "labelSeasonTop".Localize(entryCount);

        for (int i = 0; i < entryCount; ++i) {
            GameObject controllerGameObject = Instantiate(topEntryGameObject, topRunningLine.ContentRoot);
            SeasonTileLeaderboardEntryController controller =
                controllerGameObject.GetComponent<SeasonTileLeaderboardEntryController>();
            controller.gameObject.SetActive(true);
            // Clones are named by rank index, from 0 up to the entry count minus 1.
            controller.gameObject.name = i.ToString();
            controller.Init(entries[i]);
        }

        // Starts scrolling only after the header and every entry have been added.
        topRunningLine.Run();
    }
}
