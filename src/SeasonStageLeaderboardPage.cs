/*
 * Shows the season stage leaderboard for the player's own league or qualification, and lets the
 * player step one league up or down to view the boards next to it. Init picks the starting state
 * from the season manager. SetState resolves which league that state shows and either reuses a
 * cached response or requests one. The success callback records rank trends, then SetLeaderboard
 * fades the list out, refills it with zone colours, the two league markers and the header, and
 * fades it back in. Scrolling re-runs UpdateLeaderboard to move the marker lines, and missing
 * season data or a failed request raises Failure.
 */
using EVTELIX;
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

[DisallowMultipleComponent]
public class SeasonStageLeaderboardPage : MonoBehaviour
{
    /// <summary>
    /// Each state's integer value indexes leaderboardResponses, so the member order and the cache
    /// slots are tied together.
    /// </summary>
    private enum PageState
    {
        Qualification,
        PlayerLeague,
        LeagueUp,
        LeagueDown,
    }

    [Inject]
    private Settings settings;
    [Inject]
    private SeasonManager seasonManager;
    [Inject]
    private LeaderboardManager leaderboardManager;

    [SerializeField]
    private SeasonStageHeaderController headerController;
    [SerializeField]
    private string fadeInAnimationName;
    [SerializeField]
    private string fadeOutAnimationName;
    [SerializeField]
    private Planimator planimator;
    [SerializeField]
    private SeasonLeaderboardList list;
    [SerializeField]
    private SeasonStageLeaderboardLeagueController previousLeagueController;
    [SerializeField]
    private SeasonStageLeaderboardLeagueController nextLeagueController;

    private bool isDriftMode;
    private PageState state;
    /// <summary>
    /// The player's own league; null means the player is in qualification.
    /// </summary>
    private SeasonLeague? playerLeagueOrQualification;
    /// <summary>
    /// The league shown for the current state; SetState raises Failure when it is null in any state
    /// other than Qualification.
    /// </summary>
    private SeasonLeague? currentLeagueOrQualification;
    [NonSerialized]
    private List<long> lastLeaderboardUserIds;
    [NonSerialized]
    private List<SeasonLeaderboardResponse> leaderboardResponses;

    /// <summary>
    /// Row controllers from the last list fill, walked in the same order as the leaderboard
    /// entries.
    /// </summary>
    private IEnumerable<SeasonStageLeaderboardEntryController> entriesControllers;
    /// <summary>
    /// The player's pinned rows at the top and bottom of the list; they are null whenever no player
    /// entry is shown.
    /// </summary>
    private SeasonStageLeaderboardEntryController topPlayerEntryController;
    private SeasonStageLeaderboardEntryController bottomPlayerEntryController;

    /// <summary>
    /// Set only while one of the player's own boards is shown, so both properties keep their values
    /// while other leagues are browsed.
    /// </summary>
    public LeaderboardEntry PlayerEntry { get; private set; }
    public SeasonGroup PlayerGroup { get; private set; }

    public event Action Failure;

    private void Awake()
    {
        DependencyInjector.Inject(this);

        state = PageState.Qualification;
        lastLeaderboardUserIds = new List<long>();
        // Creates one null slot per state name, so indexing by (int)state stays in range.
        leaderboardResponses = new List<SeasonLeaderboardResponse>(new SeasonLeaderboardResponse[Enum.GetNames(typeof(PageState)).Length]);

        // Re-places the marker lines on every scroll, so they follow the visible rows.
        list.Scrolled += UpdateLeaderboard;
    }

    public void Init(bool isDrift)
    {
        // Empties the cache, so the SetState that follows always requests data for its state.
        for (int i = 0; i < leaderboardResponses.Count; i++) {
            leaderboardResponses[i] = null;
        }

        PageState? newState = null;

        // A league takes priority. Qualification is used only when the player has no league, and
        // neither case ends in Failure.
        if (seasonManager.HasSeason) {
            SeasonLeague? league = seasonManager.GetLeague(isDrift);
            if (league != null) {
                newState = PageState.PlayerLeague;
                playerLeagueOrQualification = league;
            } else {
                SeasonStageInfo qualification = seasonManager.GetQualificationStage(isDrift);
                if (qualification != null) {
                    newState = PageState.Qualification;
                    playerLeagueOrQualification = null;
                }
            }
        }

        if (newState == null) {
            Failure.Fire();
            return;
        }

        // The mode is stored only after a state is found, so a failed Init keeps the earlier mode.
        isDriftMode = isDrift;
        SetState(newState.Value);
    }

    private bool IsQualificationState()
    {
        return state == PageState.Qualification;
    }

    private bool IsPlayerLeagueState()
    {
        return state == PageState.PlayerLeague;
    }

    private bool IsLeagueUpState()
    {
        return state == PageState.LeagueUp;
    }

    private bool IsLeagueDownState()
    {
        return state == PageState.LeagueDown;
    }

    private void SetState(PageState pageState)
    {
        // lastState lets a cached response be shown again only when the state really changes.
        PageState lastState = state;
        state = pageState;
        currentLeagueOrQualification = GetCurrentLeagueOrQualification();

        // Only Qualification may show a null league; for example, LeagueDown while the player is
        // in qualification ends in Failure.
        if (currentLeagueOrQualification == null && !IsQualificationState()) {
            Failure.Fire();
            return;
        }

        SeasonLeaderboardResponse response = leaderboardResponses[(int)state];
        if (response == null) {
            LoadLeaderboard();
        } else {
            // With the same state and a cached response, the board on screen is left as it is.
            if (state != lastState) {
                SetLeaderboard(response);
            }
        }
    }

    private SeasonLeague? GetCurrentLeagueOrQualification()
    {
        if (IsQualificationState() || IsPlayerLeagueState()) {
            return playerLeagueOrQualification;
        }

        SeasonLeague? result = null;

        if (IsLeagueDownState() && playerLeagueOrQualification != null) {
            result = seasonManager.GetPreviousLeague(playerLeagueOrQualification.Value);
        } else if (IsLeagueUpState()) {
            // From qualification, one step up leads to the first league.
            result = playerLeagueOrQualification != null ? seasonManager.GetNextLeague(playerLeagueOrQualification.Value)
                                                         : seasonManager.GetFirstLeague();
        }

        return result;
    }

    private void LoadLeaderboard()
    {
        // The player's own board is requested with a null league, and the other states name their
        // league explicitly.
        if (IsQualificationState() || IsPlayerLeagueState() || currentLeagueOrQualification == null) {
            leaderboardManager.GetSeasonStageLeaderboard(null, isDriftMode,
                                                         OnGetLeaderboardSuccess, OnGetLeaderboardFailure);
        } else {
            leaderboardManager.GetSeasonStageLeaderboard(currentLeagueOrQualification.Value, isDriftMode,
                                                         OnGetLeaderboardSuccess, OnGetLeaderboardFailure);
        }
    }

    private void OnGetLeaderboardSuccess(SeasonLeaderboardResponse response)
    {
        // Caches a clone in the slot of the state that is current when the callback runs.
        SeasonLeaderboardResponse responseCopy = response.Clone();
        leaderboardResponses[(int)state] = responseCopy;

        // The order matters: trends compare against the ids from the previous load, and saving
        // then replaces lastLeaderboardUserIds with the new order.
        LoadLastLeaderboardUserId();
        CalculateLeaderboardTrend(responseCopy.Leaderboard.Leaderboard);
        SaveLastLeaderboardUserId(responseCopy.Leaderboard.Leaderboard);

        SetLeaderboard(responseCopy);
    }

    private void OnGetLeaderboardFailure()
    {
        Failure.Fire();
    }

    private void SetLeaderboard(SeasonLeaderboardResponse response)
    {
        // The list and header are refilled inside the callback passed to the fade-out play, and
        // the fade-in is started from there.
        planimator.Play(fadeOutAnimationName, delegate {
            InitLeaderboard(response.PlacePrizes, response.Leaderboard);
            InitHeader();
            planimator.Play(fadeInAnimationName);
        });
    }

    private void InitLeaderboard(IList<PlacePrize> placePrizes, SeasonLeaderboard leaderboard)
    {
        // In qualification there is no lower league, and the next league is the first one.
        SeasonLeague? previousLeague = currentLeagueOrQualification != null
                                     ? seasonManager.GetPreviousLeague(currentLeagueOrQualification.Value)
                                     : null;
        SeasonLeague? nextLeague = currentLeagueOrQualification != null
                                 ? seasonManager.GetNextLeague(currentLeagueOrQualification.Value)
                                 : seasonManager.GetFirstLeague();
        // The down link shows from the player's league when a lower league exists, and always in
        // LeagueUp to lead back. The up link shows in every state except LeagueUp when a higher
        // league exists.
        bool previousLeagueEnabled = (IsPlayerLeagueState() && previousLeague != null) || IsLeagueUpState();
        bool nextLeagueEnabled = (IsQualificationState() || IsPlayerLeagueState() || IsLeagueDownState()) && nextLeague != null;

        // The relegation rank is asked only for a real league, while the promotion rank is asked
        // for a league or qualification alike.
        int? previousLeagueDownRank = currentLeagueOrQualification != null
                                    ? seasonManager.GetLeagueDownRank(currentLeagueOrQualification.Value)
                                    : null;
        int? nextLeagueUpRank = seasonManager.GetLeagueOrQualificationUpRank(currentLeagueOrQualification);

        if (IsQualificationState() || IsPlayerLeagueState()) {
            // The group is refreshed only on the player's own boards and is kept while other
            // leagues are browsed.
            PlayerGroup = seasonManager.GetSeasonGroup(isDriftMode);
        }

        InitList(placePrizes, leaderboard, previousLeagueEnabled, previousLeague, previousLeagueDownRank, nextLeagueEnabled, nextLeague, nextLeagueUpRank);
        InitLeagues(previousLeagueEnabled, previousLeague, previousLeagueDownRank, nextLeagueEnabled, nextLeague, nextLeagueUpRank);
        // Places the marker lines at once for the new content, without waiting for a scroll.
        UpdateLeaderboard();
    }

    private void InitList(IList<PlacePrize> placePrizes, SeasonLeaderboard leaderboard,
                          bool previousLeagueEnabled, SeasonLeague? previousLeague, int? previousLeagueDownRank,
                          bool nextLeagueEnabled, SeasonLeague? nextLeague, int? nextLeagueUpRank)
    {
        SeasonLeaderboardList.Content<SeasonStageLeaderboardEntryController> content;
        list.Init(placePrizes, leaderboard, out content);

        entriesControllers = content.EntriesControllers;

        // Outside the player's own boards, playerEntry stays null, so the pinned rows are dropped
        // and get no zone colour.
        LeaderboardEntry playerEntry = null;
        if (IsQualificationState() || IsPlayerLeagueState()) {
            if (content.PlayerEntry != null) {
                playerEntry = content.PlayerEntry.Clone();
            }
            PlayerEntry = playerEntry;
        }

        topPlayerEntryController = playerEntry != null ? content.TopPlayerEntryController : null;
        bottomPlayerEntryController = playerEntry != null ? content.BottomPlayerEntryController : null;

        // A disabled link gives a null colour, so no row is tinted for that side.
        Color? previousLeagueColor = previousLeagueEnabled ? headerController.GetLeagueOrQualificationColor(previousLeague)
                                                           : (Color?)null;
        Color? nextLeagueColor = nextLeagueEnabled ? headerController.GetLeagueOrQualificationColor(nextLeague) : (Color?)null;
        int i = 0;
        // Controllers and leaderboard entries are paired by position, with i counting through
        // leaderboard.Leaderboard.
        foreach (var controller in entriesControllers) {
            LeaderboardEntry entry = leaderboard.Leaderboard[i++];

            Color? entryLeagueDownColor = CalculateEntryLeagueDownColor(entry, previousLeagueDownRank, previousLeagueColor);
            Color? entryLeagueUpColor = CalculateEntryLeagueUpColor(entry, entryLeagueDownColor, nextLeagueUpRank, nextLeagueColor);

            controller.SetLeagueColor(entryLeagueDownColor, entryLeagueUpColor);
        }

        Color? playerEntryLeagueDownColor = CalculateEntryLeagueDownColor(playerEntry, previousLeagueDownRank, previousLeagueColor);
        Color? playerEntryLeagueUpColor = CalculateEntryLeagueUpColor(playerEntry, playerEntryLeagueDownColor, nextLeagueUpRank, nextLeagueColor);
        if (topPlayerEntryController != null) {
            topPlayerEntryController.SetLeagueColor(playerEntryLeagueDownColor, playerEntryLeagueUpColor);
        }
        if (bottomPlayerEntryController != null) {
            bottomPlayerEntryController.SetLeagueColor(playerEntryLeagueDownColor, playerEntryLeagueUpColor);
        }
    }

    private void InitLeagues(bool previousLeagueEnabled, SeasonLeague? previousLeague, int? previousLeagueDownRank,
                             bool nextLeagueEnabled, SeasonLeague? nextLeague, int? nextLeagueUpRank)
    {
        if (previousLeagueEnabled) {
            string rangeRanksName = null;

            if (previousLeagueDownRank != null) {
                SeasonLeagueConfig leagueConfig = seasonManager.GetLeagueOrQualificationConfig(currentLeagueOrQualification);
                if (leagueConfig != null && leagueConfig.__isset.groupSize && previousLeagueDownRank.Value >= 0 && previousLeagueDownRank.Value < leagueConfig.GroupSize) {
                    // For example, a down rank of 8 and a group size of 10 give "9-10", and a down
                    // rank of 9 gives "10"; a rank outside 0 to groupSize - 1 or an unset group
                    // size leaves no badge.
                    int start = previousLeagueDownRank.Value + 1;
                    int end = leagueConfig.GroupSize;
                    rangeRanksName = start == end ? $"{start}" : $"{start}-{end}";
                }
            }

            previousLeagueController.Init(previousLeague, rangeRanksName, OnPreviousLeagueButtonClick, headerController);
        } else {
            previousLeagueController.Clear();
        }

        if (nextLeagueEnabled) {
            string rangeRanksName = null;

            if (nextLeagueUpRank != null) {
                SeasonLeagueConfig leagueConfig = seasonManager.GetLeagueOrQualificationConfig(currentLeagueOrQualification);
                if (leagueConfig != null && leagueConfig.__isset.groupSize && nextLeagueUpRank.Value >= 0 && nextLeagueUpRank.Value < leagueConfig.GroupSize) {
                    // For example, an up rank of 2 gives "1-3" and an up rank of 0 gives "1",
                    // which matches the rows that CalculateEntryLeagueUpColor tints.
                    int start = 1;
                    int end = nextLeagueUpRank.Value + 1;
                    rangeRanksName = start == end ? $"{start}" : $"{start}-{end}";
                }
            }

            // In qualification the next-league marker is shown, but its button gets no handler, so
            // the marker's Init makes it non-interactable.
            UnityAction click = IsQualificationState() ? null : new UnityAction(OnNextLeagueButtonClick);
            nextLeagueController.Init(nextLeague, rangeRanksName, click, headerController);
        } else {
            nextLeagueController.Clear();
        }
    }

    private void InitHeader()
    {
        LeaderboardEntry playerEntry = null;
        SeasonGroup playerGroup = null;

        // Boards of other leagues pass null player data to the header.
        if (IsQualificationState() || IsPlayerLeagueState()) {
            playerEntry = PlayerEntry;
            playerGroup = PlayerGroup;
        }

        headerController.Init(currentLeagueOrQualification, playerEntry, playerGroup);
    }

    private void OnPreviousLeagueButtonClick()
    {
        // This handler is only attached while previousLeagueEnabled is true, which rules out
        // Qualification and LeagueDown.
        if (IsPlayerLeagueState()) {
            SetState(PageState.LeagueDown);
        } else if (IsLeagueUpState()) {
            SetState(PageState.PlayerLeague);
        }
    }

    private void OnNextLeagueButtonClick()
    {
        // A click can reach the Qualification branch only through a handler, and Qualification
        // gets none.
        if (IsQualificationState() || IsPlayerLeagueState()) {
            SetState(PageState.LeagueUp);
        } else if (IsLeagueDownState()) {
            SetState(PageState.PlayerLeague);
        }
    }

    private void UpdateLeaderboard()
    {
        // The lower zone feeds the previous-league marker and the upper zone feeds the next-league
        // marker; each zone needs a first and a last row to span.
        SeasonStageLeaderboardEntryController firstLowerEntryController = null;
        SeasonStageLeaderboardEntryController lastLowerEntryController = null;
        SeasonStageLeaderboardEntryController firstUpperEntryController = null;
        SeasonStageLeaderboardEntryController lastUpperEntryController = null;

        // entriesControllers is null until the first list fill, and so far the pinned rows are
        // also null.
        if (entriesControllers != null) {
            foreach (SeasonStageLeaderboardEntryController entryController in entriesControllers) {
                if (entryController.LeagueDownHighlighted) {
                    // The first end is the first highlighted row, replaced only by the first
                    // visible one.
                    if (firstLowerEntryController == null || (!firstLowerEntryController.IsVisible && entryController.IsVisible)) {
                        firstLowerEntryController = entryController;
                    }
                    // The last end moves to each later visible row, or to any later row while the
                    // current pick is hidden. It ends on the last visible highlighted row, or on
                    // the last highlighted row when none is visible; rows that are hidden, shown,
                    // hidden give the middle row for both ends.
                    if (lastLowerEntryController == null || entryController.IsVisible || !lastLowerEntryController.IsVisible) {
                        lastLowerEntryController = entryController;
                    }
                }
                if (entryController.LeagueUpHighlighted) {
                    if (firstUpperEntryController == null || (!firstUpperEntryController.IsVisible && entryController.IsVisible)) {
                        firstUpperEntryController = entryController;
                    }
                    if (lastUpperEntryController == null || entryController.IsVisible || !lastUpperEntryController.IsVisible) {
                        lastUpperEntryController = entryController;
                    }
                }
            }
        }

        // When no highlighted list row is visible, the pinned bottom player row becomes both ends
        // if it is visible and in the relegation zone.
        if (lastLowerEntryController == null || !lastLowerEntryController.IsVisible) {
            if (bottomPlayerEntryController != null && bottomPlayerEntryController.IsVisible && bottomPlayerEntryController.LeagueDownHighlighted) {
                firstLowerEntryController = bottomPlayerEntryController;
                lastLowerEntryController = firstLowerEntryController;
            }
        }
        // The upper zone uses the pinned top player row in the same way.
        if (firstUpperEntryController == null || !firstUpperEntryController.IsVisible) {
            if (topPlayerEntryController != null && topPlayerEntryController.IsVisible && topPlayerEntryController.LeagueUpHighlighted) {
                firstUpperEntryController = topPlayerEntryController;
                lastUpperEntryController = firstUpperEntryController;
            }
        }

        // UpdateLine ignores markers that were cleared.
        previousLeagueController.UpdateLine(list, firstLowerEntryController, lastLowerEntryController);
        nextLeagueController.UpdateLine(list, firstUpperEntryController, lastUpperEntryController);
    }

    private void LoadLastLeaderboardUserId()
    {
        // Cleared first, so an unknown state or null stored ids leave the list empty, and then no
        // entry gets a trend.
        lastLeaderboardUserIds.Clear();

        long[] ids = null;
        CrossSessionData crossSession = settings.Profile.CrossSessionData;
        // Each state and mode pair reads its own cross-session field, and the season manager turns
        // it into ids.
        switch (state) {
            case PageState.Qualification:
                ids = seasonManager.LoadLastStageLeaderboardUserId(isDriftMode ? crossSession.SeasonDriftStageLeaderboardQualification
                                                                               : crossSession.SeasonStageLeaderboardQualification, isDriftMode);
                break;
            case PageState.PlayerLeague:
                ids = seasonManager.LoadLastStageLeaderboardUserId(isDriftMode ? crossSession.SeasonDriftStageLeaderboardPlayerLeague
                                                                               : crossSession.SeasonStageLeaderboardPlayerLeague, isDriftMode);
                break;
            case PageState.LeagueUp:
                ids = seasonManager.LoadLastStageLeaderboardUserId(isDriftMode ? crossSession.SeasonDriftStageLeaderboardLeagueUp
                                                                               : crossSession.SeasonStageLeaderboardLeagueUp, isDriftMode);
                break;
            case PageState.LeagueDown:
                ids = seasonManager.LoadLastStageLeaderboardUserId(isDriftMode ? crossSession.SeasonDriftStageLeaderboardLeagueDown
                                                                               : crossSession.SeasonStageLeaderboardLeagueDown, isDriftMode);
                break;
        }

        if (ids != null) {
            lastLeaderboardUserIds.AddRange(ids);
        }
    }

    private void SaveLastLeaderboardUserId(ICollection<LeaderboardEntry> entries)
    {
        // Replaces the in-memory ids with the new entry order, then has the manager encode them
        // into the field for the same state and mode.
        lastLeaderboardUserIds = entries.Select(e => e.UserId).ToList();

        CrossSessionData crossSession = settings.Profile.CrossSessionData;
        switch (state) {
            case PageState.Qualification:
                if (isDriftMode) {
                    crossSession.SeasonDriftStageLeaderboardQualification = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, true);
                } else {
                    crossSession.SeasonStageLeaderboardQualification = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, false);
                }
                break;
            case PageState.PlayerLeague:
                if (isDriftMode) {
                    crossSession.SeasonDriftStageLeaderboardPlayerLeague = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, true);
                } else {
                    crossSession.SeasonStageLeaderboardPlayerLeague = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, false);
                }
                break;
            case PageState.LeagueUp:
                if (isDriftMode) {
                    crossSession.SeasonDriftStageLeaderboardLeagueUp = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, true);
                } else {
                    crossSession.SeasonStageLeaderboardLeagueUp = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, false);
                }
                break;
            case PageState.LeagueDown:
                if (isDriftMode) {
                    crossSession.SeasonDriftStageLeaderboardLeagueDown = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, true);
                } else {
                    crossSession.SeasonStageLeaderboardLeagueDown = seasonManager.SaveStageLastLeaderboardUserId(lastLeaderboardUserIds, false);
                }
                break;
        }
    }

    private void CalculateLeaderboardTrend(IEnumerable<LeaderboardEntry> entries)
    {
        foreach (LeaderboardEntry entry in entries) {
            int? trend = CalculateEntryTrend(entry);
            // A zero or unknown trend leaves RankImproved as the response set it.
            if (trend != null && trend.Value != 0) {
                entry.RankImproved = trend.Value > 0;
            }
        }
    }

    private int? CalculateEntryTrend(LeaderboardEntry entry)
    {
        // An entry without a user id or a rank has no trend.
        if (!entry.__isset.userId || !entry.__isset.rank) {
            return null;
        }

        // Trend is the previous rank minus the current rank. An id at index 4 (previous rank 5)
        // that now has rank 3 gives 2, an improvement, while a move from rank 3 to rank 5 gives
        // -2.
        for (int i = 0; i < lastLeaderboardUserIds.Count; i++) {
            if (entry.UserId == lastLeaderboardUserIds[i]) {
                return i + 1 - entry.Rank;
            }
        }

        return null;
    }

    private static Color? CalculateEntryLeagueDownColor(LeaderboardEntry entry, int? downRank, Color? downColor)
    {
        // Gives the relegation colour to a non-null entry that has no rank, or whose zero-based
        // rank is at or past downRank; downRank 8 tints rank 9 and below.
        return entry != null && (!entry.__isset.rank || (downRank != null && entry.Rank - 1 >= downRank.Value)) ? downColor
                                                                                                               : (Color?)null;
    }

    private static Color? CalculateEntryLeagueUpColor(LeaderboardEntry entry, Color? entryDownColor, int? upRank, Color? upColor)
    {
        // Gives the promotion colour only when no relegation colour was given and the zero-based
        // rank is at most upRank; upRank 2 tints ranks 1 to 3.
        return entryDownColor == null && entry != null && entry.__isset.rank && upRank != null && entry.Rank - 1 <= upRank.Value ? upColor
                                                                                                                                 : (Color?)null;
    }
}
