using System;
using System.IO;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceSceneTests : OfflineSceneTest
{
    // A tap on a HUD control, as the player's finger gives it.
    static void Tap(DragHud hud, string control)
    {
        var target = hud.transform.Find(control).gameObject;
        var data = new PointerEventData(EventSystem.current);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerUpHandler);
    }

    [Fact]
    public void ShopTestDriveDrivenFromItsHudRunsToTheResultScreenAndBackToTheShop()
    {
        SceneManager.LoadScene("Shop");
        EngineLoop.RunFrame();
        RaceShopTestDrive.RaceDistance = Distance.DISTANCE_1_4;
        DependencyInjector.Resolve<UIManager>().LoadRace<RaceShopTestDrive>(RaceTrack.AmsterdamNight);

        DriveToResult();

        Assert.Equal("RaceAmsterdamNight", SceneManager.GetActiveScene().name);
        var player = UnityEngine.Object.FindObjectOfType<FullPlayerStatistics>();
        Assert.InRange(player.Time, 5f, 30f);
        Assert.True(PlayerCar().Gear >= 3);

        // Without rewards, next goes back to the shop.
        Press("View-RaceResultScreen/Label-BtnContinue");
        RunUntil(() => SceneManager.GetActiveScene().name == "Shop");
    }

    // A tap as a person gives it: pointer down, up and click, and NGUI's press and click.
    static void Press(string path)
    {
        GameObject target = null;
        RunUntil(() => (target = GameObject.Find(path)) != null && target.activeInHierarchy);
        var data = new PointerEventData(EventSystem.current);
        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
        UICamera.Tap(target);
        EngineLoop.RunFrame();
    }

    static void RunUntil(Func<bool> condition, int frames = 3000)
    {
        for (int frame = 0; frame < frames && !condition(); frame++)
            EngineLoop.RunFrame();
        Assert.True(condition());
    }

    // A screen once its show is over, as a person can use it.
    static T Shown<T>() where T : ScreenController
    {
        var screen = UnityEngine.Object.FindObjectOfType<T>();
        return screen != null && screen.gameObject.activeInHierarchy && screen.Shown ? screen : null;
    }

    // Past the intro, the first press on the accelerator starts the countdown; each gear is shifted
    // once the revs reach the optimal shift point (or the part of it given). Driven so, a drag race
    // runs to its result screen, past the boxes of the prizes it won.
    internal static RaceResultScreenController DriveToResult(float shiftAt = 1f)
    {
        RaceResultScreenController result = null;
        for (int frame = 0; frame < 4000 && result == null; frame++)
        {
            EngineLoop.RunFrame();
            var controller = UnityEngine.Object.FindObjectOfType<DragPlayerController>();
            if (controller != null && controller.FirstAccelCallback != null)
                Tap(controller.DragHud, "Canvas/Hud/Button-Accelerator");
            else if (controller != null && controller.RaceStarted && !controller.IsEnded && PlayerCar() != null && PlayerCar().Rpm >= controller.OptimalShiftRpm * shiftAt)
                Tap(controller.DragHud, "Canvas/Hud/Button-Gear");
            // Each prize the race won shows in a box of its own before the result.
            if (Shown<SuperBoxController>() != null)
                Press("View-SuperBox/Content");
            result = Shown<RaceResultScreenController>();
        }
        Assert.NotNull(result);
        return result;
    }

    // Driven to its result, next goes to the rewards and continue on from them.
    static void RaceToItsRewardsAndOn()
    {
        DriveToResult();
        Press("View-RaceResultScreen/Label-BtnContinue");
        RunUntil(() => Shown<RaceRewardsScreenController>() != null);
        Press("CommonButtons/Label-BtnContinue");
    }

    static void LoadLobby()
    {
        SceneManager.LoadScene("Lobby");
        RunUntil(() => Shown<LobbyScreen>() != null);
    }

    [Fact]
    public void CareerRaceFromTheLobbyGoesFromItsResultToItsRewardsAndBackToTheCareerWithItsProgressMoved()
    {
        LoadLobby();
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        // One offline mode manager for the whole start: the offline car takes a stock id of its
        // own, so the only class D car is still there and fits stage 1.
        var fitting = settings.Profile.PlayerCars.FirstOrDefault(c => c.StockCar.ModelName == "alfa_gt_v6");
        Assert.NotNull(fitting);
        settings.Profile.PlayerCars.CurrentCar = fitting;

        Press("EventTile-CAREER");
        Press("Element-Career-StageTile-0");
        Press("Element-Career-RaceTile-0-0/RaceContent");
        RaceToItsRewardsAndOn();

        // Back on the career's race list, the first race done and the second one next.
        Assert.Equal(1, settings.Profile.Career.CurrentRaceNr);
        var first = UnityEngine.Object.FindObjectOfType<RaceCareer>();
        Press("Element-Career-RaceTile-0-1/RaceContent");
        // The second race waits for its accelerator.
        RunUntil(() => UnityEngine.Object.FindObjectOfType<RaceCareer>() != first && UnityEngine.Object.FindObjectOfType<DragPlayerController>() != null
            && UnityEngine.Object.FindObjectOfType<DragPlayerController>().FirstAccelCallback != null);
    }

    [Fact]
    public void EventRaceFromItsBriefingGoesFromItsResultToItsRewardsAndToTheLobby()
    {
        LoadLobby();
        Press("EventTile-SPECIAL_RACE_SET");
        // The items owned before the race are still owned after it.
        var owned = DependencyInjector.Resolve<EVTELIX.Settings>().Profile.InventoryItems.ToList();
        Assert.NotEmpty(owned);
        Press("View-EventBriefingSpecialRaceSet/Content/Button-Race");
        RaceToItsRewardsAndOn();
        RunUntil(() => SceneManager.GetActiveScene().name == "Lobby" && Shown<LobbyScreen>() != null);
        Assert.Subset(DependencyInjector.Resolve<EVTELIX.Settings>().Profile.InventoryItems.ToHashSet(), owned.ToHashSet());
    }

    [Fact]
    public void LeagueRaceFromItsActiveStageGoesFromItsResultToItsRewardsAndBackToTheLeague()
    {
        LoadLobby();
        Press("EventTile-SEASON");
        Press("Tile-Active(Clone)");
        // The race runs the active stage's quarter mile.
        DriveToResult();
        Assert.InRange(UnityEngine.Object.FindObjectOfType<FullPlayerStatistics>().Time, 5f, 30f);
        RaceToItsRewardsAndOn();
        RunUntil(() => Shown<LeagueTournamentScreen>() != null);
    }

    [Fact]
    public void BetRoundRaiseIsAnsweredByTheBotAndAFoldEndsTheRoundInItsResultPopup()
    {
        LoadLobby();
        // The bet event's entry fee, 100, and a raise; the offline funds (0) get the not-enough-funds screen.
        DependencyInjector.Resolve<EVTELIX.Settings>().Profile.Funds = 200;
        Press("EventTile-REALTIME_BET");
        RunUntil(() => Shown<RTMSelectScreen>() != null);
        Press("DragRacing/Button");
        RunUntil(() => GameObject.Find("LowMenu/BTN-Race") != null);
        Assert.Null(GameObject.Find("LowMenu/BTN-Fold"));
        Press("LowMenu/BTN-RaiseCash");

        // The bot raises back: now the player calls, raises again or folds.
        RunUntil(() => GameObject.Find("LowMenu/BTN-Call&Race") != null);
        Assert.Null(GameObject.Find("LowMenu/BTN-Race"));
        Assert.Equal("labelProRTMStatusBetFull", Label("Content/Info/HelpTips/Text-Help"));
        Press("LowMenu/BTN-Fold");
        Assert.Equal("labelProRTMLeaveBody1A", Label("BetResultPopup/Text"));
        Press("BetResultPopup/Buttons/Button-ExitLobby");
        RunUntil(() => Shown<SearchOpponentScreen>() == null && UnityEngine.Object.FindObjectOfType<BetResultController>() == null);
    }

    static string Label(string path)
    {
        return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    // The bot races the same drive each time: a good drive beats it and is paid the bank of both entry fees, a
    // bad one loses to it; each result shows both times.
    [Fact]
    public void LiveRaceTileLeadsThroughTheOpponentSearchToARaceThatTheFasterFinishWins()
    {
        LoadLobby();
        var settings = DependencyInjector.Resolve<EVTELIX.Settings>();
        settings.Profile.Funds = 200;
        Press("EventTile-REALTIME_BET");
        RunUntil(() => Shown<RTMSelectScreen>() != null);
        Press("DragRacing/Button");
        RunUntil(() => GameObject.Find("LowMenu/BTN-Race") != null);
        Assert.Equal("Opponent Racer", GameObject.Find("Screen-SearchOpponent/Content/Opponent/PlayerName").GetComponent<UnityEngine.UI.Text>().text);
        var well = RaceTheBot(1f);
        // Both cars carried their smiles.
        Assert.NotNull(GameObject.Find("RealTimeSmiles(Clone)/EnemySmile"));
        Press("View-RaceResultScreen/Label-BtnContinue");
        RunUntil(() => Shown<RaceRewardsScreenController>() != null);
        Assert.Equal(300, settings.Profile.Funds);
        Assert.Equal("~200", GameObject.Find("rtmBetPrizeCash").GetComponent<UILabel>().text);
        Press("RTMButtons/BtnRestart");
        RunUntil(() => GameObject.Find("LowMenu/BTN-Race") != null);
        var badly = RaceTheBot(0.5f);

        Assert.Equal(well[1], badly[1]);
        Assert.True(well[0] < well[1] && badly[1] < badly[0]);
        Assert.Equal(200, settings.Profile.Funds);
    }

    // The player's and the bot's times on the result of a race driven from the search.
    static float[] RaceTheBot(float shiftAt)
    {
        Press("LowMenu/BTN-Race");
        var result = DriveToResult(shiftAt);
        return new[] { "playerTime", "opponentTime" }.Select(l => float.Parse(result.transform.Find(l).GetComponent<UILabel>().text)).ToArray();
    }

    [Fact]
    public void DriftRaceResultRestartsTheRaceOrReturnsToTheLobby()
    {
        SceneManager.LoadScene("Garage");
        EngineLoop.RunFrame();
        DependencyInjector.Resolve<UIManager>().LoadRace<DriftRaceDebug>(RaceTrack.DockDay);
        RunUntil(() => Shown<DriftRaceResultScreenController>() != null, 4000);
        var first = UnityEngine.Object.FindObjectOfType<DriftRaceDebug>();

        Press("View-DriftRaceResultScreen/Restart");
        RunUntil(() => UnityEngine.Object.FindObjectOfType<DriftRaceDebug>() != null && UnityEngine.Object.FindObjectOfType<DriftRaceDebug>() != first
            && Shown<DriftRaceResultScreenController>() != null, 4000);
        Assert.Equal("RaceDockDay", SceneManager.GetActiveScene().name);

        Press("View-DriftRaceResultScreen/Lobby");
        RunUntil(() => SceneManager.GetActiveScene().name == "Lobby" && Shown<LobbyScreen>() != null);
    }

    static CarDragRace PlayerCar()
    {
        foreach (var car in UnityEngine.Object.FindObjectsOfType<CarDragRace>())
            if (!car.IsOpponent)
                return car;
        return null;
    }
}
