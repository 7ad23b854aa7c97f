/*
 * UI tests for the weekly league leaderboard screens, run against a scripted offline event manager
 * that replaces the real one. Init registers a nested WeeklyEventsOfflineGameEventManager in the
 * injector and keeps a reference to it. Each test sets that manager's public "Next…" and
 * "Generate…" fields, then asks it to reload events. It then loads the lobby, walks through the
 * screens and checks labels against values built from the same fields. The manager's LoadEvents
 * reads those fields when it builds the event list and the optional final stats, so they are set
 * before the reload in every case.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Test fixture whose two fields are filled by Init and shared by every test method; tests steer
/// what the game shows only by mutating the profile and the manager.
/// </summary>
public class UITestWeeklyEvents : UITest
{
    /// <summary>
    /// Profile settings resolved from the injector; tests write cross-session flags and read the
    /// generated league stats back through it.
    /// </summary>
    EVTELIX.Settings settings;
    /// <summary>
    /// The same instance that Init registers in the injector, so changing its fields here changes
    /// the data the game loads.
    /// </summary>
    WeeklyEventsOfflineGameEventManager gameEventManager;

    [UISetUp]
    public void Init()
    {
        // Settings is resolved first, because the popup flag on the next line lives in its
        // profile.
        settings = DependencyInjector.Resolve<Settings>();
        // погасим показ начальных окон, когда мы запустим лобби
        settings.Profile.CrossSessionData.LeagueLeaderboardPresentationPopupShown = true;

        // make our offline game event manager
        gameEventManager = new WeeklyEventsOfflineGameEventManager();
        // Registered in place of GameEventManager, so event data comes from the generator below
        // rather than the network.
        DependencyInjector.ReplaceComponent<GameEventManager>(gameEventManager);
    }

    /// <summary>
    /// Проверяем информацию о данном событии в финале.
    /// </summary>
    [UITest]
    public IEnumerable CheckLeagueLeaderboardBriefing()
    {
        // The profile keeps the event type as an int, so the enum is cast before it is stored.
        settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.LEAGUE_LEADERBOARD;

        // сгенерируем БРОНЗОВОЕ событие группы A 1
        gameEventManager.NextEventLeague = LeaderboardEventLeague.BRONZE;
        // First case: bronze league, country group A, group 1.
        gameEventManager.NextCountryGroup = CountryGroup.A;
        gameEventManager.NextGroupNumber = 1;
        // Expected league title is three localized parts joined by single spaces: country group,
        // league, then the weekly-league label.
        string leagueText               = gameEventManager.NextCountryGroup.Localize() + " " + gameEventManager.NextEventLeague.Localize() + " " + "labelStWeeklyLeague".Localize();
        // Gold leagues show only the gold group label with no number; other leagues append the
        // number directly, with no space, e.g. group 1 gives the group label followed by "1".
        string groupText                = gameEventManager.NextEventLeague == LeaderboardEventLeague.GOLD ? "labelStWeeklyGroupGold".Localize() : "labelStWeeklyGroup".Localize() + gameEventManager.NextGroupNumber;
        // Generation is one-shot: LoadEvents clears this flag after building data, so every case
        // sets it again before reloading.
        gameEventManager.GenerateOfflineData = true;
        // The reload picks up the Next* values set above, so they must be assigned before this
        // call.
        gameEventManager.ForceReloadEventsForCurrentCar();

        // зайдем в "События"
        yield return LoadScene(SceneName.Lobby);
        // The lobby must be up before the navigation button can be pressed.
        yield return WaitScreenAppeared<LobbyScreen>();
        // Opens the events section, where the tile is named by appending the enum name to
        // "EventTile-".
        yield return Press("NavigationButtons/Button-3");
        yield return Press("EventTile-" + EventType.LEAGUE_LEADERBOARD);
        // The briefing screen must appear before its BlockTop labels are checked.
        yield return WaitScreenAppeared<EventBriefingLeagueLeaderboardController>();
        // проверяем заголовок и группу
        yield return WaitFor(new UITest.LabelTextAppeared("BlockTop/Label-LeagueName", leagueText), null);
        // The wait passes once the group label shows the text built from the same manager fields.
        yield return WaitFor(new UITest.LabelTextAppeared("BlockTop/Label-GroupNumber", groupText), null);
        // выйдем в лобби
        yield return PressBack();
        // Returning to the lobby leaves a known starting screen for the next case.
        yield return WaitScreenAppeared<LobbyScreen>();


        // сгенерируем СЕРЕБРЯНОЕ событие группы C 42
        gameEventManager.NextEventLeague = LeaderboardEventLeague.SILVER;
        // Second case: silver league, group C, group 42, so the expected group text is the group
        // label followed by "42".
        gameEventManager.NextCountryGroup = CountryGroup.C;
        gameEventManager.NextGroupNumber = 42;
        leagueText                      = gameEventManager.NextCountryGroup.Localize() + " " + gameEventManager.NextEventLeague.Localize() + " " + "labelStWeeklyLeague".Localize();
        // Recomputed because the league and group number changed; silver still takes the numbered
        // branch.
        groupText                       = gameEventManager.NextEventLeague == LeaderboardEventLeague.GOLD ? "labelStWeeklyGroupGold".Localize() : "labelStWeeklyGroup".Localize() + gameEventManager.NextGroupNumber;
        gameEventManager.GenerateOfflineData = true;
        // Flag and reload repeated because the previous load cleared GenerateOfflineData.
        gameEventManager.ForceReloadEventsForCurrentCar();

        // зайдем в "События"
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();
        yield return Press("NavigationButtons/Button-3");
        yield return Press("EventTile-" + EventType.LEAGUE_LEADERBOARD);
        yield return WaitScreenAppeared<EventBriefingLeagueLeaderboardController>();
        // проверяем заголовок и группу
        yield return WaitFor(new UITest.LabelTextAppeared("BlockTop/Label-LeagueName", leagueText), null);
        yield return WaitFor(new UITest.LabelTextAppeared("BlockTop/Label-GroupNumber", groupText), null);
        // выйдем в лобби
        yield return PressBack();
        yield return WaitScreenAppeared<LobbyScreen>();


        // сгенерируем ЗОЛОТОЕ событие группы B 33
        gameEventManager.NextEventLeague = LeaderboardEventLeague.GOLD;
        // Third case: gold league, group B, group 33; the number 33 is never expected on screen
        // because gold takes the plain gold label.
        gameEventManager.NextCountryGroup = CountryGroup.B;
        gameEventManager.NextGroupNumber = 33;
        leagueText                      = gameEventManager.NextCountryGroup.Localize() + " " + gameEventManager.NextEventLeague.Localize() + " " + "labelStWeeklyLeague".Localize();
        // Gold branch is chosen here, so groupText holds only the gold group label.
        groupText                       = gameEventManager.NextEventLeague == LeaderboardEventLeague.GOLD ? "labelStWeeklyGroupGold".Localize() : "labelStWeeklyGroup".Localize() + gameEventManager.NextGroupNumber;
        gameEventManager.GenerateOfflineData = true;
        gameEventManager.ForceReloadEventsForCurrentCar();

        // зайдем в "События"
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();
        yield return Press("NavigationButtons/Button-3");
        yield return Press("EventTile-" + EventType.LEAGUE_LEADERBOARD);
        yield return WaitScreenAppeared<EventBriefingLeagueLeaderboardController>();
        // проверяем заголовок и группу
        yield return WaitFor(new UITest.LabelTextAppeared("BlockTop/Label-LeagueName", leagueText), null);
        // The test ends on the briefing screen without going back.
        yield return WaitFor(new UITest.LabelTextAppeared("BlockTop/Label-GroupNumber", groupText), null);
    }

    /// <summary>
    /// Проверяем окно финишной статистики.
    /// 
    /// Данный тест может сбоить если сгенерировать статистику с ненулевым Rank и без призового места.
    /// В реальной ситуации такого быть не должно.
    /// </summary>
    [UITest]
    public IEnumerable CheckLeagueLeaderboardFinalPrizesPopup()
    {
        // Same last-played setting as the other league tests, applied before the lobby loads.
        settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.LEAGUE_LEADERBOARD;

        // не генерируем событие, мы проверяем только статистику
        gameEventManager.GenerateLeagueLeaderboardEvent = false;
        // Only final stats are generated; the league event is left out of the event list.
        gameEventManager.GenerateLeagueLeaderboardStats = true;

        // генерируем таблицу призовых мест
        List<PlacePrize> placePrizes = offlineModeManager.CreatePlacePrizes();
        // The test keeps the same table that LoadEvents uses, and it loops over ranks 1 to twice
        // its size. With 3 entries, ranks 1-3 get a prize and ranks 4-6 get none, which sends the
        // run down both branches below.
        gameEventManager.NextLeagueLeaderboardStatsPlacePrizes = placePrizes;

        // проверим все наборы призов + одно без приза
        for (int i = 1; i <= placePrizes.Count * 2; i++)
        {
            // сбрасываем информацию о показе
            settings.Profile.CrossSessionData.LeagueFinalStatsShownEventId = 0;
            // генерируем статистику на заданное в цикле место
            gameEventManager.NextLeagueLeaderboardStatsRank                 = i;
            // Every iteration uses the bronze group so that only rank and promotion differ between
            // iterations.
            gameEventManager.NextEventLeague                                = LeaderboardEventLeague.BRONZE;
            // если место 1, то сменим лигу на лучшую
            if (i == 1)
            {
                // Only rank 1 carries a promotion to silver, which sets NextEventLeague on the
                // stats.
                gameEventManager.NextLeagueLeaderboardStatsLeagueUpdate     = LeaderboardEventLeague.SILVER;
            }
            else
            {
                // Null leaves NextEventLeague unset on the stats, so the promotion label is
                // expected hidden.
                gameEventManager.NextLeagueLeaderboardStatsLeagueUpdate     = null;
            }
            // Re-arms the one-shot generation so each iteration gets fresh stats built for its
            // rank.
            gameEventManager.GenerateOfflineData                            = true;
            // The reload builds the stats and stores them in
            // Settings.Profile.LeagueLeaderboardStats, which the checks below read.
            gameEventManager.ForceReloadEventsForCurrentCar();

            // зайдем в "События"
            yield return LoadScene(SceneName.Lobby);

            // для Rank=0 показ не должен появляться
            if (settings.Profile.LeagueLeaderboardStats.WonSomething())
            {
                // должно всплыть окно
                yield return WaitScreenAppeared<WeeklyEventsPrizesController>();
                // проверяем заголовок окна
                // Невозможно проверить имя события, так как оно мутирует на сервере version="V2.41"
                string expectingTitle  = "labelWEFinishedTitle".Localize(settings.Profile.LeagueLeaderboardStats.EventLocalizedName.ParseServerLocalization());
                // Expected header is the finished-title string formatted with the parsed event
                // name that CreateLeagueLeaderboardStats sets.
                yield return AssertLabel("View-WeeklyEventsPrizes/Label-Header", expectingTitle);
                // проверим номер на плашке
                yield return AssertLabel("View-WeeklyEventsPrizes/FinalStats/Top/Label-Top", settings.Profile.LeagueLeaderboardStats.Rank.ToString());
                // проверим доступность поздравления
                if (settings.Profile.LeagueLeaderboardStats.__isset.nextEventLeague)
                {
                    // The nextEventLeague isset flag is true only for the rank-1 iteration, where
                    // a promotion was passed in.
                    yield return WaitFor(new UITest.ObjectAppeared("View-WeeklyEventsPrizes/FinalStats/Label-LeaguePromotion"));
                }
                else
                {
                    // Without a promotion the label must be absent or hidden.
                    yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/FinalStats/Label-LeaguePromotion"));
                }
            
                int prizesCount = GameObject.Find("View-WeeklyEventsPrizes/Rewards/Prizes").transform.childCount;
                // Claim closes the prize popup, and the lobby wait at the end of the loop follows.
                yield return Press("View-WeeklyEventsPrizes/FinalStats/Button-Claim");
            }
            else
            {
                // если призов и поздравлений нет, то просто поздравление показывается в тикере
                // тикер после экрана лобби
                yield return WaitFor(new UITest.ObjectAppeared<Ticker>());
                // Ticker path for stats where WonSomething is false; the text uses the same parsed
                // event name as the popup title.
                yield return AssertLabel("Ticker/BG-Ticker/Text", "labelStWeeklyFinishedTik".Localize(settings.Profile.LeagueLeaderboardStats.EventLocalizedName.ParseServerLocalization()));
                // Waiting for the ticker to leave keeps it from overlapping the next iteration.
                yield return WaitFor(new UITest.ObjectDisappeared<Ticker>());
            }
            // Both branches end on the lobby, so the next iteration starts from the same screen.
            yield return WaitScreenAppeared<LobbyScreen>();
        }
    }

    /// <summary>
    /// Проверяем экран таблицы лидеров.
    /// </summary>
    [UITest]
    public IEnumerable CheckLeagueLeaderboardScreen()
    {
        settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.LEAGUE_LEADERBOARD;

        // сгенерируем событие лиги и его состояние
        gameEventManager.GenerateLeagueLeaderboardEvent = true;
        // An event with no final stats, so no prize popup blocks navigation.
        gameEventManager.GenerateLeagueLeaderboardStats = false;
        // A rank above zero makes InitPrepareResponse attach a player entry with this rank to the
        // league event's prepare response.
        gameEventManager.NextPrepareRank = 1;
        // The plain load is used instead of the forced one; generation still runs because
        // GenerateOfflineData starts true.
        gameEventManager.LoadEventsForCurrentCar();

        // зайдем в "События"
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();
        yield return Press("NavigationButtons/Button-3");
        yield return Press("EventTile-" + EventType.LEAGUE_LEADERBOARD);
        yield return WaitScreenAppeared<EventBriefingLeagueLeaderboardController>();
        // The leaderboard is opened from the position block of the briefing.
        yield return Press("BlockMiddle/Normal/Stats/Position/Button-ShortTermLeaderboard");
        yield return WaitScreenAppeared<WeeklyEventsLeaderboardController>();
        yield return PressBack();
        yield return WaitScreenAppeared<EventBriefingLeagueLeaderboardController>();
        yield return PressBack();
        // Three steps back through the screen stack: leaderboard, briefing, then lobby.
        yield return WaitScreenAppeared<LobbyScreen>();
    }

    /// <summary>
    /// Проверяем окно призов.
    /// </summary>
    [UITest]
    public IEnumerable CheckLeagueLeaderboardHintPrizesPopup()
    {
         settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.LEAGUE_LEADERBOARD;

        // сгенерируем событие лиги и его состояние
        gameEventManager.GenerateLeagueLeaderboardEvent = true;
        gameEventManager.GenerateLeagueLeaderboardStats = false;
        gameEventManager.NextPrepareRank                = 1;
        // Same setup as CheckLeagueLeaderboardScreen, so the league event exists with a player
        // rank of 1.
        gameEventManager.LoadEventsForCurrentCar();

        // зайдем в "События"
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();
        yield return Press("NavigationButtons/Button-3");
        yield return Press("EventTile-" + EventType.LEAGUE_LEADERBOARD);
        yield return WaitScreenAppeared<EventBriefingLeagueLeaderboardController>();
        yield return Press("BlockMiddle/Normal/Stats/Position/Button-ShortTermLeaderboard");
        yield return WaitScreenAppeared<WeeklyEventsLeaderboardController>();
        // The prizes button in the leaderboard header opens the prize hint popup.
        yield return Press("View-WeeklyEventsLeaderboard/Header1/ButtonPrizes");
        yield return WaitScreenAppeared<WeeklyEventsPrizesController>();

        // сверяем содержимое
        var eventData = (GameLeagueLeaderboardEventModel)gameEventManager.GameEventsList.GetGameEventData(EventType.LEAGUE_LEADERBOARD);
        // The group number is wrapped in a color tag closed by "[-]"; for group 1 this gives the
        // league name, a space, then "[FFB717]1[-]".
        string leagueString = eventData.LeagueName + " [FFB717]" + eventData.LeagueGroupNumber + "[-]";
        yield return AssertLabel("View-WeeklyEventsPrizes/HintStats/Label-League", leagueString);

        // листаем окна
        yield return AssertLabel("View-WeeklyEventsPrizes/HintStats/Top/Label-Top", eventData.PlacePrizes[0].Place.ToString("0"));
        // Rules text by league: bronze takes Rules2, silver takes Rules1 and any other league
        // takes Rules3.
        string rulesExpect = eventData.League == LeaderboardEventLeague.BRONZE ? "labelStWeeklyRules2".Localize() : eventData.League == LeaderboardEventLeague.SILVER ? "labelStWeeklyRules1".Localize() : "labelStWeeklyRules3".Localize();
        yield return AssertLabel("View-WeeklyEventsPrizes/HintStats/Label-Rules", rulesExpect);

        // проверяем призы отображаются тоже
        int prizesCount = GameObject.Find("View-WeeklyEventsPrizes/Rewards/Prizes").transform.childCount;

        // проверим отображение плашек
        Transform rangesParentTransform = GameObject.Find("View-WeeklyEventsPrizes/HintStats/Sprite-Footer").transform;
        int rangesCount                 = rangesParentTransform.childCount;
        // The footer is expected to have at least three children, one per page; on the first page
        // only child 0 shows its selection sprite.
        yield return WaitFor(new UITest.ObjectAppeared("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(0).name + "/Sprite-Selection"));
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(1).name + "/Sprite-Selection"));
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(2).name + "/Sprite-Selection"));

        // проверим отображение стрелок
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Button-SwitchLeft"));
        yield return WaitFor(new UITest.ObjectAppeared   ("View-WeeklyEventsPrizes/HintStats/Button-SwitchRight"));

        // переходим в серебро
        yield return Press("View-WeeklyEventsPrizes/HintStats/Button-SwitchRight");
        // After one step right, the second prize entry's place is shown.
        yield return AssertLabel("View-WeeklyEventsPrizes/HintStats/Top/Label-Top", eventData.PlacePrizes[1].Place.ToString("0"));
        // проверим отображение стрелок
        yield return WaitFor(new UITest.ObjectAppeared   ("View-WeeklyEventsPrizes/HintStats/Button-SwitchLeft"));
        // Middle page: both arrows are visible.
        yield return WaitFor(new UITest.ObjectAppeared   ("View-WeeklyEventsPrizes/HintStats/Button-SwitchRight"));
        // проверим отображение плашек
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(0).name + "/Sprite-Selection"));
        // Selection moves to footer child 1.
        yield return WaitFor(new UITest.ObjectAppeared   ("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(1).name + "/Sprite-Selection"));
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(2).name + "/Sprite-Selection"));

        // переходим в золото
        yield return Press("View-WeeklyEventsPrizes/HintStats/Button-SwitchRight");
        // After the second step, the third entry's place is shown.
        yield return AssertLabel("View-WeeklyEventsPrizes/HintStats/Top/Label-Top", eventData.PlacePrizes[2].Place.ToString("0"));
        // проверим отображение стрелок
        yield return WaitFor(new UITest.ObjectAppeared   ("View-WeeklyEventsPrizes/HintStats/Button-SwitchLeft"));
        // Last page: the right arrow is hidden.
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Button-SwitchRight"));
        // проверим отображение плашек
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(0).name + "/Sprite-Selection"));
        yield return WaitFor(new UITest.ObjectDisappeared("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(1).name + "/Sprite-Selection"));
        // Selection moves to footer child 2.
        yield return WaitFor(new UITest.ObjectAppeared   ("View-WeeklyEventsPrizes/HintStats/Sprite-Footer/" + rangesParentTransform.GetChild(2).name + "/Sprite-Selection"));

        // Four screens deep, so backing out takes three steps to reach the lobby.
        yield return PressBack();
        yield return WaitScreenAppeared<WeeklyEventsLeaderboardController>();
        yield return PressBack();
        yield return WaitScreenAppeared<EventBriefingLeagueLeaderboardController>();
        yield return PressBack();
        yield return WaitScreenAppeared<LobbyScreen>();
    }

    /// <summary>
    /// Offline event source whose public fields script the next generation: the league group,
    /// whether to add a league event, the final stats, and the rank in prepare responses.
    /// </summary>
    public class WeeklyEventsOfflineGameEventManager : OfflineGameEventManager
    {
        /// <summary>
        /// Сгенерировать ли событие?
        /// </summary>
        public bool GenerateLeagueLeaderboardEvent  = true;

        /// <summary>
        /// These three values feed CreateLEG, so the event's group and the stats' group always
        /// match.
        /// </summary>
        public LeaderboardEventLeague NextEventLeague       = LeaderboardEventLeague.BRONZE;
        public CountryGroup NextCountryGroup                = CountryGroup.A;
        public int NextGroupNumber                          = 1;

        /// <summary>
        /// Defaults to false, so stats are only built when a test asks for them.
        /// </summary>
        public bool GenerateLeagueLeaderboardStats;
        /// <summary>
        /// Passed to CreateLeagueLeaderboardStats and decides whether a special prize is set.
        /// </summary>
        public int NextLeagueLeaderboardStatsRank = 1;
        /// <summary>
        /// If this is null when stats are built, a table is created and kept for later loads.
        /// </summary>
        public List<PlacePrize> NextLeagueLeaderboardStatsPlacePrizes;
        /// <summary>
        /// Null means no promotion.
        /// </summary>
        public LeaderboardEventLeague? NextLeagueLeaderboardStatsLeagueUpdate;

        /// <summary>
        /// Zero leaves the base prepare response unchanged.
        /// </summary>
        public int NextPrepareRank;

        /// <summary>
        /// One-shot switch: true makes the next LoadEvents regenerate, then LoadEvents sets it back
        /// to false.
        /// </summary>
        public bool GenerateOfflineData = true;

        protected override void LoadEvents(System.Action callback)
        {
            // Events are attached to the profile's current car.
            PlayerCar playerCar = Settings.Profile.PlayerCars.CurrentCar;

            // When not regenerating, the car keeps its existing events.
            if (!GenerateOfflineData)
            {
                // A missing list is replaced by an empty one, and the sync version is reset only
                // in that case.
                if (null == playerCar.Events)
                {
                    playerCar.Events = new List<GameEvent>();
                    playerCar.ChallengeEventSyncVersion = 0;
                }

                // Sync is fired and the callback is run before the early return, just as at the
                // end of the generating path.
                EventDispatcher.FireOnGameEventsSync(playerCar);
                callback.Fire();
                return;
            }

            // Cleared first, so later loads reuse this data until a test re-arms the flag. The
            // next line builds the stock offline events and drops any league leaderboard event, so
            // at most one, built below from the Next* fields, is present.
            GenerateOfflineData = false;

            // создадим события и уберем призовое событие
            var events = offlineModeManager.CreateEvents().Where(ge => ge.Type != EventType.LEAGUE_LEADERBOARD).ToList();

            // добавляем новое событие лиги
            if (GenerateLeagueLeaderboardEvent)
            {
                // Built from a generated thrift event, then given a group from the current Next*
                // fields.
                var evLeague                = new GameEvent(offlineModeManager.CreateThriftEvent(EventType.LEAGUE_LEADERBOARD));
                evLeague.LeagueLeaderboardGroup = CreateLEG();
                events.Add(evLeague);
            }

            playerCar.Events                = events;
            // The sync version is raised after the new list is assigned and before the sync fires.
            playerCar.ChallengeEventSyncVersion++;
            EventDispatcher.FireOnGameEventsSync(playerCar);

            if (GenerateLeagueLeaderboardStats)
            {
                if (null == NextLeagueLeaderboardStatsPlacePrizes)
                {
                    // Created lazily once; tests that pass their own list keep that one.
                    NextLeagueLeaderboardStatsPlacePrizes = offlineModeManager.CreatePlacePrizes();
                }

                var leagueLeaderboardStats = CreateLeagueLeaderboardStats(NextLeagueLeaderboardStatsRank, NextLeagueLeaderboardStatsPlacePrizes, NextLeagueLeaderboardStatsLeagueUpdate);
                // Stored in the profile; the tests read Settings.Profile.LeagueLeaderboardStats
                // for rank, name and promotion checks.
                Settings.Profile.LeagueLeaderboardStats = leagueLeaderboardStats;

                var dispatcher = DependencyInjector.Resolve<ApplicationEventDispatcher>();
                var details = new ChallengeEventSyncDetails() { LeagueLeaderboardStats = leagueLeaderboardStats };
                // A second sync goes through ApplicationEventDispatcher, with details that carry
                // the stats.
                dispatcher.FireOnGameEventsSync(playerCar, details);
            }

            // Runs once at the end of the generating path.
            callback.Fire();
        }

        /// <summary>
        /// Returns a new group each call from the current NextEventLeague, NextCountryGroup and
        /// NextGroupNumber.
        /// </summary>
        public LeaderboardEventGroup CreateLEG()
        {
            return new LeaderboardEventGroup { 
                League          = NextEventLeague,
                CountryGroup    = NextCountryGroup,
                GroupNumber     = NextGroupNumber
            };
        }

        /// <summary>
        /// Builds final-week stats for the given rank over the given prize table, with an optional
        /// promoted league.
        /// </summary>
        public LeagueLeaderboardStats CreateLeagueLeaderboardStats(int rank, List<PlacePrize> placePrizes, LeaderboardEventLeague? nextLeague = null)
        {
            var result      = new LeagueLeaderboardStats();
            // Each set of stats takes its event id from offlineModeManager.NextId.
            result.EventId  = offlineModeManager.NextId;
            result.Rank     = rank;
            result.PlacePrizes = placePrizes;
            
            // Ranks within the table get the prize at index rank-1: with 3 entries, rank 2 gets
            // entry 1 and rank 4 gets null.
            result.SpecialPrize = rank <= placePrizes.Count ? placePrizes[rank - 1].Prize : null;

            // The test's expected titles parse this value with ParseServerLocalization.
            result.EventLocalizedName   = new Variant() { Value_string = ",testsWELocalizedName" };
            // Uses the same Next* group as the generated event.
            result.LeaderboardEventGroup = CreateLEG();

            if (nextLeague.HasValue)
            {
                // Assigned only when a value is given, so the nextEventLeague isset flag that the
                // popup test checks stays false otherwise.
                result.NextEventLeague  = nextLeague.Value;
            }
            
            return result;
        }

        protected override void InitPrepareResponse(GameEvent gameEvent)
        {
            // The base response is built first; only the player entry is replaced afterwards.
            base.InitPrepareResponse(gameEvent);
            if (gameEvent.Type == EventType.LEAGUE_LEADERBOARD && NextPrepareRank > 0)
            {
                // Only league leaderboard events with a positive NextPrepareRank get this entry;
                // any entry the base set is overwritten.
                gameEvent.RacePrepareResponse.PlayerLeaderboardEntry = new LeaderboardEntry() { Rank = NextPrepareRank };
            }
        }
    }
}
