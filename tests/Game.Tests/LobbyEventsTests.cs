/*
 * Checks the lobby's event screens in two ways. LobbyEventsTests builds each view on bare
 * GameObjects and writes its private serialized fields through reflection with Set, Child and
 * Field. It sets up the injector's settings and event manager with Events or Managers, then calls
 * the view's Init or ApplyAwards, or runs one engine frame, and reads back label texts and which
 * objects are active. LobbyEventsSceneTests loads the Lobby scene and drives it by invoking button
 * handlers with Tap or Press while advancing EngineLoop by set times. It then checks the active
 * screen, the tiles and the profile state. Each test of the first class resets EngineLoop,
 * directly or through Events or Managers, before it builds anything.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

/// <summary>
/// Unit tests that build each view's object tree by hand and wire it into the view, so no scene or
/// prefab is loaded.
/// </summary>
public class LobbyEventsTests
{
    /// <summary>
    /// Writes a private instance field through reflection. GetType().GetField with NonPublic finds
    /// only fields declared on the runtime type itself, not private fields of a base class, which
    /// is why the holiday test reaches EventBriefingBase's fields through
    /// typeof(EventBriefingBase). A misspelled field name makes GetField return null, and the test
    /// then fails with a NullReferenceException.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Creates an empty GameObject under parent. Its name is what later transform.Find and
    /// GameObject.Find lookups match, such as "Sprite-Selection" in Selected.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// Same as Child, but adds and returns a component of type T on the new object, so the caller
    /// gets the widget it wires into a view.
    /// </summary>
    static T Child<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// Builds the finished weekly briefing with its position label, the InTop and NotInTop objects
    /// and a prizes parent. It hands the first three back through out parameters so the test can
    /// read what Init did to them.
    /// </summary>
    static WeeklyEventBriefingFinishedSubview FinishedSubview(out UILabel position, out GameObject inTop, out GameObject notInTop)
    {
        var root = new GameObject("Finished");
        var view = root.AddComponent<WeeklyEventBriefingFinishedSubview>();
        position = Child<UILabel>(root, "Label-Position");
        inTop = Child(root, "InTop");
        notInTop = Child(root, "NotInTop");
        Set(view, "positionLabel", position);
        Set(view, "inTopGO", inTop);
        Set(view, "notInTopGO", notInTop);
        Set(view, "prizesParent", Child(root, "Prizes").transform);
        return view;
    }

    // The store manager is abstract: the game puts its offline stand-in in its place, as here.
    static GameEventManager Events()
    {
        // The engine loop and the injector cache are cleared first, so the GameEventManager
        // resolved here is built fresh and not taken from an earlier test. The purchase manager is
        // replaced before that resolve.
        EngineLoop.Reset();
        DependencyInjector.ClearCache();
        DependencyInjector.ReplaceComponent<InAppPurchaseManager>(new OfflineInAppPurchaseManager());
        return DependencyInjector.Resolve<GameEventManager>();
    }

    // The settings as the game loads them, wrapped as the offline mode does, a profile whose current
    // car holds the event with its race prepare, and the event list filled.
    static GameEventManager Managers(Event thriftEvent = null, RacePrepareResponse prepare = null)
    {
        EngineLoop.Reset();
        DependencyInjector.ClearCache();
        DependencyInjector.ReplaceComponent<InAppPurchaseManager>(new OfflineInAppPurchaseManager());
        // The loaded settings are resolved, wrapped in OfflineSettings, and the wrapper is
        // registered in their place. Later Resolve<EVTELIX.Settings>() calls, such as the ladder
        // test's profile lookup, then return the wrapper that carries the profile built below.
        var loaded = DependencyInjector.Resolve<EVTELIX.Settings>();
        var settings = new OfflineSettings(loaded);
        DependencyInjector.ReplaceComponent<EVTELIX.Settings>(settings);
        // Car 1 is the stock car that the player car below (CarId = 1) and every rival car from
        // Rivals (CarId = 1) refer to.
        settings.Cars.AddCar(new EVTELIX.Cars.Car(new Car { Id = 1, Model = "Model1", AssetName = "model1", Customizations = new Customizations() }));
        // The profile is given the player car and made its current car, which is the car whose
        // events the manager reads.
        settings.Profile = new EVTELIX.Profile(settings, 1);
        var playerCar = new EVTELIX.PlayerCars.PlayerCar(settings.Cars, new PlayerCar { Id = 10, CarId = 1 });
        settings.Profile.PlayerCars.Add(playerCar);
        settings.Profile.PlayerCars.CurrentCar = playerCar;
        if (thriftEvent != null)
        {
            // The event reaches the car through the same sync details the server would send.
            // FindEventByType then returns the car's own event object, whose name and race prepare
            // are filled in for the briefing. For a HOLIDAY event the name becomes "HOLIDAY
            // event", which the holiday test asserts.
            playerCar.Update(new ChallengeEventSyncDetails { AllEvents = new List<Event> { thriftEvent } });
            var gameEvent = playerCar.FindEventByType(thriftEvent.Type);
            gameEvent.Name = thriftEvent.Type + " event";
            gameEvent.RacePrepareResponse = prepare;
        }
        // The event list is refilled only after the profile and its events are in place, so it
        // sees the current car's event.
        var gameEventManager = DependencyInjector.Resolve<GameEventManager>();
        gameEventManager.GameEventsList.RefillEvents(gameEventManager);
        return gameEventManager;
    }

    // A race prepare against each rival in turn over a quarter mile, those before the current race
    // already beaten; the signed race cache pays each race's funds.
    static RacePrepareResponse Rivals(int race, int funds, params string[] rivals)
    {
        // Builds one opponent game and one award per rival, in the order given.
        var games = new List<ShortOpponentGame>();
        var awards = new List<RaceCacheCostAndAward>();
        foreach (string rival in rivals)
        {
            games.Add(new ShortOpponentGame
            {
                Opponent = new Opponent { Name = rival, TeamName = rival + " team" },
                OpponentCar = new ShortOpponentCar { CarId = 1 },
                Distance = Distance.DISTANCE_1_4,
                Used = games.Count < race,
                Win = true,
            });
            awards.Add(new RaceCacheCostAndAward { FundsAward = funds });
        }
        // The race cache is serialized with Thrift's compact protocol into a memory stream.
        // TStreamTransport gets no input stream and the stream as its output. The bytes become the
        // signed cache the game reads each race's FundsAward from.
        var cache = new MemoryStream();
        new RaceCache { RaceAwards = awards }.Write(new TCompactProtocol(new TStreamTransport(null, cache)));
        return new RacePrepareResponse
        {
            ShortOpponentGames = new ShortOpponentGames { TimeCreated = 1, Games = games },
            RaceCacheSigned = new RaceCacheSigned { RaceCache = cache.ToArray() },
        };
    }

    /// <summary>
    /// Creates a child named after the field, adds a T to it, stores it in the controller's private
    /// field of that name, and returns it so the test can assert on it.
    /// </summary>
    static T Field<T>(GameObject screen, object controller, string field) where T : Component
    {
        var component = Child<T>(screen, field);
        Set(controller, field, component);
        return component;
    }

    [Fact]
    public void HolidayBriefingIsFilledFromTheCarsHolidayEvent()
    {
        // Race = 1 out of RaceCount = 3 is expected to show as stage "2/3", so the label shows
        // Race plus one over RaceCount. The Rivals call uses race 1 to match this.
        var holiday = new Event { Id = 5, Type = EventType.HOLIDAY, State = EventState.ASSIGNED, RaceCount = 3, Race = 1 };
        Managers(holiday, Rivals(1, 300, "Ann", "Bob", "Cid"));

        var screen = new GameObject("Screen-EventBriefingHoliday");
        screen.AddComponent<UIPanel>();
        var briefing = screen.AddComponent<EventBriefingHolidayController>();
        // loadingGO, contentGO and eventNameLabel are declared on EventBriefingBase, so they are
        // set through that type rather than through Set.
        var baseType = typeof(EventBriefingBase);
        foreach (string go in new[] { "loadingGO", "contentGO" })
        {
            baseType.GetField(go, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(briefing, Child(screen, go));
        }
        var name = Child<UILabel>(screen, "Label-Name");
        baseType.GetField("eventNameLabel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(briefing, name);
        var stage = Field<UILabel>(screen, briefing, "stageLabel");
        var distance = Field<UISprite>(screen, briefing, "distanceSprite");
        // These widgets are wired even though nothing is asserted on them.
        Field<UIWidget>(screen, briefing, "opponentRect");
        var opponentName = Field<UILabel>(screen, briefing, "opponentNameLabel");
        Field<UILabel>(screen, briefing, "opponentTeamLabel");
        Field<UITexture>(screen, briefing, "opponentCarTexture");
        Field<UILabel>(screen, briefing, "cooldownLabel");
        var cooldown = Child(screen, "cooldown");
        Set(briefing, "cooldownGO", cooldown);
        // The shared rewards view is placed under the screen and handed to the briefing, so the
        // race prize the briefing passes on can be checked through the parts map.
        Dictionary<string, Component> rewards;
        var rewardsView = Rewards(out rewards);
        rewardsView.transform.SetParent(screen.transform);
        Set(briefing, "rewardsView", rewardsView);

        // The controller fills its widgets during a frame rather than when it is constructed, so
        // the asserts follow one engine frame.
        EngineLoop.RunFrame();

        Assert.Equal("HOLIDAY event", name.text);
        Assert.Equal(Distance.DISTANCE_1_4.GetSpriteName(), distance.spriteName);
        Assert.Equal("2/3", stage.text);
        Assert.Equal("Bob", opponentName.text);
        Assert.True(Shown(rewards, "racePrize"));
        // 300 is the FundsAward that Rivals wrote into the race cache for the current race.
        Assert.Equal("300", ((UILabel)rewards["racePrize"]).text);
        Assert.False(cooldown.activeSelf);
    }

    /// <summary>
    /// Builds a ladder opponent at the given leaderboard rank, with the player's rank for that
    /// distance. The opponent time is always 11500 ms.
    /// </summary>
    static RatingLadderOpponent LadderRival(string name, int rank, int playerRank)
    {
        return new RatingLadderOpponent
        {
            OpponentLeaderboardEntry = new LeaderboardEntry { Name = name, Rank = rank, TimeInMillis = 11500 },
            PlayerLeaderboardEntry = new LeaderboardEntry { Rank = playerRank },
        };
    }

    [Fact]
    public void RatingLadderListsItsDistancesShortestFirstWithTheLastRacedOnePicked()
    {
        Managers();
        var profile = DependencyInjector.Resolve<EVTELIX.Settings>().Profile;
        // The dictionary lists the half mile before the quarter mile. The asserts expect the rows
        // ordered shortest first: row 0 Near (1/4), row 1 Far (1/2), and row 2 hidden because
        // there are only two distances.
        profile.RatingLadder = new RatingLadder
        {
            Opponents = new Dictionary<Distance, RatingLadderOpponent>
            {
                { Distance.DISTANCE_1_2, LadderRival("Far", 5, 9) },
                { Distance.DISTANCE_1_4, LadderRival("Near", 2, 3) },
            },
            Award = new Prize(),
        };
        // The last raced distance is the half mile, so the briefing is expected to open with that
        // distance, row 1, selected.
        profile.CrossSessionData.LastRatingLadderDistance = Distance.DISTANCE_1_2;

        var screen = new GameObject("View-EventBriefingRatingLadder");
        screen.AddComponent<UIPanel>();
        var briefing = screen.AddComponent<EventBriefingRatingLadderController>();
        // DistanceRow is a nested non-public type, so the rows are built through reflection.
        // Array.CreateInstance makes an array of that exact element type, so the private field can
        // take it.
        var rowType = briefing.GetType().GetNestedType("DistanceRow", BindingFlags.NonPublic);
        var rows = System.Array.CreateInstance(rowType, 3);
        var names = new UILabel[3];
        var playerPlaces = new UILabel[3];
        var selected = new GameObject[3];
        var containers = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each row is filled as an object and only then stored in the array. This works
            // whether DistanceRow is a class or a struct: for a struct the boxed copy receives all
            // field values before SetValue copies it into the array.
            object row = System.Activator.CreateInstance(rowType);
            containers[i] = Child(screen, "Row" + i);
            selected[i] = Child(containers[i], "Selected");
            names[i] = Child<UILabel>(containers[i], "Name");
            playerPlaces[i] = Child<UILabel>(containers[i], "PlayerPosition");
            var values = new Dictionary<string, object>
            {
                { "container", containers[i] }, { "distanceSprite", Child<UISprite>(containers[i], "Distance") },
                { "opponentNameLabel", names[i] }, { "opponentPositionLabel", Child<UILabel>(containers[i], "Position") },
                { "opponentTimeLabel", Child<UILabel>(containers[i], "Time") }, { "playerPositionLabel", playerPlaces[i] },
                { "playerTimeLabel", Child<UILabel>(containers[i], "PlayerTime") }, { "selectedGO", selected[i] },
            };
            foreach (var pair in values)
            {
                // GetField without binding flags finds only public fields, so the row's fields are
                // public.
                rowType.GetField(pair.Key).SetValue(row, pair.Value);
            }
            rows.SetValue(row, i);
        }
        Set(briefing, "distanceRows", rows);
        Set(briefing, "awardParent", Child(screen, "Award").transform);
        Set(briefing, "buttonRace", Child<NoBindingButton>(screen, "Button-Race"));

        EngineLoop.RunFrame();

        Assert.Equal("Near", names[0].text);
        // "3" is the player's rank given for the quarter mile by LadderRival("Near", 2, 3).
        Assert.Equal("3", playerPlaces[0].text);
        Assert.Equal("Far", names[1].text);
        Assert.False(containers[2].activeSelf);
        Assert.Equal(Distance.DISTANCE_1_2, briefing.SelectedDistance);
        Assert.False(selected[0].activeSelf);
        Assert.True(selected[1].activeSelf);

        // Selecting row 0 moves the selection to the quarter mile, and only row 0's Selected
        // object stays active.
        briefing.SelectDistance(0);
        Assert.Equal(Distance.DISTANCE_1_4, briefing.SelectedDistance);
        Assert.True(selected[0].activeSelf);
        Assert.False(selected[1].activeSelf);
    }

    /// <summary>
    /// Turns leaderboard stats with the given rank and one empty prize per listed place into an
    /// event model. It goes through Events(), so it also resets the engine loop and the injector.
    /// </summary>
    static GameShortTermEventModel FinishedEvent(int rank, params int[] places)
    {
        var prizes = new List<PlacePrize>();
        foreach (int place in places)
        {
            prizes.Add(new PlacePrize { Place = place, Prize = new Prize() });
        }
        var stats = new ShortTermLeaderboardStats { EventId = 7, Rank = rank, PlacePrizes = prizes };
        return (GameShortTermEventModel)Events().CreateFakeShortTermLeaderboardEvent(stats);
    }

    [Fact]
    public void FinishedWeeklyBriefingShowsTheFinalPlaceOfTheEvent()
    {
        // Rank 4 with prize places 10 and 3: the rank is within the last prize place, 10, so InTop
        // is shown and NotInTop hidden. The places are given unsorted.
        var model = FinishedEvent(4, 10, 3);
        UILabel position;
        GameObject inTop, notInTop;
        var view = FinishedSubview(out position, out inTop, out notInTop);

        view.Init(model);

        Assert.Equal("4", position.text);
        Assert.True(inTop.activeSelf);
        Assert.False(notInTop.activeSelf);
    }

    [Fact]
    public void FinishedWeeklyBriefingIsOutOfThePrizesPastTheLastPlaceOrWithoutAPlace()
    {
        // Rank 11 with places 3 and 10 is one past the last prize place, so the event is expected
        // to show NotInTop.
        var pastLastPlace = FinishedEvent(11, 3, 10);
        // Resolves the manager from the injector that FinishedEvent just reset. The second event
        // reuses the same prize list with Rank = 0, which is taken as having no place.
        var withoutPlace = (GameShortTermEventModel)DependencyInjector.Resolve<GameEventManager>()
            .CreateFakeShortTermLeaderboardEvent(new ShortTermLeaderboardStats { EventId = 8, Rank = 0, PlacePrizes = pastLastPlace.PlacePrizes });
        UILabel position;
        GameObject inTop, notInTop;
        var view = FinishedSubview(out position, out inTop, out notInTop);

        view.Init(pastLastPlace);
        Assert.Equal("11", position.text);
        Assert.False(inTop.activeSelf);
        Assert.True(notInTop.activeSelf);

        // Init is called again on the same view, so this also checks that a second Init overwrites
        // the first one's label and InTop state.
        view.Init(withoutPlace);
        // A rank of 0 shows the localized "labelNA" text in place of a number.
        Assert.Equal("labelNA".Localize(), position.text);
        Assert.False(inTop.activeSelf);
    }

    /// <summary>
    /// Builds a RewardsView whose field names follow a pattern. Each of the four amount prizes gets
    /// a "&lt;name&gt;GO" object holding a "&lt;name&gt;Label" label. The blueprint and wildcard
    /// prizes get only a GO, and the consumable prize also gets an icon sprite. parts maps each
    /// prize name to its label, or to the GO's transform for prizes without a label, and
    /// "consumablesSprite" to the icon.
    /// </summary>
    static RewardsView Rewards(out Dictionary<string, Component> parts)
    {
        var root = new GameObject("Rewards");
        var view = root.AddComponent<RewardsView>();
        parts = new Dictionary<string, Component>();
        foreach (string name in new[] { "racePrize", "teamPointsPrize", "couponsPrize", "consumablesPrize" })
        {
            var go = Child(root, name);
            Set(view, name + "GO", go);
            var label = Child<UILabel>(go, "Label");
            Set(view, name + "Label", label);
            parts[name] = label;
        }
        foreach (string name in new[] { "blueprintPrize", "wildcardPrize" })
        {
            var go = Child(root, name);
            Set(view, name + "GO", go);
            parts[name] = go.transform;
        }
        var sprite = Child<UISprite>(root, "Sprite-Consumable");
        Set(view, "consumablesPrizeSprite", sprite);
        parts["consumablesSprite"] = sprite;
        return view;
    }

    /// <summary>
    /// Tells whether a prize is visible. For a label it checks the active state of the prize GO the
    /// label sits in, and for any other part its own GameObject.
    /// </summary>
    static bool Shown(Dictionary<string, Component> parts, string name)
    {
        var component = parts[name];
        return (component is UILabel ? component.transform.parent.gameObject : component.gameObject).activeSelf;
    }

    [Fact]
    public void RewardsShowOnlyWhatTheRacePaysAndNothingWithoutAwards()
    {
        EngineLoop.Reset();
        Dictionary<string, Component> parts;
        var view = Rewards(out parts);

        // Only the fields given here are set. Team points, coupons and the wildcard stay at their
        // defaults, and the asserts expect them hidden.
        view.ApplyAwards(new RaceAwardsModel
        {
            RacePrize = 250,
            HaveBlueprintPrize = true,
            RewardConsumables = new Dictionary<Consumable, int> { { Consumable.ENGINE_UPGRADE_KIT, 2 }, { Consumable.TRANSMISSION_UPGRADE_KIT, 0 } },
        });
        Assert.True(Shown(parts, "racePrize"));
        Assert.Equal("250", ((UILabel)parts["racePrize"]).text);
        Assert.True(Shown(parts, "blueprintPrize"));
        Assert.False(Shown(parts, "wildcardPrize"));
        Assert.False(Shown(parts, "teamPointsPrize"));
        Assert.False(Shown(parts, "couponsPrize"));
        // A consumable with no amount does not count: the one left shows its own icon.
        Assert.True(Shown(parts, "consumablesPrize"));
        Assert.Equal("Consumable-" + Consumable.ENGINE_UPGRADE_KIT, ((UISprite)parts["consumablesSprite"]).spriteName);
        Assert.Equal("x2", ((UILabel)parts["consumablesPrize"]).text);

        // Two consumables with non-zero amounts: the icon switches to "Consumable-Random" and the
        // label shows their total, 2 + 3 = 5, as "x5". RacePrize is left at 0 here, and the race
        // prize is expected hidden.
        view.ApplyAwards(new RaceAwardsModel
        {
            RewardConsumables = new Dictionary<Consumable, int> { { Consumable.ENGINE_UPGRADE_KIT, 2 }, { Consumable.TRANSMISSION_UPGRADE_KIT, 3 } },
        });
        Assert.False(Shown(parts, "racePrize"));
        Assert.Equal("Consumable-Random", ((UISprite)parts["consumablesSprite"]).spriteName);
        Assert.Equal("x5", ((UILabel)parts["consumablesPrize"]).text);

        // A null award model hides every prize, including those the previous call had shown.
        view.ApplyAwards(null);
        foreach (string name in new[] { "racePrize", "blueprintPrize", "wildcardPrize", "teamPointsPrize", "couponsPrize", "consumablesPrize" })
        {
            Assert.False(Shown(parts, name));
        }
    }

    [Fact]
    public void RestrictionsShowOnlyThoseThatApplyWithWhetherTheCarPasses()
    {
        EngineLoop.Reset();
        var root = new GameObject("Restricted");
        var view = root.AddComponent<WeeklyEventBriefingRestrictionsSubview>();
        // For each restriction name it keeps the row's objects in this order: container, passed
        // marker, non-passed marker, label GameObject. The asserts below index into that array.
        var rows = new Dictionary<string, GameObject[]>();
        foreach (string name in new[] { "classRestriction", "brandRestriction", "tuningAtelierRestriction", "modelRestriction",
            "potentialRankRestriction", "powerRestriction", "engineRestriction", "weightRestriction" })
        {
            var container = Child(root, name);
            var passed = Child(container, "Passed");
            var nonPassed = Child(container, "NonPassed");
            var label = Child<UILabel>(container, "Label");
            // The view already holds a value in each restriction field. The test reads it, fills
            // its public fields, and writes it back, which also keeps the change if the row type
            // is a struct.
            var row = view.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            object value = row.GetValue(view);
            foreach (var pair in new Dictionary<string, object> { { "container", container }, { "label", label }, { "passedGO", passed }, { "nonPassedGO", nonPassed } })
            {
                value.GetType().GetField(pair.Key).SetValue(value, pair.Value);
            }
            row.SetValue(view, value);
            rows[name] = new[] { container, passed, nonPassed, label.gameObject };
        }
        var classSprites = new[] { Child<UISprite>(root, "Class1"), Child<UISprite>(root, "Class2") };
        Set(view, "classSprites", classSprites);

        // Only the brand and class restrictions are set. The brand fails (CarBrandPassed = false)
        // and shows its raw restriction string. The other rows, such as weight and model, are
        // expected to stay hidden.
        var restrictions = new EventRestrictions
        {
            CarBrandRestricted = true,
            CarBrandPassed = false,
            CarBrandRestriction = "brand_3",
            CarClassRestricted = true,
            CarClassesRequired = new[] { new CarClassTier { CarClass = CarClass.COMPACT_SPORTS, Tier = Tier.STREET } },
        };
        view.Init(restrictions);

        Assert.True(rows["brandRestriction"][0].activeSelf);
        Assert.False(rows["brandRestriction"][1].activeSelf);
        // For a failed restriction the non-passed marker is active and the passed marker is not.
        Assert.True(rows["brandRestriction"][2].activeSelf);
        Assert.Equal("brand_3", rows["brandRestriction"][3].GetComponent<UILabel>().text);
        Assert.True(rows["classRestriction"][0].activeSelf);
        // The class row is set up without a passed flag; the test expects its passed marker to be
        // shown.
        Assert.True(rows["classRestriction"][1].activeSelf);
        Assert.False(rows["weightRestriction"][0].activeSelf);
        Assert.False(rows["modelRestriction"][0].activeSelf);
        // One class icon for the one class required; the other sprite is hidden.
        Assert.True(classSprites[0].gameObject.activeSelf);
        Assert.Equal(restrictions.CarClassesRequired[0].GetIconName(), classSprites[0].spriteName);
        Assert.False(classSprites[1].gameObject.activeSelf);
    }

    /// <summary>
    /// Builds the prizes popup with five labels and five objects wired by name. parts keeps each of
    /// them, the GOs as transforms. The ranges parent starts with a single "Range" child that holds
    /// a "Sprite-Selection" object.
    /// </summary>
    static WeeklyEventsPrizesController PrizesPopup(out Dictionary<string, Component> parts)
    {
        var root = new GameObject("View-WeeklyEventsPrizes");
        var popup = root.AddComponent<WeeklyEventsPrizesController>();
        parts = new Dictionary<string, Component>();
        foreach (string name in new[] { "headerLabel", "finalTopLabel", "hintTopLabel", "leagueLabel", "rulesLabel" })
        {
            parts[name] = Child<UILabel>(root, name);
            Set(popup, name, parts[name]);
        }
        foreach (string name in new[] { "finalStatsGO", "leaguePromotionGO", "hintStatsGO", "switchLeftButton", "switchRightButton" })
        {
            parts[name] = Child(root, name).transform;
            Set(popup, name, parts[name].gameObject);
        }
        var ranges = Child(root, "Sprite-Footer");
        // This one Range is the only range present before InitHint. After InitHint with three
        // prizes the test expects three range children, each with a Sprite-Selection that Selected
        // can find.
        Child(Child(ranges, "Range"), "Sprite-Selection");
        parts["ranges"] = ranges.transform;
        Set(popup, "rangesParent", ranges.transform);
        Set(popup, "prizesParent", Child(root, "Prizes").transform);
        return popup;
    }

    /// <summary>
    /// Tells whether the range at the given child index shows its selection sprite. It relies on
    /// the child named "Sprite-Selection" under each range.
    /// </summary>
    static bool Selected(Dictionary<string, Component> parts, int range)
    {
        return parts["ranges"].transform.GetChild(range).Find("Sprite-Selection").gameObject.activeSelf;
    }

    [Fact]
    public void PrizesHintPagesThroughThePrizePlacesFromTheBest()
    {
        EngineLoop.Reset();
        Dictionary<string, Component> parts;
        var popup = PrizesPopup(out parts);
        // The places are given out of order (10, 1, 3). The popup is expected to page them from
        // the best: 1, then 3, then 10.
        var prizes = new List<PlacePrize>
        {
            new PlacePrize { Place = 10, Prize = new Prize() },
            new PlacePrize { Place = 1, Prize = new Prize() },
            new PlacePrize { Place = 3, Prize = new Prize() },
        };

        popup.InitHint(prizes);
        var top = (UILabel)parts["hintTopLabel"];
        Assert.Equal(3, parts["ranges"].transform.childCount);
        Assert.Equal("1", top.text);
        Assert.True(Selected(parts, 0));
        Assert.False(Selected(parts, 1));
        // On the first page the left switch is hidden and the right one shown. Without a league
        // the league label is hidden.
        Assert.False(parts["switchLeftButton"].gameObject.activeSelf);
        Assert.True(parts["switchRightButton"].gameObject.activeSelf);
        Assert.False(parts["leagueLabel"].gameObject.activeSelf);

        popup.OnSwitchRightPressed();
        Assert.Equal("3", top.text);
        Assert.True(Selected(parts, 1));
        Assert.True(parts["switchLeftButton"].gameObject.activeSelf);

        // Two presses from the second page: the first reaches the last page (10), and the second,
        // past the end, is expected to leave it there with the right switch hidden.
        popup.OnSwitchRightPressed();
        popup.OnSwitchRightPressed();
        Assert.Equal("10", top.text);
        Assert.True(Selected(parts, 2));
        Assert.False(parts["switchRightButton"].gameObject.activeSelf);
    }

    [Fact]
    public void PrizesHintNamesTheLeagueGroupAndRulesOfEachLeague()
    {
        EngineLoop.Reset();
        Dictionary<string, Component> parts;
        var popup = PrizesPopup(out parts);
        var prizes = new List<PlacePrize> { new PlacePrize { Place = 5, Prize = new Prize() } };
        var league = (UILabel)parts["leagueLabel"];
        var rules = (UILabel)parts["rulesLabel"];
        // The league label starts with the localized country group, league and weekly-league
        // words, separated by spaces.
        string name = CountryGroup.A.Localize() + " " + LeaderboardEventLeague.BRONZE.Localize() + " " + "labelStWeeklyLeague".Localize();

        popup.InitHint(new LeaderboardEventGroup { League = LeaderboardEventLeague.BRONZE, CountryGroup = CountryGroup.A, GroupNumber = 3 }, prizes);
        // The group part follows inside NGUI colour markup: "[FFB717]" opens the colour and "[-]"
        // ends it. Bronze group 3 gives the localized group word followed by "3". Bronze takes the
        // second rules text.
        Assert.Equal(name + " [FFB717]" + "labelStWeeklyGroup".Localize() + 3 + "[-]", league.text);
        Assert.Equal("labelStWeeklyRules2".Localize(), rules.text);

        // Gold has one group: its label carries no number. Silver has the first rules.
        popup.InitHint(new LeaderboardEventGroup { League = LeaderboardEventLeague.GOLD, CountryGroup = CountryGroup.A, GroupNumber = 1 }, prizes);
        Assert.EndsWith(" [FFB717]" + "labelStWeeklyGroupGold".Localize() + "[-]", league.text);
        Assert.Equal("labelStWeeklyRules3".Localize(), rules.text);
        // Silver is given no GroupNumber, and the coloured part is expected to be empty, so
        // nothing stands between " [FFB717]" and "[-]".
        popup.InitHint(new LeaderboardEventGroup { League = LeaderboardEventLeague.SILVER, CountryGroup = CountryGroup.A }, prizes);
        Assert.EndsWith(" [FFB717][-]", league.text);
        Assert.Equal("labelStWeeklyRules1".Localize(), rules.text);
    }
}

// The Lobby scene played on its own, in the offline mode, as a person taps it.
public class LobbyEventsSceneTests : OfflineSceneTest
{
    /// <summary>
    /// Loads the Lobby scene and runs one second of the engine loop so its screens start, then
    /// returns the injector's UIManager.
    /// </summary>
    static UIManager LoadLobby()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lobby");
        EngineLoop.Run(1f);
        return DependencyInjector.Resolve<UIManager>();
    }

    /// <summary>
    /// Finds an active object by name or path and invokes its Unity UI button's onClick directly,
    /// without pointer events. Half a second of the loop then lets the resulting transition run.
    /// GameObject.Find sees only active objects, and a missing object fails with a
    /// NullReferenceException.
    /// </summary>
    static void Tap(string path)
    {
        GameObject.Find(path).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        EngineLoop.Run(0.5f);
    }

    // Each navigation button scrolls to its page; the last, the live race page, holds a tile for each
    // event kind of the offline mode that the career page leaves out.
    [Fact]
    public void EachNavigationButtonGoesToItsPageAndTheLiveRacePageHoldsTheOtherEvents()
    {
        LoadLobby();
        var snap = Object.FindObjectOfType<ScrollSnapRect>();
        // Pages are taken from the live race page down to the garage, so each tap scrolls to a
        // page other than the current one. The LobbyPage values are page indexes that the snap's
        // CurrentPage is compared with.
        for (int page = LobbyPage.LiveRace; page >= LobbyPage.Garage; page--)
        {
            Tap("NavigationButtons/Button-" + page);
            Assert.Equal(page, snap.CurrentPage);
        }

        var kinds = new HashSet<EventType>();
        foreach (var tile in GameObject.Find("LobbyPage-LiveRace").GetComponentsInChildren<EventTile>())
        {
            kinds.Add(tile.EventType);
        }
        // A career tile must not repeat an event kind already seen among the live race tiles or
        // among earlier career tiles.
        foreach (var tile in GameObject.Find("LobbyPage-Career").GetComponentsInChildren<EventTile>())
        {
            Assert.DoesNotContain(tile.EventType, kinds);
            kinds.Add(tile.EventType);
        }
        // xUnit's Subset takes the superset first: each listed kind must have a tile on one of the
        // two pages, and other kinds may appear as well.
        Assert.Subset(kinds, new HashSet<EventType> { EventType.REALTIME_BET, EventType.RUMBLE, EventType.CAR_INTRODUCTION, EventType.CAR_SERIES,
            EventType.SEASON, EventType.DRIFT_SEASON, EventType.LEAGUE_LEADERBOARD, EventType.SHORT_TERM_LEADERBOARD, EventType.TRAINING, EventType.HOLIDAY });
        // A second rumble tile exists beside the first, under its own name.
        Assert.NotNull(GameObject.Find("EventTile-RUMBLE2"));
        // The real-time bet's status stands as its prepare: the tile is open with the racers online.
        var bet = GameObject.Find("EventTile-REALTIME_BET").GetComponent<LobbyTile>();
        Assert.False(bet.IsLocked);
        Assert.False(bet.IsLoading);
    }

    // With no pass bought the home page's special offer tile shows the monthly pass, and a tap offers the passes.
    [Fact]
    public void TheHomePagesSpecialOfferShowsTheMonthlyPassAndOffersThePasses()
    {
        var uiManager = LoadLobby();
        // The monthly pass object under the special offer is present only when it is active,
        // because GameObject.Find ignores inactive objects.
        Assert.NotNull(GameObject.Find("SpecialOffer/MonthlyPass"));

        Tap("LobbyPage-Home/Tiles/SpecialOffer");

        Assert.IsType<ProductListPopupScreen>(uiManager.ActiveScreen);
    }

    // The top panel's car name opens the car select; its rank shows the rank's tooltip for a while.
    [Fact]
    public void TheTopPanelsCarNameOpensTheCarSelectAndItsRankTheTooltip()
    {
        var uiManager = LoadLobby();
        var panel = uiManager.TopPanel.transform;
        // The tooltip is found under the top panel by name, so a renamed child breaks this lookup.
        var tooltip = panel.Find("carRankTooltipCanvasGroup").gameObject;

        panel.Find("carRankLabel").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        EngineLoop.Run(0.5f);
        Assert.True(tooltip.activeSelf);
        // Three more seconds are enough for the tooltip to hide again.
        EngineLoop.Run(3f);
        Assert.False(tooltip.activeSelf);

        panel.Find("carNameLabel").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        EngineLoop.Run(0.5f);
        Assert.IsType<CarSelectScreen>(uiManager.ActiveScreen);
    }

    // The top panel, shown with the profile screen, follows each profile update once, and none once it is destroyed.
    [Fact]
    public void TheTopPanelFollowsTheProfileOnceWhileItLives()
    {
        var panel = LoadLobby().TopPanel;
        // The top panel is shown with the profile screen, so the profile tile on the home page is
        // tapped by its full path.
        Tap("UI/Canvas/Screens/Screen-Lobby/ScrollView/Content/LobbyPage-Home/Tiles/Tile-Profile");
        Assert.True(panel.gameObject.activeInHierarchy);
        var dispatcher = DependencyInjector.Resolve<ApplicationEventDispatcher>();
        // OnProfileUpdate is read through reflection as a private field. Its value is the
        // multicast delegate behind the event, or null when no one is subscribed.
        var update = typeof(ApplicationEventDispatcher).GetField("OnProfileUpdate", BindingFlags.Instance | BindingFlags.NonPublic);
        // Counts the handlers whose target is this panel. A null field counts as zero.
        System.Func<int> handlers = () => update.GetValue(dispatcher) == null ? 0
            : System.Linq.Enumerable.Count(((System.Delegate)update.GetValue(dispatcher)).GetInvocationList(), d => d.Target == panel);
        Assert.Equal(1, handlers());

        // Unity's Destroy takes effect at the end of the frame, so one frame runs before the count
        // is checked again.
        Object.Destroy(panel.gameObject);
        EngineLoop.RunFrame();
        Assert.Equal(0, handlers());
    }

    // A model listed beside the classes lets its tier count for the licence alone: the event keeps the classes it
    // gave, and a car of that model in another class is not suitable.
    [Fact]
    public void AModelListedBesideTheClassesLeavesTheClassesTheEventAllows()
    {
        LoadLobby();
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        var current = settings.Profile.PlayerCars.CurrentCar;
        // Picks the first player car of a different class tier than the current car. First throws
        // if the offline profile has no such car.
        var other = System.Linq.Enumerable.First(settings.Profile.PlayerCars, c => !c.CarClassTier.Equals(current.CarClassTier));
        // The event allows only the current car's class tier, but lists the other car's model.
        var restrictions = new EVTELIX.Network.Thrift.Model.EventRestrictions
        {
            CarClassTiers = new Thrift.Collections.THashSet<CarClassTier> { current.CarClassTier },
            CarModels = new List<int> { other.StockCar.Id }
        };

        var view = new EventRestrictions();
        // The current car is not of the listed model, so the model check fails. The class set
        // stays exactly as the event gave it, and the other car is not counted as applicable, even
        // though its model is listed.
        view.FillRestrictions(restrictions, settings);

        Assert.False(view.CarModelPassed);
        Assert.Equal(new[] { current.CarClassTier }, restrictions.CarClassTiers);
        Assert.DoesNotContain(other.Id, view.ExactApplicablePlayerCarIds);
    }

    // An unlocked suspension tuning, whose popup the game does not show, hands the unlock chain on to its close.
    [Fact]
    public void AnUnlockedSuspensionTuningPassesTheUnlockChainOnToItsClose()
    {
        LoadLobby();
        var unlocks = DependencyInjector.Resolve<UnlockedContentPopupManager>();
        // Suspension tuning is placed in the recently unlocked list directly, without any unlock
        // having been earned.
        unlocks.recentlyUnlocked.Add(UnlockableContent.SUSPENSION_TUNING);
        bool closed = false;

        // The callback and the emptied list are checked right after the call without running the
        // loop, so for this unlock both happen synchronously.
        unlocks.ProcessUnlocksAndShowPopups(() => closed = true);

        Assert.True(closed);
        Assert.Empty(unlocks.recentlyUnlocked);
    }

    // The offline profile's car has a holiday event: the lobby starts the holiday's quest from the
    // bundled nodes; the crew racer's hidden node counts one, the mechanic's, the last, earns the award.
    [Fact]
    public void TheOfflineHolidayStartsItsQuestAndItsFoundNodesEarnTheAward()
    {
        LoadLobby();
        var holidayManager = DependencyInjector.Resolve<HolidayManager>();
        Assert.True(holidayManager.IsHolidayActive);
        // The quest has two nodes, one behind the crew racer and one on the mechanic screen, and
        // none is found yet.
        Assert.Equal(2, holidayManager.TotalNodes);
        Assert.Equal(0, holidayManager.FinishedNodes);

        // The hidden node button is created at runtime from a prefab, hence the "(Clone)" in its
        // name.
        Tap("Crew-Racer/HolidayQuestNode/Element-HolidayHiddenButton(Clone)");

        Assert.Equal(1, holidayManager.FinishedNodes);
        // Once found, the crew racer's node, keyed "lobby-crew-racer", is no longer shown.
        Assert.False(holidayManager.CanShowNode("lobby-crew-racer"));

        // The mechanic's node is the last: finding it earns the holiday's award.
        DependencyInjector.Resolve<UIManager>().Open<MechanicScreen>();
        EngineLoop.Run(1f);
        Tap("Screen-Mechanic/HolidayQuestNode/Element-HolidayHiddenButton(Clone)");

        Assert.Equal(2, holidayManager.FinishedNodes);
        // Finding the second of two nodes adds one premium unit to the profile's awards for the
        // current holiday. CurrentHoliday is nullable, and its Value is read here while a holiday
        // is active.
        Assert.Equal(1, DependencyInjector.Resolve<EVTELIX.Settings>().Profile.SpecialEventsAwards[holidayManager.CurrentHoliday.Value].PremiumAmount);
    }

    // Without a quest from the server and with no holiday event on the current car (here no event at all), no holiday runs.
    [Fact]
    public void NoHolidayRunsWithoutAQuestOrAHolidayEvent()
    {
        LoadLobby();
        var profile = DependencyInjector.Resolve<EVTELIX.Settings>().Profile;
        // Both sources of a holiday are removed: the quest list and, through an empty sync, every
        // event on the current car.
        profile.HolidayQuests.Quest.Clear();
        profile.PlayerCars.CurrentCar.Update(new ChallengeEventSyncDetails { AllEvents = new List<Event>() });

        Assert.False(DependencyInjector.Resolve<HolidayManager>().IsHolidayActive);
    }

    /// <summary>
    /// Returns the first active event tile of the given type, or null when the lobby has none. A
    /// null result makes the caller's GetComponent fail.
    /// </summary>
    static EventTile Tile(EventType type)
    {
        foreach (var tile in Object.FindObjectsOfType<EventTile>())
        {
            if (tile.EventType == type)
            {
                return tile;
            }
        }
        return null;
    }

    // Each event tile of the offline mode opens its own briefing (or screen) on a fresh lobby.
    [Fact]
    public void EachEventTileOpensItsBriefing()
    {
        // Maps each event kind to the screen type its tile is expected to open. Most open a
        // briefing controller; season, car series and rumble open their own screens.
        var screens = new Dictionary<EventType, System.Type>
        {
            { EventType.TRAINING, typeof(EventBriefingTrainingController) }, { EventType.HOLIDAY, typeof(EventBriefingHolidayController) },
            { EventType.CAR_INTRODUCTION, typeof(EventBriefingCarIntroductionController) }, { EventType.CLAN_TOURNAMENT, typeof(EventBriefingClanTournamentController) },
            { EventType.RATING_LADDER, typeof(EventBriefingRatingLadderController) }, { EventType.UNDERGROUND_CHALLENGE, typeof(EventBriefingUndergroundChallengeController) },
            { EventType.LEAGUE_LEADERBOARD, typeof(EventBriefingLeagueLeaderboardController) }, { EventType.SHORT_TERM_LEADERBOARD, typeof(EventBriefingShortTermLeaderboardController) },
            { EventType.SEASON, typeof(LeagueTournamentScreen) }, { EventType.CAR_SERIES, typeof(CarSeriesScreen) }, { EventType.RUMBLE, typeof(RandomRumbleScreen) },
        };
        LoadLobby();
        // The weekly events' presentations, shown once over their briefings, are taken as seen.
        var seen = DependencyInjector.Resolve<EVTELIX.Settings>().Profile.CrossSessionData;
        // One chained assignment marks both presentation popups as already shown, so the briefing
        // itself is the screen found.
        seen.LeagueLeaderboardPresentationPopupShown = seen.ShortTermPresentationPopupShown = true;
        foreach (var pair in screens)
        {
            Tile(pair.Key).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // One second lets the tile's transition finish before the screen is looked up.
            EngineLoop.Run(1f);

            // FindObjectOfType with a type returns a plain Object, so it is cast to
            // ScreenController to call CloseScreen. A null result passes the cast and fails the
            // assert with the event kind in its message.
            var screen = (ScreenController)Object.FindObjectOfType(pair.Value);
            Assert.True(screen != null, pair.Key + " opens no " + pair.Value);
            // A screen is closed once its show animation is over, as a person's back tap is.
            EngineLoop.Run(2f);
            screen.CloseScreen();
            EngineLoop.Run(1f);
        }

        // A close asked while the car series screen still shows is refused, and the show gives the input back.
        Tile(EventType.CAR_SERIES).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        var series = Object.FindObjectOfType<CarSeriesScreen>();
        for (var frame = 0; frame < 10 && !series.Animating; frame++)
            EngineLoop.RunFrame();
        series.CloseScreen();
        EngineLoop.Run(2f);
        // Two seconds later the screen is still active, and input is back on once the show
        // animation ends.
        Assert.True(series.gameObject.activeInHierarchy);
        Assert.True(DependencyInjector.Resolve<UIManager>().IsInputEnabled);
    }

    // A briefing's race button loads the event's race.
    [Fact]
    public void TheTrainingBriefingsRaceButtonLoadsTheRace()
    {
        LoadLobby();
        // The training tile is tapped by its object name, found anywhere in the scene.
        Tap("EventTile-TRAINING");
        EngineLoop.Run(1f);

        Press("View-EventBriefingTraining/Content/Button-Race");

        Assert.StartsWith("Race", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    // The weekly league's leaderboard, whose pinned row for the player starts hidden, lists the league's entries.
    [Fact]
    public void TheLeagueLeaderboardListsItsEntries()
    {
        var uiManager = LoadLobby();
        // The leaderboard is opened for the league, not the short-term event, and given two
        // seconds to fill its list.
        uiManager.Open<WeeklyEventsLeaderboardController>().Init(shortTermLeaderboard: false);
        EngineLoop.Run(2f);

        var board = Object.FindObjectOfType<WeeklyEventsLeaderboardController>().transform;
        // GetComponentInChildren(true) also searches inactive children, so the player's pinned
        // entry is found while its row is hidden.
        Assert.NotNull(board.Find("Board/PlayerEntry").GetComponentInChildren<WeeklyEventsLeaderboardEntrySubcontroller>(true));
        // The first list element's rank label is expected to read "1".
        Assert.Equal("1", board.Find("Board/ListPanel/Element-0000/Label-Rank").GetComponent<UILabel>().text);
    }

    // A manager handed to the injector in place of another is usable at once: its own managers are there.
    [Fact]
    public void AReplacedManagerIsUsableAtOnce()
    {
        LoadLobby();
        var manager = new OfflineGameEventManager();
        // The new manager replaces the one the lobby resolved, so Resolve returns this instance
        // afterwards.
        DependencyInjector.ReplaceComponent<GameEventManager>(manager);

        bool reloaded = false;
        // The reload callback is checked right after the call, so it runs synchronously. This
        // shows the replaced manager can use its managers at once.
        manager.ForceReloadEventsForCurrentCar(() => reloaded = true);

        Assert.True(reloaded);
        Assert.Same(manager, DependencyInjector.Resolve<GameEventManager>());
    }

    /// <summary>
    /// Runs the first action queued for after the button's click animation, so the animation is not
    /// played, then gives the loop 1.5 seconds to load what it opens. The button is found by path
    /// among active objects only.
    /// </summary>
    static void Press(string path)
    {
        GameObject.Find(path).GetComponent<NoBindingButton>().onAfterAnimationClick[0].Execute();
        EngineLoop.Run(1.5f);
    }

    // The underground challenge, its fee paid, goes from its entry through the ready room to the race.
    [Fact]
    public void ThePaidUndergroundChallengeGoesThroughItsReadyRoomToTheRace()
    {
        LoadLobby();
        // 20000 funds are enough for the entry fee, so the confirmation popup appears in place of
        // a funds prompt.
        DependencyInjector.Resolve<EVTELIX.Settings>().Profile.Funds = 20000;
        Tile(EventType.UNDERGROUND_CHALLENGE).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        EngineLoop.Run(1f);

        Press("View-EventBriefingUndergroundChallenge/Content/Button-Race");
        // Confirming pays the fee and opens the ready room, whose race button then starts the
        // race.
        Press("View-UndergroundConfirmationPopup/Button-Confirm");
        Assert.NotNull(Object.FindObjectOfType<VMUndergroundReadyRoom>());
        Press("View-UndergroundReadyRoom/Boosters/Button-Race");

        Assert.StartsWith("Race", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
